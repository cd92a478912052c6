// Result of v3d.minPathToLine: the foot of the perpendicular from a point to a line.
public class cMinPath {
	public v3d vStartToIntercept;
	public float dStartToIntercept;
	public float dPointToIntercept;
}
