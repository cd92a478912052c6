/*
 * Serializes the running game as one record. Write puts out the version, dates and seeds, the
 * managed user and club, the world dictionaries and lists, monthly awards, transfers, the next
 * matchday fixture and tutorial progress. Read fills the live Game.instance rather than a new
 * object and reads the stream itself only up to g_staffdata_attributes. It then passes the same
 * reader to a VersionController chosen by the version it has just read. Each write has a matching
 * read at the same position in one of those two places, so adding a field means adding both.
 */
using System;

// The game tag: Save.saveVersion first (the readers of the other types branch on it), then the state
// a continued game reads; static data (countries, stadiums, cup names, ...) is reloaded by InitGame
// and fillMissingData. It ends with the block that VersionController.LoadForVersion1 reads.
public class ES2UserType_Game : ES2Type {

	public ES2UserType_Game() : base(typeof(Game)){}

	public override void Write(object obj, ES2Writer writer){
		Game data = (Game)obj;
		// Save.saveVersion is static, so a save records the version current when it was written,
		// and a load overwrites it with the file's value.
		writer.Write(Save.saveVersion);
		writer.Write(data.CurrentDate);
		writer.Write(data.StartDate);
		writer.Write(data.Seed);
		// Two seeds are stored: the Seed field and what the Random object's GetSeed returns, which
		// a load hands back to Random.SetSeed.
		writer.Write(data.Random.GetSeed());
		writer.Write(data.g_currUser);
		writer.Write(data.ManagedCountry);
		writer.Write(data.g_startClubID);
		writer.Write(data.g_clubRating);
		writer.Write(data.ManagedClub);
		writer.Write(data.ManagedProfile);
		writer.Write(data.g_boardConfidencePercentage);
		writer.Write(data.ManagerPoints);
		writer.Write(data.ManagerLevel);
		writer.Write(data.ClubPoints);
		writer.Write(data.showLevelUpModalOnContinue);
		writer.Write(data.timeLocked);
		writer.Write(data.g_matchday_flowpos);
		writer.Write(data.g_season);
		writer.Write(data.g_association);
		writer.Write(data.g_association_seasonlog);
		writer.Write(data.g_continentalCompetitions);
		writer.Write(data.g_continental_seasonlog);
		writer.Write(data.g_LeagueData);
		writer.Write(data.g_ClubData);
		writer.Write(data.g_ClubDataLastClubIndex);
		writer.Write(data.g_ManagerData);
		writer.Write(data.g_PlayerData);
		writer.Write(data.g_PlayerData_NextPlayerID);
		writer.Write(data.g_ClubPlayer);
		writer.Write(data.g_playerclub);
		writer.Write(data.g_playerclub_int);
		writer.Write(data.g_transferhistory);
		writer.Write(data.g_clubdata_transferprofile);
		writer.Write(data.g_clubdata_transferlist);
		writer.Write(data.g_playerdata_clubsinterested);
		writer.Write(data.g_clubdata_lastloandate);
		writer.Write(data.g_PlayerData_ManagedRating);
		writer.Write(data.g_PlayerData_ManagedAttributes);
		writer.Write(data.g_playersExpectedGames);
		writer.Write(data.g_player_respawnprofile);
		writer.Write(data.g_injuredPlayers);
		writer.Write(data.g_recentbans);
		writer.Write(data.g_scheduledMessages);
		writer.Write(data.g_nextScheduledMessageDate);
		writer.Write(data.g_thingsThatHaveHappenedThisSeason);
		writer.Write(data.g_trophies);
		writer.Write(data.FacilityLevels);
		writer.Write(data.g_FacilityUpgrades);
		writer.Write(data.g_StadiumPieces);
		writer.Write(data.g_StadiumPieceConstructionFinish);
		writer.Write(data.g_StadiumUpgradeInProgress);
		writer.Write(data.g_AddedStadiumSeats);
		writer.Write(data.g_BuildingSeats);
		writer.Write(data.g_ScoutingSearch);
		writer.Write(data.g_PlayersScouted);
		writer.Write(data.g_TrainingPlayer);
		writer.Write(data.g_LastTrainingReport);
		writer.Write(data.g_SelectedDrills);
		writer.Write(data.g_RequiredYouthPlayer);
		writer.Write(data.g_PromotedYouthPlayers);
		writer.Write(data.g_NewPromotedYouthPlayers);
		writer.Write(data.g_staffdata);
		writer.Write(data.g_staffdata_nextstaffid);
		writer.Write(data.staffcreationqueue);
		writer.Write(data.g_stafftransferbids);
		writer.Write(data.g_staffdata_attributes);
		// The part read by VersionController starts here, straight after g_staffdata_attributes,
		// the last value Read takes itself.
		writer.Write(data.g_ManagersOfTheMonth);
		writer.Write(data.g_TeamOfTheMonth);
		writer.Write(data.g_youthPlayersOfTheMonth);
		writer.Write(data.g_playersOfTheMonth);
		writer.Write(data.g_Scouts);
		writer.Write(data.ChosenCountries);
		writer.Write(data.transferInstance);
		// Writes true and nothing more when there is no next fixture, or false followed by the
		// fixture; a reader has to take the flag first and read a Fixture only when it is false.
		writer.Write(data.g_matchday_nextfix == null);
		if (data.g_matchday_nextfix != null)
			writer.Write(data.g_matchday_nextfix);
		writer.Write(data.tutorial);
		// These three tutorial values are statics on Tutorial, not fields of data, so the progress
		// saved is the one current for the whole program.
		writer.Write(Tutorial.currentStage);
		writer.Write(Tutorial.waitForScreen);
		writer.Write(Tutorial.screenIDForNextStage);
	}

	// Save.LoadData discards what LoadObject returns: the values go into the running game.
	public override object Read(ES2Reader reader){
		// Because the singleton is filled in place, any Game field absent from the stream keeps
		// whatever value the running instance already holds.
		Game data = Game.instance;
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Game data = (Game)c;
		// Read first and assigned before any nested read below, so type readers that branch on the
		// version see the file's value and not the one left by the running game.
		Save.saveVersion = reader.Read<int>();
		data.CurrentDate = reader.Read<DateTime>();
		data.StartDate = reader.Read<DateTime>();
		data.Seed = reader.Read<int>();
		// The stored generator seed is applied to the existing Random through SetSeed; the object
		// itself is not replaced.
		data.Random.SetSeed(reader.Read<int>());
		data.g_currUser = reader.Read<int>();
		data.ManagedCountry = reader.Read<int>();
		data.g_startClubID = reader.Read<int>();
		data.g_clubRating = reader.Read<int>();
		data.ManagedClub = reader.ReadArray<ManagedClub>();
		data.ManagedProfile = reader.Read<ManagerProfile>();
		data.g_boardConfidencePercentage = reader.Read<int>();
		data.ManagerPoints = reader.Read<int>();
		data.ManagerLevel = reader.Read<int>();
		// ClubPoints is set through SetClubPoints, unlike ManagerPoints and ManagerLevel just
		// before it, which are plain assignments.
		data.SetClubPoints(reader.Read<int>());
		data.showLevelUpModalOnContinue = reader.Read<bool>();
		data.timeLocked = reader.Read<bool>();
		data.g_matchday_flowpos = reader.Read<int>();
		data.g_season = reader.Read<Season>();
		data.g_association = reader.ReadDictionary<int, Association>();
		data.g_association_seasonlog = reader.ReadDictionary<int, AssociationSeasonLogList>();
		// Each ContinentalComp read here also reads its nested Cup, and with it that cup's Turn
		// rounds, through their own types.
		data.g_continentalCompetitions = reader.ReadDictionary<int, ContinentalComp>();
		data.g_continental_seasonlog = reader.ReadList<ContinentalSeasonLogDictionary>();
		data.g_LeagueData = reader.ReadDictionary<int, LeagueData>();
		data.g_ClubData = reader.ReadDictionary<int, Club>();
		data.g_ClubDataLastClubIndex = reader.Read<int>();
		data.g_ManagerData = reader.ReadDictionary<int, ManagerData>();
		data.g_PlayerData = reader.ReadDictionary<int, PlayerData>();
		data.g_PlayerData_NextPlayerID = reader.Read<int>();
		data.g_ClubPlayer = reader.ReadDictionary<int, ClubPlayer>();
		data.g_playerclub = reader.ReadDictionary<int, int>();
		data.g_playerclub_int = reader.ReadDictionary<int, int>();
		data.g_transferhistory = reader.ReadList<Transfer>();
		data.g_clubdata_transferprofile = reader.ReadDictionary<int, TransferProfile>();
		data.g_clubdata_transferlist = reader.ReadDictionary<int, ListInt>();
		data.g_playerdata_clubsinterested = reader.ReadDictionary<int, ListInt>();
		data.g_clubdata_lastloandate = reader.ReadDictionary<int, DateTime>();
		data.g_PlayerData_ManagedRating = reader.ReadDictionary<int, ManagedRatingList>();
		data.g_PlayerData_ManagedAttributes = reader.ReadDictionary<int, ManagedAttributesList>();
		data.g_playersExpectedGames = reader.ReadDictionary<int, double>();
		data.g_player_respawnprofile = reader.Read<PlayerRespawnProfile>();
		data.g_injuredPlayers = reader.Read<InjuredPlayers>();
		data.g_recentbans = reader.ReadList<int>();
		data.g_scheduledMessages = reader.ReadList<ScheduledMessage>();
		data.g_nextScheduledMessageDate = reader.Read<DateTime>();
		data.g_thingsThatHaveHappenedThisSeason = reader.ReadDictionary<int, int>();
		data.g_trophies = reader.ReadDictionary<string, Trophy>();
		data.FacilityLevels = reader.ReadDictionary<int, int>();
		data.g_FacilityUpgrades = reader.ReadList<FacilityUpgrade>();
		data.g_StadiumPieces = reader.ReadArray<StadiumPiece>();
		data.g_StadiumPieceConstructionFinish = reader.Read<DateTime>();
		data.g_StadiumUpgradeInProgress = reader.Read<bool>();
		data.g_AddedStadiumSeats = reader.Read<int>();
		data.g_BuildingSeats = reader.Read<int>();
		data.g_ScoutingSearch = reader.ReadList<ScoutSearch>();
		data.g_PlayersScouted = reader.ReadDictionary<int, ScoutedAttributesPlayer>();
		data.g_TrainingPlayer = reader.ReadDictionary<int, TrainingPlayer>();
		data.g_LastTrainingReport = reader.Read<LastTrainingReport>();
		data.g_SelectedDrills = reader.ReadDictionary<int, int>();
		data.g_RequiredYouthPlayer = reader.ReadList<RequiredYouthPlayer>();
		data.g_PromotedYouthPlayers = reader.ReadList<int>();
		data.g_NewPromotedYouthPlayers = reader.Read<int>();
		data.g_staffdata = reader.ReadDictionary<int, Staff>();
		data.g_staffdata_nextstaffid = reader.Read<int>();
		data.staffcreationqueue = reader.ReadList<int>();
		data.g_stafftransferbids = reader.ReadList<TransferBid>();
		data.g_staffdata_attributes = reader.ReadDictionary<int, ArrayInt>();
		// The reader now sits at g_ManagersOfTheMonth; VersionController gets it together with the
		// loaded version and reads the rest of the stream.
		new VersionController(data, reader).LoadDataForVersion(Save.saveVersion);
	}
}
