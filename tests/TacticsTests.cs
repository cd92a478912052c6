/*
 * Drives the tactics screen by taps and drags, then checks the managed club's record behind it.
 * Formation, mentality and instruction changes land on that record, and auto-pick and drags move
 * players and hand their roles on. The next fixture's loaded teams and engine data carry the same
 * choices. Each test starts a new game and opens the screen through OpenTactics. The shirt helpers
 * build lookup paths from the live hierarchy by child index, so they must run while the screen is
 * built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TacticsTests : GameTest
{
	const string Screen = "GameCanvas/tacticsScreen";
	const string TeamInstructions = Screen + "/TeamInstructions/Content/TeamInstrPanel/";
	const string PlayerInstructions = Screen + "/PlayerInstructions/Content/";

	/// <summary>
	/// The club the current user manages; each assertion reads its fields after the screen has
	/// acted on them.
	/// </summary>
	static ManagedClub Managed => Game.ManagedClub[Game.g_currUser];
	static Transform ScreenRoot => UI.GetInstance().tacticsScreen.transform;

	static void OpenTactics()
	{
		NewGame();
		ShowTactics();
	}

	static void ShowTactics()
	{
		Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
		Tap("OverlayCanvas/SideBar/ClubTabs/TacticsTab");
	}

	/// <summary>
	/// Builds the path to the shirt in a container's given child slot, reading that child's actual
	/// name at call time.
	/// </summary>
	static string Shirt(string container, int slot)
	{
		return Screen + "/" + container + "/" + ScreenRoot.Find(container).GetChild(slot).name + "/PlayerShirt";
	}

	static string ShirtName(string container, int slot)
	{
		return Text(Shirt(container, slot) + "/PlayerNameBox/Text");
	}

	/// <summary>
	/// Issues a drag command from one lookup path to another through the program's command channel.
	/// </summary>
	static void Drag(string from, string to)
	{
		Program.Command("drag " + from + " " + to);
	}

	[Fact]
	public void FormationAndMentalityChosenOnTheScreenAreWhatTheNextMatchPlays()
	{
		OpenTactics();
		// Picks a formation other than the current one: 2 becomes 1 and anything else becomes 2,
		// so the tap always changes it.
		int formation = Managed.FormationID == 2 ? 1 : 2;
		// Mentality steps up by one and wraps over 1 to 5: 3 gives 4 and 5 gives 1, which one
		// RightBtn tap must produce.
		int mentality = Managed.Mentality % 5 + 1;
		Tap(Screen + "/FormationOptions/FormationContent/ScrollView/FormationPanel/Formation " + formation);
		Tap(TeamInstructions + "Mentality/RightBtn");

		Assert.Equal(formation, Managed.FormationID);
		Assert.Equal(mentality, Managed.Mentality);
		Assert.Equal(Translation.GetText(Tactics.mentalityStyle[mentality]), Text(TeamInstructions + "Mentality/Options/OptionsText"));
		// Slot 6's entry indexes the position-name grid as [slot[1], slot[0]]; the shirt of the
		// player in lineup slot 6 must show that name.
		int[] slot = FormationData.g_formations[formation][6];
		Assert.Equal(Tactics.formationPositionNames[slot[1], slot[0]], Text(Screen + "/TacticPitch/Formation/Player" + Managed.Lineup[6] + "/PlayerShirt/Pos"));

		Fixture next = Game.GetNextFixture(Managed.ClubID).fixture;
		// Loading the fixture's teams and the engine's fixture info lets the checks below see what
		// the match would play.
		Game.PreFixture(next, next.Time);
		Game.LoadFixtureToSE(next, next.Time, 1);
		int side = next.clubid[0] == Managed.ClubID ? 0 : 1;
		Team team = Game.g_tm[side];
		Assert.Equal(formation, team.formationid);
		Assert.Equal(mentality, team.mentality);
		Assert.Equal(Managed.Lineup.Take(11), team.lineup.Take(11));
		SeFixtureInfo.SeFixtureInfoTeamData engine = side == 0 ? Game.g_fixInfo.fixtureInfo.home : Game.g_fixInfo.fixtureInfo.away;
		Assert.Equal(formation, engine.formationID);
		Assert.Equal(mentality, engine.inst.mentality);
	}

	[Fact]
	public void AutoPickDropsAnInjuredStarterAndHandsHisRoleToAStarter()
	{
		OpenTactics();
		// Slot 9 is among the eleven starters; making him penalty taker also tests that auto-pick
		// passes his role on.
		int injured = Managed.Lineup[9];
		Managed.PenaltyTakerID = injured;
		InjuredPlayers injuries = Game.g_injuredPlayers;
		// The injury lives in three parallel maps keyed by player id, with dates from yesterday to
		// twenty days ahead.
		injuries.InjuryStart.Add(injured, new ListDate());
		injuries.InjuryStart[injured].Add(Game.CurrentDate.AddDays(-1));
		injuries.InjuryEnd.Add(injured, new ListDate());
		injuries.InjuryEnd[injured].Add(Game.CurrentDate.AddDays(20));
		injuries.InjuryType.Add(injured, new ListInt());
		injuries.InjuryType[injured].Add(1);

		Tap(Screen + "/AutoPickButton");

		Assert.DoesNotContain(injured, Managed.Lineup.Take(11));
		// Eighteen distinct non-zero ids of the club's own players remain: the eleven plus a full
		// bench.
		Assert.Equal(18, Managed.Lineup.Distinct().Count(id => id != 0 && Player.GetClubID(id) == Managed.ClubID));
		Assert.Contains(Managed.PenaltyTakerID, Managed.Lineup.Take(11));
		Assert.Equal(Player.GetName(Managed.PenaltyTakerID), Text(PlayerInstructions + "PenaltyTaker/Options/OptionsText"));
		Assert.Equal(Player.GetShortName(Managed.Lineup[9]), ShirtName("TacticPitch/Formation", 9));
	}

	[Fact]
	public void DroppingAShirtOnAnotherSwapsTheirPlacesAndPassesRoles()
	{
		OpenTactics();
		// Playmaker holds the lineup slot and PlaymakerID the player in it; the two must agree.
		Tap(PlayerInstructions + "playmaker/RightBtn");
		int playmakerSlot = Managed.Playmaker;
		int playmaker = Managed.PlaymakerID;
		Assert.Equal(Managed.Lineup[playmakerSlot], playmaker);
		// Lineup slot 12 is the bench place that SubBench child 1 shows.
		int sub = Managed.Lineup[12];

		// A pitch shirt dropped on the bench: the sub takes the slot and the role.
		Drag(Shirt("TacticPitch/Formation", playmakerSlot), Shirt("SquadContainer/SubBench", 1));
		Assert.Equal(sub, Managed.Lineup[playmakerSlot]);
		Assert.Equal(playmaker, Managed.Lineup[12]);
		Assert.Equal(sub, Managed.PlaymakerID);
		Assert.Equal(playmakerSlot, Managed.Playmaker);
		Assert.Equal(Player.GetName(sub), Text(PlayerInstructions + "playmaker/Options/OptionsText"));
		Assert.Equal(Player.GetShortName(playmaker), ShirtName("SquadContainer/SubBench", 1));

		// A squad-list shirt let go over the empty pitch: nothing there to swap with.
		int listed = Program.Lookup(Shirt("SquadContainer/SquadPanel", 0)).GetComponent<DragDropElement>().playerID;
		// A snapshot taken before the drop, to show the drop changed nothing.
		int[] lineup = Managed.Lineup.ToArray();
		Drag(Shirt("SquadContainer/SquadPanel", 0), Screen + "/TacticPitch");
		Assert.Equal(lineup, Managed.Lineup);
		Assert.Equal(Player.GetShortName(listed), ShirtName("SquadContainer/SquadPanel", 0));

		// A squad-list shirt dropped on a pitch shirt: the two trade places with the list.
		int starter = Managed.Lineup[8];
		Drag(Shirt("SquadContainer/SquadPanel", 0), Shirt("TacticPitch/Formation", 8));
		Assert.Equal(listed, Managed.Lineup[8]);
		// The replaced starter leaves the lineup entirely, not just slot 8, and takes the list
		// place.
		Assert.DoesNotContain(starter, Managed.Lineup);
		Assert.Equal(Player.GetShortName(starter), ShirtName("SquadContainer/SquadPanel", 0));
		Assert.Equal(Player.GetShortName(listed), ShirtName("TacticPitch/Formation", 8));
	}

	[Fact]
	public void InstructionButtonsCycleThroughTheirRanges()
	{
		OpenTactics();
		// Style 5 plus one RightBtn tap wraps to 1, and LeftBtn goes back to 5, so the range is 1
		// to 5.
		Managed.TacklingStyle = 5;
		Managed.Captain = 0;
		Managed.CaptainID = Managed.Lineup[0];
		Managed.PenaltyTakerID = Managed.Lineup[10];
		// Reopening the screen builds it from the values set directly above.
		ShowTactics();

		Tap(TeamInstructions + "TacklingStyle/RightBtn");
		Assert.Equal(1, Managed.TacklingStyle);
		Tap(TeamInstructions + "TacklingStyle/LeftBtn");
		Assert.Equal(5, Managed.TacklingStyle);
		int pressing = Managed.PressingID;
		// Returning to the start value after three left taps shows pressing wraps in a cycle whose
		// length divides three.
		for (int i = 0; i < 3; i++)
			Tap(TeamInstructions + "Pressing/LeftBtn");
		Assert.Equal(pressing, Managed.PressingID);

		// The captain can be any starter; the set-piece takers skip the keeper in slot 0.
		Tap(PlayerInstructions + "Captain/LeftBtn");
		Assert.Equal(10, Managed.Captain);
		Assert.Equal(Managed.Lineup[10], Managed.CaptainID);
		// From taker slot 10, a right tap wraps past the keeper to slot 1.
		Tap(PlayerInstructions + "PenaltyTaker/RightBtn");
		Assert.Equal(1, Managed.PenaltyTaker);
		Assert.Equal(Managed.Lineup[1], Managed.PenaltyTakerID);
		Assert.Equal(Player.GetName(Managed.Lineup[1]), Text(PlayerInstructions + "PenaltyTaker/Options/OptionsText"));
	}
}
