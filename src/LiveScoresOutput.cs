/// <summary>
/// Holds a live-score update in output form: clubs, competition, names, score, event time, player,
/// a HomeEvent flag, and goal and red-card details.
/// </summary>
public class LiveScoresOutput
{
	public int homeClubID;
	public int awayClubID;
	public int competitionID;

	public string homeClubName;
	public string awayClubName;

	public int homeScore;
	public int awayScore;
	public int eventTime;

	public int playerID;
	public string playerName;
	public bool HomeEvent;

	public bool goalEvent;

	public int[] leg1Score;
	public int type;

	public bool redCard;
	public int cardTime;	
}
