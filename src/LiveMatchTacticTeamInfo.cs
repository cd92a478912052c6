/// <summary>
/// Holds one team's live-match state: the lineup string, 18-slot arrays for substitutions, cards,
/// injuries, fitness and performance, the original tactics and kit choice.
/// </summary>
public class LiveMatchTacticTeamInfo
{
    public string lineUpTeam = string.Empty;
    public int[] subsOff = new int[18], subsOn = new int[18], redCards = new int[18], yellowCards = new int[18], secondYellowCards = new int[18];
    public int[] injuryTypes = new int[18], injuryOff = new int[18];
    public bool endOfMatch;
    public TacticAction origTactics;
    public int[] teamFitness = new int[18], teamPerformance = new int[18];
    public string kitHomeAway;
    public string screen = "currentScreen";
}
