using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using DG.Tweening;
using TMPro;

#if UNITY_PURCHASING && (UNITY_ANDROID || UNITY_IOS || UNITY_TVOS)
using UnityEngine.Purchasing;
#endif

#if UNITY_WEBGL
#endif

/// <summary>
/// This class contains all of the data that the game needs while a user is playing a save game.
/// It also contains general data about the platform.
/// After the game is loaded (from main menu) this class will always be in memory and accessible via a static Game.instance property.
/// </summary>
public partial class Game : MonoBehaviour {

    void TeamOfTheSeason(bool isSeason = true)
    {
        int managedClubID = ManagedClub[g_currUser].ClubID;

        DateTime lastDate = instance.g_season.Schedule.GetLastMatchDateForCountry(Club.GetAssociationID(managedClubID));
        DateTime currentYear = lastDate.AddSeconds(-3.1536e+07);
        int year = currentYear.Year;

        DateTime searchMinDate = getTeamAwardMinDate(isSeason);
        DateTime awardsMaxDate = lastDate.AddDays(-1);

        DateTime stopDate = CurrentDate;
        stopDate = stopDate.AddDays(1);
        stopDate = stopDate.AddDays(-stopDate.Day);
        if (!g_TeamOfTheMonth.ContainsKey(year))
        {
            g_TeamOfTheMonth.Add(year, new BestTeamDictionary());
        }
        else
        {
            g_TeamOfTheMonth[year] = new BestTeamDictionary();
        }

        int clubID = GetCurrentUserClubID();
        int division = Club.GetDivision((short)clubID);
        int associationID = Club.GetAssociationID(clubID);

        League league = null;
        foreach (League candidateLeague in g_season.Leagues)
        {
            if (candidateLeague.AssocID == associationID && candidateLeague.Division == 1)
            {
                league = candidateLeague;
                break;
            }
        }
        int numClubsInLeague = league.NumClubs;

        Dictionary<string, Dictionary<int, float>> totalPlayersAvP = new Dictionary<string, Dictionary<int, float>>();

        for (int i = 0; i < numClubsInLeague; ++i)
        {
            int candidateClubId = league.ClubID[league.ClubIX[i]];
            List<int> players = Club.GetPlayers(candidateClubId);
            Dictionary<int, PlayerStats> playerStats = Club.GetCurrentSeasonStats(candidateClubId, searchMinDate, stopDate);

            int numGamesPlayed = Club.GetNumberOfGames(candidateClubId, searchMinDate, stopDate);
            for (int k = 0; k < players.Count; k++)
            {
                int pdid = (int)players[k];

                float avp = 0;

                int position = PlayerData.GetPosition(pdid);
                string posStrong = string.Empty;

                if ((position & 1) != 0)
                {
                    posStrong = "gk";
                }
                else if ((position & 14) != 0)
                {
                    posStrong = "def";
                }
                else if ((position & 8176) != 0)
                {
                    posStrong = "mid";
                }
                else if ((position & 57344) != 0)
                {
                    posStrong = "forward";
                }

                if (playerStats.ContainsKey(pdid) && playerStats[pdid].App >= 0.75 * numGamesPlayed)
                {
                    avp = playerStats[pdid].AvP;
                }

                if (avp > 0)
                {
                    if (!totalPlayersAvP.ContainsKey(posStrong))
                    {
                        totalPlayersAvP.Add(posStrong, new Dictionary<int, float>());
                    }

                    if (!totalPlayersAvP[posStrong].ContainsKey(pdid))
                    {
                        totalPlayersAvP[posStrong].Add(pdid, avp);
                    }
                    else
                    {
                        totalPlayersAvP[posStrong][pdid] = avp;
                    }
                }
            }
        }

        if (totalPlayersAvP.Count < 4)
        {
            return;
        }

        totalPlayersAvP["gk"] = totalPlayersAvP["gk"].OrderByDescending(kv => kv.Value).ToDictionary(kv => kv.Key, kv => kv.Value);
        totalPlayersAvP["def"] = totalPlayersAvP["def"].OrderByDescending(kv => kv.Value).ToDictionary(kv => kv.Key, kv => kv.Value);
        totalPlayersAvP["mid"] = totalPlayersAvP["mid"].OrderByDescending(kv => kv.Value).ToDictionary(kv => kv.Key, kv => kv.Value);
        totalPlayersAvP["forward"] = totalPlayersAvP["forward"].OrderByDescending(kv => kv.Value).ToDictionary(kv => kv.Key, kv => kv.Value);

        BestTeamDictionary formation433 = new BestTeamDictionary();

        foreach (string posKey in totalPlayersAvP.Keys)
        {
            formation433.Add(posKey, new PlayerForBestTeamList());
            int midCount = 0;
            int rightCount = 0;
            int leftCount = 0;
            int totalCount = 0;

            foreach (int playerID in totalPlayersAvP[posKey].Keys)
            {
                int position = PlayerData.GetPreferredPosition(playerID);
                float avp = totalPlayersAvP[posKey][playerID];
                int playerClubID = Player.GetClubID(playerID);

                if (posKey == "def" || posKey == "mid")
                {
                    if ((position & 9362) != 0 && leftCount == 0)
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey + "-left";
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;

                        formation433[posKey].Add(playerForBT);
                        ++totalCount;
                        ++leftCount;
                    }
                    else if ((position & 37448) != 0 && rightCount == 0)
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey + "-right";
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;

                        formation433[posKey].Add(playerForBT);
                        ++totalCount; ;
                        ++rightCount;
                    }
                    else if ((position & 18724) != 0 && midCount < 2)
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey + "-centre-" + midCount;
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;

                        formation433[posKey].Add(playerForBT);
                        ++totalCount;
                        ++midCount;
                    }
                    else
                    {
                        if (totalCount == 4)
                        {
                            break;
                        }

                        continue;
                    }
                }
                else
                {
                    if (posKey == "gk")
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey;
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;
                        formation433[posKey].Add(playerForBT);
                        break;
                    }
                    else if (posKey == "forward" && midCount < 2)
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey + "-" + midCount;
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;
                        formation433[posKey].Add(playerForBT);
                        ++midCount;
                    }
                    else
                    {
                        if (totalCount == 2)
                        {
                            break;
                        }

                        continue;
                    }
                }
            }
        }

        g_TeamOfTheMonth[year] = formation433;

        // Sent once, by the first monthly awards (the 1st) after the season's games.
        if (CurrentDate >= awardsMaxDate && CurrentDate.AddMonths(-1) < awardsMaxDate)
        {
            Messages.Add(1004, new object[] { formation433 } );
        }
    }

    void TeamOfTheMonth(bool isSeason = false)
    {
        DateTime previousMonth = CurrentDate.AddSeconds(-(2.4192e+6f));
        int month = previousMonth.Month;

        DateTime searchMinDate = getTeamAwardMinDate(isSeason);

        DateTime stopDate = CurrentDate;
        stopDate = stopDate.AddDays(1);
        stopDate = stopDate.AddDays(-stopDate.Day);
        if (!g_TeamOfTheMonth.ContainsKey(month))
        {
            g_TeamOfTheMonth.Add(month, new BestTeamDictionary());
        }
        else
        {
            g_TeamOfTheMonth[month] = new BestTeamDictionary();
        }

        int clubID = GetCurrentUserClubID();
        int division = Club.GetDivision((short)clubID);
        int associationID = Club.GetAssociationID(clubID);

        League league = null;
        foreach (League candidateLeague in g_season.Leagues)
        {
            if (candidateLeague.AssocID == associationID && candidateLeague.Division == 1)
            {
                league = candidateLeague;
                break;
            }
        }
        int numClubsInLeague = league.NumClubs;

        Dictionary<string, Dictionary<int, float>> totalPlayersAvP = new Dictionary<string, Dictionary<int, float>>();

        for (int i = 0; i < numClubsInLeague; ++i)
        {
            int candidateClubId = league.ClubID[league.ClubIX[i]];
            List<int> players = Club.GetPlayers(candidateClubId);
            Dictionary<int, PlayerStats> playerStats = Club.GetCurrentSeasonStats(candidateClubId, searchMinDate, stopDate);

            int numGamesPlayed = Club.GetNumberOfGames(candidateClubId, searchMinDate, stopDate);
            for (int k = 0; k < players.Count; k++)
            {
                int pdid = (int)players[k];

                float avp = 0;

                int position = PlayerData.GetPosition(pdid);
                string posStrong = string.Empty;

                if ((position & 1) != 0)
                {
                    posStrong = "gk";
                }
                else if ((position & 14) != 0)
                {
                    posStrong = "def";
                }
                else if ((position & 8176) != 0)
                {
                    posStrong = "mid";
                }
                else if ((position & 57344) != 0)
                {
                    posStrong = "forward";
                }

                if (playerStats.ContainsKey(pdid) && playerStats[pdid].App >= 0.75 * numGamesPlayed)
                {
                    avp = playerStats[pdid].AvP;
                }

                if (avp > 0)
                {
                    if (!totalPlayersAvP.ContainsKey(posStrong))
                    {
                        totalPlayersAvP.Add(posStrong, new Dictionary<int, float>());
                    }

                    if (!totalPlayersAvP[posStrong].ContainsKey(pdid))
                    {
                        totalPlayersAvP[posStrong].Add(pdid, avp);
                    }
                    else
                    {
                        totalPlayersAvP[posStrong][pdid] = avp;
                    }
                }
            }
        }

        if (totalPlayersAvP.Count < 4)
        {
            return;
        }

        totalPlayersAvP["gk"] = totalPlayersAvP["gk"].OrderByDescending(kv => kv.Value).ToDictionary(kv => kv.Key, kv => kv.Value);
        totalPlayersAvP["def"] = totalPlayersAvP["def"].OrderByDescending(kv => kv.Value).ToDictionary(kv => kv.Key, kv => kv.Value);
        totalPlayersAvP["mid"] = totalPlayersAvP["mid"].OrderByDescending(kv => kv.Value).ToDictionary(kv => kv.Key, kv => kv.Value);
        totalPlayersAvP["forward"] = totalPlayersAvP["forward"].OrderByDescending(kv => kv.Value).ToDictionary(kv => kv.Key, kv => kv.Value);

        BestTeamDictionary formation433 = new BestTeamDictionary();

        foreach (string posKey in totalPlayersAvP.Keys)
        {
            formation433.Add(posKey, new PlayerForBestTeamList());
            int midCount = 0;
            int rightCount = 0;
            int leftCount = 0;
            int totalCount = 0;

            foreach (int playerID in totalPlayersAvP[posKey].Keys)
            {
                int position = PlayerData.GetPreferredPosition(playerID);
                float avp = totalPlayersAvP[posKey][playerID];
                int playerClubID = Player.GetClubID(playerID);

                if (posKey == "def" || posKey == "mid")
                {
                    if ((position & 9362) != 0 && leftCount == 0)
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey + "-left";
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;

                        formation433[posKey].Add(playerForBT);
                        ++totalCount;
                        ++leftCount;
                    }
                    else if ((position & 37448) != 0 && rightCount == 0)
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey + "-right";
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;

                        formation433[posKey].Add(playerForBT);
                        ++totalCount; ;
                        ++rightCount;
                    }
                    else if ((position & 18724) != 0 && midCount < 2)
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey + "-centre-" + midCount;
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;

                        formation433[posKey].Add(playerForBT);
                        ++totalCount;
                        ++midCount;
                    }
                    else
                    {
                        if (totalCount == 4)
                        {
                            break;
                        }

                        continue;
                    }
                }
                else
                {
                    if (posKey == "gk")
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey;
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;
                        formation433[posKey].Add(playerForBT);
                        break;
                    }
                    else if (posKey == "forward" && midCount < 2)
                    {
                        PlayerForBestTeam playerForBT = new PlayerForBestTeam();
                        playerForBT.playerID = playerID;
                        playerForBT.playerPosition = position;
                        playerForBT.posString = posKey + "-" + midCount;
                        playerForBT.playerAvg = avp;
                        playerForBT.clubID = playerClubID;
                        formation433[posKey].Add(playerForBT);
                        ++midCount;
                    }
                    else
                    {
                        if (totalCount == 2)
                        {
                            break;
                        }

                        continue;
                    }
                }
            }

        }

        g_TeamOfTheMonth[month] = formation433;

        Messages.Add(904, new object[] { formation433 });
    }

    void BestPlayerOfTheMonth()
    {
        DateTime previousMonth = CurrentDate.AddSeconds(-(2.4192e+6f));
        int month = previousMonth.Month;

        DateTime searchMinDate = previousMonth;
        searchMinDate = searchMinDate.AddDays(-(searchMinDate.Day - 1));

        DateTime stopDate = CurrentDate;
        stopDate = stopDate.AddDays(1);
        stopDate = stopDate.AddDays(-stopDate.Day);

        BestPlayerDictionary bdb = new BestPlayerDictionary();

        if (!g_playersOfTheMonth.ContainsKey(month))
        {
            g_playersOfTheMonth.Add(month, new BestPlayerDictionary());
        }
        else { return; }

        for (int j = 0; j < g_season.Leagues.Count; j++)
        {
            League league = g_season.Leagues[j];
            string leagueName = LeagueData.GetName(league.LeagueDataID);
            int numClubsInLeague = league.NumClubs;
            int totalAvgForme = 0;
            int totalAvgRegular = 0;

            for (int i = 0; i < numClubsInLeague; ++i)
            {
                int candidateClubId = league.ClubID[league.ClubIX[i]];
                List<int> players = Club.GetPlayers(candidateClubId);
                Dictionary<int, PlayerStats> playerStats = Club.GetCurrentSeasonStats(candidateClubId, searchMinDate, stopDate);

                for (int k = 0; k < players.Count; k++)
                {
                    int pdid = (int)players[k];
                    int avrAllForme = 0;
                    int avrAllRegular = 0;
                    int totalSumOnlyForme = 0;
                    int age = Player.GetAge(pdid);

                    if (playerStats.ContainsKey(pdid) && playerStats[pdid].form.Count >= 3)
                    {
                        for (int l = 0; l < playerStats[pdid].form.Count; l++)
                        {
                            totalSumOnlyForme += playerStats[pdid].form[l];
                        }

                        if (age <= 23)
                        {
                            avrAllRegular = totalSumOnlyForme / playerStats[pdid].form.Count;
                            if (avrAllRegular > totalAvgRegular)
                            {
                                BestPlayer bp = new BestPlayer();
                                bp.playerID = pdid;
                                bp.clubID = candidateClubId;
                                bp.averagePoints = avrAllRegular;
                                bp.leagueName = leagueName;

                                if (!g_youthPlayersOfTheMonth.ContainsKey(month))
                                {
                                    g_youthPlayersOfTheMonth.Add(month, new BestPlayerDictionary());
                                }

                                g_youthPlayersOfTheMonth[month][league.LeagueDataID] = bp;
                                totalAvgRegular = avrAllRegular;
                            }


                        }
                        else
                        {

                            avrAllForme = totalSumOnlyForme / playerStats[pdid].form.Count;
                            if (avrAllForme > totalAvgForme)
                            {
                                BestPlayer bp = new BestPlayer();
                                bp.playerID = pdid;
                                bp.clubID = candidateClubId;
                                bp.averagePoints = avrAllForme;
                                bp.leagueName = leagueName;

                                if (!bdb.ContainsKey(league.LeagueDataID))
                                {
                                    bdb.Add(league.LeagueDataID, new BestPlayer());
                                }

                                bdb[league.LeagueDataID] = bp;
                                totalAvgForme = avrAllForme;
                            }
                        }
                    }
                }
            }
        }

        if (bdb.Count() == 0)
        {
            return;
        }

        g_playersOfTheMonth[month] = bdb;

        Messages.Add(905, new object[] { bdb });
    }

    public void calculateGoldenAwards()
    {
        Dictionary<int, List<GoldenAwardsPlayer>> allBonuses;
        Dictionary<int, List<GoldenAwardsPlayer>> allMomentumStats;
    }

    public void resetAwards()
    {
        g_TeamOfTheMonth = new Dictionary<int, BestTeamDictionary>();
        g_playersOfTheMonth = new Dictionary<int, BestPlayerDictionary>();
        g_ManagersOfTheMonth = new Dictionary<int, ManagerList>();
        g_youthPlayersOfTheMonth = new Dictionary<int, BestPlayerDictionary>();
    }

	public List<int> getTransferList(int id) {

		if (g_clubdata_transferlist.ContainsKey (id)) {
			return g_clubdata_transferlist[id].List;
		}
		return null;
	}

    public void SetClubPoints(int points)
    {
        clubPoints = points;
    }

    public void AddClubPoints(int points)
    {
        clubPoints += points;
    }

    public void SpendClubPoints(int points)
    {
        clubPoints -= points;
    }

    public void AddManagerPoints(ManagerPointAward award)
    {
        ManagerPoints += award.ManagerPoints;

        //If they've reached the next level, increment!
        if (ManagerLevel < Constants.CONST_MANAGER_LEVEL_POINTS.Length &&
            ManagerPoints >= Constants.CONST_MANAGER_LEVEL_POINTS[ManagerLevel])
        {
            int clubId = instance.ManagedClub[instance.g_currUser].ClubID;
            ManagerLevelReward reward = Constants.CONST_MANAGER_LEVEL_REWARDS[ManagerLevel + 1];
            clubPoints += reward.ClubPoints;
            //Cash is based on the club's league reputation
            int cashAmt = Helpers.GetManagerLevelCashReward(ManagerLevel + 1, Club.GetClubsLeagueReputation((short)clubId));
            ManagedClub[g_currUser].Balance += cashAmt;
            ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].OtherIncome += cashAmt;
            ManagerPoints -= Constants.CONST_MANAGER_LEVEL_POINTS[ManagerLevel];
            ManagerLevel++;

            //show level up modal
            if (!instance.DEBUG_TOOLS_PROCESSING)
            {
                showLevelUpModalOnContinue = true;
            }
        }

        //Show the XP toast
        if (ManagerLevel != Constants.CONST_MANAGER_LEVEL_POINTS.Length) //if not max level...
        {
            if (award.ReasonTextKey != null)
            {
                ModalController.Instance().showXPToast(Translation.GetText(award.ReasonTextKey) + " ", award.ManagerPoints);
            }
            else
            {
                ModalController.Instance().showXPToast(string.Empty, award.ManagerPoints);
            }
        }

        ui.UpdateTopBar();
    }

    public float GetCashAmount(int cashAmount)
    {
        int gFormation = instance.ManagedClub[instance.g_currUser].FormationID;
        Team userSelectedTeam = new Team();
        userSelectedTeam.clubid = instance.ManagedClub[instance.g_currUser].ClubID;

        int clubAvgRating = (int)Shop.AverageTeamRatingForShopPrices(userSelectedTeam.clubid);
        float total = cashAmount * Mathf.Pow((clubAvgRating + 1) / 100f, 15f);
        double x = Math.Round(total / 250000d) * 250000d;
        if (x < 500000d) { x = 500000d; }
        total = (float)x;

        return total;
    }

    // Need this because sometimes the user is candidate to start match even without click the skip match button.
    // And sometimes scene change during match report because await time.
    public void ResumeGameAfterMatch()
    {
        if (ReturningFromMatchday)
        {
            ui = GameObject.Find("UI").GetComponent<UI>();
            tutorial = ui.getTutorialObject();
            tutorial.setSkipMatch(false);
            ui.CheckForOverlayElement(Constants.OverlayElement.TOP_BAR);
            ui.CheckForOverlayElement(Constants.OverlayElement.SIDE_BAR);
            matchReportVisible = true;
            Matchday.ProcessAfterMatchDay();

            if (isDesktop)
            {
                ui.topBar.gameObject.SetActive(true);
            }

            StartCoroutine(setupScreenAftermatch());
        }
		
    }

	public IEnumerator setupScreenAftermatch()
	{
		yield return new WaitForSeconds(3);
        ui = GameObject.Find("UI").GetComponent<UI>();
        ui.DrawInGameUI();

        if (isDesktop)
        {
            ui.topBar.gameObject.SetActive(true);
        }
        ReturningFromMatchday = false;

        GameObject matchReportScreen = UI.screens[(int)Constants.Screens.MATCH_REPORT];

        if (!isDesktop)
        {
            matchReportScreen.transform.Find("TopPanel/ContinueBtn").gameObject.SetActive(true);
            matchReportScreen.transform.Find("TopPanel/ContinueBtnDisabled").gameObject.SetActive(false);
        }
        else
        {
            matchReportScreen.transform.Find("Continue/ContinueBtn").gameObject.SetActive(true);
            matchReportScreen.transform.Find("Continue/ContinueBtnDisabled").gameObject.SetActive(false);
        }

        yield return null;
    }

	//These functions are used to get around the problem caused by the playerdata list being modified.
	//(some players get added to the list at the beginning)
	public int playerDataIDToIndex(int playerDataID){

		int playerDataIndex=0;

		if (g_playerDataIDLookup != null && g_playerDataIDLookup.Count > 0) {
			playerDataIndex = g_playerDataIDLookup [playerDataID];
		} else {
			foreach (KeyValuePair<int, PlayerData> entry in g_PlayerData) {
				if (playerDataID == entry.Value.PlayerDataID) {
					playerDataIndex = entry.Key;
					break;
				}
			}
		}
		return playerDataIndex;
	}
    /// <summary>
    /// Method to ensure that the user has ample players in their first team before a match
    /// </summary>
    public void SquadHealthCheck()
    {
        int userClubID = GetCurrentUserClubID();
        List<int> players = Club.GetPlayers(userClubID);
        List<int> squadPlayers = new List<int>();
        NextFixtureInfo nextFixture = instance.GetNextFixture(userClubID);
        int clubPlayerCount = players.Count;
        int firstTeamPlayers = 0,
            goalKeepers = 0,
            some_def = 0,
            loaned_players = 0,
            loaned_goalkeepers = 0;
        bool isTargetScp = IsChinaBuild && Club.GetCountryDataID(userClubID) == 42;
        int loanFirstTeamCountryCount = 0;
        //To ensure that there are available first team players, over 20 if possible else get what is available
        foreach (int pdid in players)
        {
            if (!Player.IsInjured(pdid, CurrentDate) && (nextFixture == null || !Player.IsSuspended(pdid, Player.GetAssociationID(pdid), nextFixture.fixture.competitiontype, nextFixture.fixture.competitionid)))
            {
                if (Player.GetFirstTeam(pdid))
                {
                    if (Player.GetPosition(pdid) == 1)
                    {
                        some_def++;
                    }
                    firstTeamPlayers++;
                }
                else
                {
                    squadPlayers.Add(pdid);
                }

                if (Player.GetPosition(pdid) == 1)
                {
                    goalKeepers++;
                }
                if (isTargetScp && PlayerData.GetCountryDataID(pdid) == 42 && Player.GetPosition(pdid) != 1)
                {
                    loanFirstTeamCountryCount++;
                }
            }
            if (PlayerData.GetOnLoan(pdid))
            {
                loaned_players++;
                if (Player.GetPosition(pdid) == 1)
                {
                        loaned_goalkeepers++;
                }
            }
        }
        squadPlayers.Sort(delegate(int x, int y)
        {
            return Player.GetRatingQuick(y, CurrentDate).CompareTo(Player.GetRatingQuick(x, CurrentDate));
        });

        if (goalKeepers - loaned_goalkeepers < 2)
        {
            int gkId = Transfers.giveRespawnToManagedClub(userClubID, 1);
            squadPlayers.Add(gkId);
            clubPlayerCount++;
        }
        if (some_def < 2)
        {
            foreach (int pid in squadPlayers)
            {
                if (Player.GetPosition(pid) == 1)
                {
                    Player.SetFirstTeam(pid, false);
                    squadPlayers.Remove(pid);
                    ++firstTeamPlayers;
                    break;
                }
            }
        }

        if (clubPlayerCount - loaned_players < 22)
        {
            int numPlayersToSpawn = 22 - (clubPlayerCount - loaned_players);
            for (int i = 0; i < numPlayersToSpawn; ++i)
            {
                int respawn_pdid = Transfers.giveRespawnToManagedClub(userClubID, (int) Constants.outfieldPos[Random.GetRand() % 3]);
                squadPlayers.Add(respawn_pdid);
                loanFirstTeamCountryCount++;
            }
        }

        if (isTargetScp)
        {
            for (int i = (15 - loanFirstTeamCountryCount); i > 0; --i)
            {
                int respawn_pdid = Transfers.giveRespawnToManagedClub(userClubID, (int)Constants.outfieldPos[Random.GetRand() % 3]);
                squadPlayers.Add(respawn_pdid);
            }
        }
        //Ensure there are available first team players as in total
        //Sort 1st and reverse 2nd as 1st is ascending order and 2nd is descending.
		if (isTargetScp)
		{
            int firstTeamFour = 0;
            List<int> clubPlayersWithoutGK = new List<int>();
	    	List<int> clubPlayersReserveTeamWithoutGK = new List<int>();
	    	int chFTReqCount = 15;
	    	players = Club.GetPlayers(userClubID);
	    	foreach (int pdid in players) {
                bool isFirst = Player.GetFirstTeam(pdid);
                if (PlayerData.GetPosition(pdid) != 1)
                {
                    if (!Player.IsInjured(pdid, CurrentDate) && (nextFixture == null || !Player.IsSuspended(pdid, Player.GetAssociationID(pdid), nextFixture.fixture.competitiontype, nextFixture.fixture.competitionid)) && PlayerData.GetCountryDataID(pdid) == 42)
                    {
                        if (isFirst) {
                            firstTeamFour++;
                        } else {
    					    clubPlayersReserveTeamWithoutGK.Add(pdid);
    				    }
    			    } else {
                        clubPlayersWithoutGK.Add(pdid);
                    }
                }
            }

            if (firstTeamFour < chFTReqCount) {
                clubPlayersWithoutGK.Sort(delegate(int x, int y)
                {
                    return Player.GetRatingQuick(x, CurrentDate).CompareTo(Player.GetRatingQuick(y, CurrentDate));
                });

                clubPlayersReserveTeamWithoutGK.Sort(delegate(int x, int y)
                {
                    return Player.GetRatingQuick(y, CurrentDate).CompareTo(Player.GetRatingQuick(x, CurrentDate));
                });

                for (int i = 0; i < (chFTReqCount-firstTeamFour); ++i)
                {
                    if (i < clubPlayersWithoutGK.Count)
                    {
                        Player.SetReserveTeam(clubPlayersWithoutGK[i], false);
                    }
                    if (i < clubPlayersReserveTeamWithoutGK.Count)
                    {
                        Player.SetFirstTeam(clubPlayersReserveTeamWithoutGK[i], false);
                    }
                }
            }
        }

        if (firstTeamPlayers < 20)
        {
            int remainingPlayers = 20 - firstTeamPlayers;
            for (int i = 0; i < remainingPlayers; ++i)
            {
                if (squadPlayers.Count > 0)
                {
                    Player.SetFirstTeam(squadPlayers[0], false);
                    squadPlayers.RemoveAt(0);
                }
            }
        }
    }

    /// <summary>
    /// Method to ensure that the clubs in a match has enough players in the first team
    /// </summary>
    /// <param name="clubIds">Club ids.</param>
    public void MatchClubsSquadHealthCheck(int[] clubIds, int associationId, int competitionType, int competitionId)
    {
        DateTime myDate = instance.CurrentDate;        
        for (int j = 0; j < clubIds.Length; j++)
        {
            int clubID = clubIds[j];
            int loanFirstTeamCountryCount = 0;
            bool isTargetScp = IsChinaBuild && Club.GetCountryDataID(clubID) == 42;
            if (g_ClubPlayer.ContainsKey(clubID)) {
				int goalKeepers = 0;
				int someTotal = 0;
                for (int i = 0; i < g_ClubPlayer[clubID].players.Length; ++i) {
					int pdid = g_ClubPlayer [clubID].players [i];
					if (pdid != 0) {
						if (!Player.IsInjured (pdid, myDate) && !Player.IsSuspended (pdid, associationId, competitionType, competitionId)) {
							someTotal++;
							if (Player.GetPosition (g_ClubPlayer [clubID].players [i]) == 1) {
		                        goalKeepers++;
                            } else {
                                if (isTargetScp && PlayerData.GetCountryDataID(pdid) == 42) {
                                    loanFirstTeamCountryCount++;
                                }
		                    }
		                }
	                } else {
						break;
					}
                }

                if (goalKeepers == 0)
                {
                    int pid = Transfers.giveRespawnToClub(clubID, 1, 75);
                    ++someTotal;
                }

                if (someTotal < 20)
                {
	                while (someTotal < 20) {
						int pdid = Transfers.giveRespawnToClub(clubID, (int) Constants.outfieldPos[Random.GetRand() % 3], 75);
						Player.SetFirstTeam(pdid, true);
						++someTotal;
						loanFirstTeamCountryCount++;
					}
                }

                if (isTargetScp){
                    for (int i = 15 - loanFirstTeamCountryCount; i > 0; --i) {
                        Transfers.giveRespawnToClub(clubID, (int)Constants.outfieldPos[Random.GetRand() % 3], 75);
                    }
                }

            }

        }
    }
}
