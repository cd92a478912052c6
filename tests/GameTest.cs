using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a player does: the host boots the main scene (sign-in, server sync, InitGame),
// then taps reach it as the host's typed commands. Each test gets a fresh data folder, as a new phone.
public abstract class GameTest
{
	protected const string Modals = "OverlayCanvas/ModalPanel(Clone)/";
	protected const string WorldModal = Modals + "WorldSearchlModal(Clone)/BottomPanel";
	protected const string ResultsModal = Modals + "WorldSearchlModalResults(Clone)/BottomPanel/SearchResults/ResultsContainer/ScrollView/Panel";

	// A new phone: its own data folder and its own account with the sign-in SDK (the server
	// stand-in keeps its accounts for the whole run, in a store of this run's own).
	protected readonly string User = "player-" + Guid.NewGuid().ToString("N");
	static readonly string ServerStore = Path.Combine(Path.GetTempPath(), "sm-test-server-" + Guid.NewGuid().ToString("N") + ".json");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("SM_SERVER_STORE", ServerStore);
		Environment.SetEnvironmentVariable("SM_DATA_DIR", Path.Combine(Path.GetTempPath(), "sm-test-" + Guid.NewGuid().ToString("N")));
		Environment.SetEnvironmentVariable("SM_USER", User);
		Restart();
	}

	// A new start of the app on the same phone (data folder kept): the game's statics start over as
	// in a new process, then the host boots it.
	protected static void Restart()
	{
		foreach (Type type in typeof(Game).Assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition)
				continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			if (type.TypeInitializer != null)
			{
				// Reflection won't run a type initializer twice; a call from IL does.
				DynamicMethod rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
		Program.Boot();
	}

	protected static Game Game => Game.instance;

	protected static void Tap(string path)
	{
		Assert.NotNull(Program.Lookup(path));
		Program.Command("click " + path);
	}

	// Start screen -> New Game -> Asia -> China -> league -> club -> Manage; the tour that a first
	// game offers is declined unless asked for.
	protected static void NewGame(int leagueId = 70, int clubId = 1, bool tour = false)
	{
		Tap("GameCanvas/startScreen/NewGameBtn");
		Tap("GameCanvas/worldScreen/ContinentsContainer/world/asia");
		Tap(WorldModal + "/CountryContainer/Content/CountryPanel/ScrollView/CountryContent/Country CHN");
		Tap(WorldModal + "/LeagueContainer/Content/LeagueContent/League" + leagueId);
		Tap(ResultsModal + "/Club" + clubId);
		Tap("GameCanvas/clubScreen/ManageBtn");
		Assert.Equal(clubId, Game.ManagedClub[0].ClubID);
		if (!tour && Program.Lookup("OverlayCanvas/Tutorial/TextContainer/Buttons/Button2") != null)
			Tap("OverlayCanvas/Tutorial/TextContainer/Buttons/Button2");
	}

	// Search -> SearchPlayer -> Search (no filter set: every player) -> the player's row.
	protected static void OpenProfile(int playerID)
	{
		Tap("OverlayCanvas/SideBar/Menu/Panel/Search");
		Tap("OverlayCanvas/SideBar/SearchTabs/SearchPlayer");
		Tap("GameCanvas/playerSearchScreen/SearchBtn");
		Tap("GameCanvas/playerSearchScreen/Results/ScrollView/Content/Player" + playerID);
	}

	protected static void Continue()
	{
		Tap("OverlayCanvas/TopBar/ContinueBtn");
	}

	protected static string Text(string path)
	{
		GameObject item = Program.Lookup(path);
		Assert.NotNull(item);
		return item.GetComponent<UnityEngine.UI.Text>().text;
	}
}
