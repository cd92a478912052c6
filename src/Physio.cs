using System;

/// <summary>
/// The daily physio round over the managed club's injured players (Game.instance.g_injuredPlayers).
/// </summary>
public class Physio
{
	const int MIN_FITNESS = 40;

	/// <summary>
	/// For each injury running today: each level of the medical centre gives a 1 in 10 chance that
	/// the player is back a day sooner; an injury that InjuriesData marks as a fitness injury (field
	/// 4) costs its fitness value (field 5) of fitness a day, down to 40. A player whose injury ended
	/// within the last day is back: his long-injury warning is cleared, and the result is true when
	/// he is a first-team player.
	/// </summary>
	public static bool Process()
	{
		Game game = Game.instance;
		InjuredPlayers injured = game.g_injuredPlayers;
		DateTime now = game.CurrentDate;
		int medicalCentre = Facilities.GetFacilityLevel(Constants.CONST_FACILITY_STADIUM_MEDICAL_CENTRE);
		bool firstTeamPlayerBack = false;

		foreach (int playerID in Club.GetPlayers(game.ManagedClub[game.g_currUser].ClubID))
		{
			if (!injured.InjuryStart.ContainsKey(playerID))
				continue;
			for (int i = 0; i < injured.InjuryStart[playerID].Count(); i++)
			{
				DateTime start = injured.InjuryStart[playerID][i];
				DateTime end = injured.InjuryEnd[playerID][i];
				if (start <= now && end > now)
				{
					if (medicalCentre > 0 && (end - now).TotalDays > 1 && game.Random.GetRand(9) < medicalCentre)
						injured.InjuryEnd[playerID][i] = end.AddDays(-1);

					string[] injury;
					if (InjuriesData.g_newInjuries.TryGetValue(injured.InjuryType[playerID][i], out injury) && injury.Length > 5 && int.Parse(injury[4]) > 0)
					{
						PlayerStatusInfo status = Player.GetStatus(playerID);
						if (status.fitness > MIN_FITNESS)
							status.fitness = Math.Max(MIN_FITNESS, status.fitness - int.Parse(injury[5]));
					}
				}
				else if (end <= now && end > now.AddDays(-1) && !Player.IsInjured(playerID, now))
				{
					PlayerStatusInfo status = Player.GetStatus(playerID);
					status.injuryWarned = false;
					if (status.firstTeam)
						firstTeamPlayerBack = true;
				}
			}
		}
		return firstTeamPlayerBack;
	}
}
