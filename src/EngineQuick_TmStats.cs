/// <summary>
/// Holds ten public int arrays of 18 entries each for per-match figures like goals, cards and
/// start/finish times; field initializers create them zero-filled.
/// </summary>
public class EngineQuick_TmStats {
    public int[] performance = new int[18];
    public int[] goal = new int[18];
    public int[] assist = new int[18];
    public int[] owngoal = new int[18];

    public int[] red = new int[18];
    public int[] yellow = new int[18];
    public int[] injury = new int[18];
    public int[] ismon = new int[18];
    public int[] timestart = new int[18];
    public int[] timefinnish = new int[18];

    public EngineQuick_TmStats() {

    }
}
