/// <summary>
/// Holds one live-score update: the clubs, competition and names, plus goal or red-card details
/// with scores, player and times.
/// </summary>
public class LiveScores
{
	public int homeClubID;
	public int awayClubID;
	public int competitionID;

	public string homeClubName;
	public string awayClubName;

	public bool redCard;

	//event
	public bool goalEvent;
	public int homeScore;
	public int awayScore;
	public bool penalty;
	public bool isAtHome;
	public int playerID;
	public string playerName;
	public int eventTime;
	public int cardTime;

	public int[] leg1Score;
	public int type;
}
