/*
 * Once signed in, the start screen offers a new game, the username is stored, and the static club,
 * squad and league data are loaded.
 */
using System.Linq;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartScreenShowsAfterSignInWithTheStaticDataLoaded()
	{
		Assert.NotNull(Program.Lookup("GameCanvas/startScreen/NewGameBtn"));
		Assert.Equal(User, UnityEngine.PlayerPrefs.GetString("prefusername"));
		Assert.Equal(16, Game.g_ClubData.Count(c => c.Value.CountryDataID == 42));
		Assert.Equal("Longhe Dragons", Club.GetName(1));
		Assert.Equal(22, Game.g_ClubPlayer[1].NumPlys);
		Assert.Equal("China Premier League", Game.g_LeagueData[70].Name);
	}
}
