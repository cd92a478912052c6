using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	const string SaveModal = "OverlayCanvas/ModalPanel(Clone)/SaveLoadModal(Clone)/BottomPanel";
	const string Settings = "OverlayCanvas/ModalPanel(Clone)/SettingsModal/BottomPanel/SettingsContents";

	[Fact]
	public void AGameSavedToASlotLoadsAfterARestartAsItWas()
	{
		NewGame(70, 1);
		PlayUntil(new DateTime(2018, 3, 25));
		SaveToSlot0();
		string saved = State();

		Restart();
		Tap("GameCanvas/startScreen/LoadGameBtn");
		Tap(SaveModal + "/SaveSlots/Slot 0");
		Assert.Equal(saved, State());
		DateTime date = Game.CurrentDate;
		Continue();
		Assert.True(Game.CurrentDate > date);
	}

	// A backup is listed by the server; a later local save is not replaced by it at the next start,
	// but a slot deleted in the load modal gets it back; once the save modal has deleted the copy
	// and the slot, nothing is left to load after a restart.
	[Fact]
	public void ACloudBackupIsListedAndComesBackIntoAnEmptiedSlot()
	{
		NewGame(70, 1);
		Continue();
		DateTime backup = Game.CurrentDate;
		Tap("OverlayCanvas/TopBar/SettingsBtn");
		Tap(Settings + "/Exit/Button");
		Tap("OverlayCanvas/ModalPanel(Clone)/ConfirmModal(Clone)/BottomPanel/ConfirmBtn");
		Tap("OverlayCanvas/ModalPanel(Clone)/CloudBackupModal(Clone)/BottomPanel/ConfirmBtn");
		Program.Command("frames 120");

		Tap("GameCanvas/startScreen/LoadGameBtn");
		Assert.Equal("Longhe Dragons", Text(SaveModal + "/CloudSlots/Slot 0/Details/ClubName"));
		Assert.Equal(backup.ToString("dd/MM/yyyy"), Text(SaveModal + "/CloudSlots/Slot 0/Details/GameDate"));
		Tap(SaveModal + "/SaveSlots/Slot 0");
		Continue();
		DateTime later = Game.CurrentDate;
		SaveToSlot0();

		Restart();
		Assert.Equal(later, Save.LoadMetaData(0).GameDate);
		Tap("GameCanvas/startScreen/LoadGameBtn");
		Tap(SaveModal + "/SaveSlots/Slot 0/DeleteBtn");
		Assert.Null(Program.Lookup(SaveModal + "/SaveSlots/Slot 0"));
		Assert.Null(Save.LoadMetaData(0));

		Restart();
		Tap("GameCanvas/startScreen/LoadGameBtn");
		Tap(SaveModal + "/SaveSlots/Slot 0");
		Assert.Equal(backup, Game.CurrentDate);
		Assert.Equal(1, Game.ManagedClub[0].ClubID);

		// A modal that the load opened is still sliding in (DisplayModal takes no other meanwhile).
		Program.Command("frames 30");
		Tap("OverlayCanvas/TopBar/SettingsBtn");
		Tap(Settings + "/Save/Button");
		Tap(SaveModal + "/CloudSlots/Slot 0/DeleteBtn");
		Assert.Null(Program.Lookup(SaveModal + "/CloudSlots/Slot 0"));
		Tap(SaveModal + "/SaveSlots/Slot 0/DeleteBtn");
		Assert.NotNull(Program.Lookup(SaveModal + "/SaveSlots/Slot 0/Empty"));
		Restart();
		Assert.Null(Program.Lookup("GameCanvas/startScreen/LoadGameBtn"));
	}

	// Settings -> Save -> the slot's row.
	static void SaveToSlot0()
	{
		Tap("OverlayCanvas/TopBar/SettingsBtn");
		Tap(Settings + "/Save/Button");
		Tap(SaveModal + "/SaveSlots/Slot 0");
	}

	// Taps Continue until the date is reached; a match of the managed club is played out at full speed.
	static void PlayUntil(DateTime date)
	{
		for (int taps = 0; Game.CurrentDate < date; taps++)
		{
			Assert.True(taps < 100);
			Continue();
			if (Program.Lookup("PitchHolder") == null)
				continue;
			Game.debugFast2DPitchEngine = true;
			SeController match = (SeController)UnityEngine.Object.FindObjectOfType(typeof(SeController));
			for (int i = 0; i < 5000 && match.soccerEngine.match.finished != 1; i++)
				EngineLoop.RunFrame();
			Tap("OverlayCanvasMatch/MatchOverlay/EndContinueButton");
		}
	}

	// What a continued game shows: date, league tables, squads, finances and messages.
	static string State()
	{
		StringBuilder text = new StringBuilder("date " + Game.CurrentDate.ToString("o") + "\n");
		foreach (League league in Game.g_season.Leagues)
			Write(text, "league", league, 2);
		foreach (int club in Game.g_ClubPlayer.Keys.OrderBy(k => k))
			text.Append("squad " + club + " " + string.Join(",", Game.g_ClubPlayer[club].players.Take(Game.g_ClubPlayer[club].NumPlys)) + "\n");
		Write(text, "club", Game.ManagedClub[0], 4);
		return text.ToString();
	}

	static void Write(StringBuilder text, string name, object value, int depth)
	{
		if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum || value is DateTime || depth == 0)
		{
			text.Append(name + " = " + (value is DateTime ? ((DateTime)value).ToString("o") : value) + "\n");
			return;
		}
		if (value is IEnumerable)
		{
			int i = 0;
			foreach (object item in (IEnumerable)value)
				Write(text, name + "[" + i++ + "]", item, depth - 1);
			return;
		}
		foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			Write(text, name + "." + field.Name, field.GetValue(value), depth - 1);
	}
}
