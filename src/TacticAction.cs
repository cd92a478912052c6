/// <summary>
/// Holds a team's tactic settings: the formation, the player ids for set pieces and roles, the
/// style ids, boolean instructions, 18 player slots in plyix and 11 entries in plyrinst.
/// </summary>
public class TacticAction
{
    public int formationid;
    public int captain;
    public int penaltytaker;
    public int deadballtaker;
    public int cornertaker;
    public int passingstyleid;
    public int mentality;
    public int tacklingstyle;
    public int targetman;
    public int playmaker;
    public int pressingid;
    public int tempoid;
    public int attackingstyle;
    public bool counterattack;
    public bool menbehindball;
    public bool tightmarking;
    public bool playoffside;

    public bool useplaymaker;
    public bool usetargetman;

    public int[] plyix = new int[18];
    public int[] plyrinst = new int[11];
}
