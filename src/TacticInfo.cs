/// <summary>
/// Tracks a team's in-match tactics and incidents. It holds counts of substitutions, injuries and
/// red cards, plus style and role settings with preset defaults. It also holds player slot,
/// instruction and fitness arrays, and fixed arrays of SubOffInfo and PlayerOffInfo records. The
/// TacticInfo constructor fills every slot of the three record arrays with a new record, so no
/// entry starts null.
/// </summary>
public class SubOffInfo
{
    public int plyoff;
}

public class PlayerOffInfo
{
	public int plyoff;
	public int time;
}

public class TacticInfo
{
    public int numsubsmade;
    public int numinj;
    public int numreds;
    public int numreds_opp;
    public int formationid;
    public int tacklingstyle = 3;
    public int mentality = 3;
    public int passingstyleid = 2;
    public int attackingstyle = 1;
    public int tempoid = 2;
    public int pressingid = 2;
    public bool counterattack;
    public bool menbehindball;
    public bool tightmarking;
    public bool playoffside;
    public bool useplaymaker;
    public bool usetargetman;
    public int captain;
    public int penaltytaker;
    public int deadballtaker;
    public int cornertaker;
    public int playmaker;
    public int targetman;
    public int[] plyix = new int[18];
    public int[] plyrinst = new int[11];
    public int[] fitness = new int[18];
    public int changedesc;

    /// <summary>
    /// These sizes are fixed at 3 substitution records and 12 each for injuries and red cards.
    /// </summary>
    public SubOffInfo[] subsmade = new SubOffInfo[3];
    public PlayerOffInfo[] injinfo = new PlayerOffInfo[12];
    public PlayerOffInfo[] redinfo = new PlayerOffInfo[12];
	
    public TacticInfo()
    {
        for (int i = 0; i < subsmade.Length; i++)
        {
            subsmade[i] = new SubOffInfo();
        }

        for (int i = 0; i < injinfo.Length; i++)
        {
			injinfo[i] = new PlayerOffInfo();
        }

        for (int i = 0; i < redinfo.Length; i++)
        {
			redinfo[i] = new PlayerOffInfo();
        }
    }
}
