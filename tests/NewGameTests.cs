/*
 * Starts a game managing club 1 in league 70 and checks what it builds: the association entry, the
 * league, a scheduled fixture, the top bar's club name and a saved slot.
 */
using System.Linq;
using Xunit;

public class NewGameTests : GameTest
{
	[Fact]
	public void ManagingAClubStartsTheSeasonAndSavesTheFirstSlot()
	{
		NewGame(70, 1);
		Assert.True(Game.g_association.ContainsKey(42));
		Assert.Contains(Game.g_season.Leagues, l => l.LeagueDataID == 70 && l.ClubID.Contains((short)1));
		Assert.Contains(Game.g_season.Schedule.schedule.List.SelectMany(set => set.Fixtures), f => f.competitiontype == 2 && Fixture.IsFixtureForClub(f, 1));
		Assert.Equal("Longhe Dragons", Text("OverlayCanvas/TopBar/TeamName"));
		Assert.True(ES2.Exists("SM2018_save_" + Save.currentSlot + "?tag=game"));
	}
}
