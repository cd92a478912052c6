using System;
using UnityEngine.UI;
using Xunit;

public class FacilityTests : GameTest
{
	const string Stadium = "GameCanvas/stadiumScreen/";
	const string Tree = Stadium + "TechTree/ScrollView/Content/";
	const string Pieces = Stadium + "Stadium/Pieces/";
	const string Modal = Modals + "FacilityUpgradeModal(Clone)/";
	const string Upgrade = Modal + "BottomPanel/UpgradeBtn";
	const string SaveSlot = Modals + "SaveLoadModal(Clone)/BottomPanel/SaveSlots/Slot 0";

	// Facilities -> Stadium -> the tab.
	static void OpenStadium(string tab)
	{
		Tap("OverlayCanvas/SideBar/Menu/Panel/Facilities");
		Tap("OverlayCanvas/SideBar/FacilitiesTabs/Stadium");
		Tap(Stadium + "Tabs/" + tab);
	}

	// The unlockable's upgrade modal from the tech tree: its button tapped, then the modal closed.
	static void Buy(string unlockable, int levels)
	{
		Tap(Tree + unlockable);
		for (int i = 0; i < levels; i++)
			Tap(Upgrade);
		Tap(Modal + "TopPanel/CloseBtn");
	}

	// A level is bought with club points when its tier is open and it has one left; the modal, the
	// tree, the top bar and both facility overviews show it. A full, a locked and an unaffordable
	// unlockable buy nothing.
	[Fact]
	public void ClubPointsBuyTheNextLevelOfAnOpenUnlockable()
	{
		NewGame(70, 1);
		Assert.Equal(10, Game.ClubPoints);
		OpenStadium("TechTreeTab");
		Tap(Tree + "revenue/Unlockables/stadium-club-shop");
		Assert.Equal("1 Club Point", Text(Upgrade + "/Text"));
		Tap(Upgrade);
		Assert.Equal("9", Text("OverlayCanvas/TopBar/ClubPoints/Text"));
		Assert.Equal("1/3", Text(Modal + "BottomPanel/Image (1)/Text"));
		Assert.Equal("1/3", Text(Tree + "revenue/Unlockables/stadium-club-shop/Level"));
		Tap(Upgrade);
		Tap(Upgrade);
		Tap(Upgrade);
		Assert.Equal(3, Facilities.GetFacilityLevel(Constants.CONST_FACILITY_STADIUM_CLUB_SHOP));
		Assert.Equal(7, Game.ClubPoints);
		Tap(Modal + "TopPanel/CloseBtn");

		Buy("home-advantage/Unlockables/stadium-superior-changing-room", 1);
		Assert.Equal(0, Facilities.GetFacilityLevel(Constants.CONST_FACILITY_STADIUM_SUPERIOR_CHANGING_ROOM));
		Buy("revenue/Unlockables/stadium-franchising", 3);
		Buy("revenue/Unlockables/stadium-hospitality", 3);
		Buy("maintenance/Unlockables/stadium-redevelopment", 1);
		Assert.Equal(0, Game.ClubPoints);
		Tap(Tree + "home-advantage/Unlockables/stadium-home-turf");
		Assert.False(Program.Lookup(Upgrade).GetComponent<Button>().interactable);
		Tap(Upgrade);
		Assert.Equal(0, Facilities.GetFacilityLevel(Constants.CONST_FACILITY_STADIUM_HOME_TURF));
		Tap(Modal + "TopPanel/CloseBtn");

		Tap("OverlayCanvas/SideBar/Menu/Panel/Facilities");
		Tap("OverlayCanvas/SideBar/FacilitiesTabs/Overview");
		Assert.Equal("10 / 54", Text("GameCanvas/facilitiesOverviewScreen/Container/Facilities/Stadium/Pointstotal"));
		Tap("OverlayCanvas/TopBar/BackBtn");
		Tap("OverlayCanvas/TopBar/BackBtn");
		Assert.Equal("10 / 54", Text("GameCanvas/overviewScreen/OverviewContainer3/Facilities/FacilitiesContainer/StadiumContainer/Pointstotal"));
	}

	// A tapped piece starts its next level; no other starts until Continue reaches the finish. A
	// started stand and a bought level are kept by a save and load.
	[Fact]
	public void AStandIsBuiltOneAtATimeAndKeptBySaveAndLoad()
	{
		NewGame(70, 2);
		OpenStadium("TechTreeTab");
		Buy("maintenance/Unlockables/stadium-redevelopment", 1);
		Tap(Stadium + "Tabs/StadiumTab");
		// A corner from level 0 to 1 takes no days and adds no seats.
		Tap(Pieces + "Piece1");
		Assert.Equal("1", Text(Pieces + "Piece1/Level"));
		Assert.NotNull(Program.Lookup(Pieces + "Piece1/UnderConstruction"));
		Tap(Pieces + "Piece0");
		Assert.Equal("4", Text(Pieces + "Piece0/Level"));
		Tap(Stadium + "Tabs/MainTab");
		Assert.Equal(Game.CurrentDate.ToString("dd/MM/yyyy"), Text(Stadium + "StadiumMain/Construction/Finish"));
		string capacity = Text(Stadium + "StadiumMain/Capacity");

		Continue();
		OpenStadium("StadiumTab");
		Assert.Null(Program.Lookup(Pieces + "Piece1/UnderConstruction"));
		// A stand from level 4 to 5: 8,000 seats in 140 days, 10% less with redevelopment.
		Tap(Pieces + "Piece0");
		string finish = Game.CurrentDate.AddDays(126).ToString("dd/MM/yyyy");
		Tap(Stadium + "Tabs/MainTab");
		Assert.Equal(capacity, Text(Stadium + "StadiumMain/Capacity"));
		Assert.Equal("+8,000", Text(Stadium + "StadiumMain/Construction/Seats"));
		Assert.Equal(finish, Text(Stadium + "StadiumMain/Construction/Finish"));
		Tap("OverlayCanvas/TopBar/SettingsBtn");
		Tap(Modals + "SettingsModal/BottomPanel/SettingsContents/Save/Button");
		Tap(SaveSlot);

		Restart();
		Tap("GameCanvas/startScreen/LoadGameBtn");
		Tap(SaveSlot);
		OpenStadium("MainTab");
		Assert.Equal(finish, Text(Stadium + "StadiumMain/Construction/Finish"));
		Tap(Stadium + "Tabs/StadiumTab");
		Assert.Equal("5", Text(Pieces + "Piece0/Level"));
		Assert.NotNull(Program.Lookup(Pieces + "Piece0/UnderConstruction"));
		Tap(Stadium + "Tabs/TechTreeTab");
		Assert.Equal("1/3", Text(Tree + "maintenance/Unlockables/stadium-redevelopment/Level"));
	}
}
