// boundaryInfo[0]: 0 goal line, 1 touchline, cPitchBoundaries.GOAL into the goal. postIndex -1 when
// no post was hit, 2 for the crossbar.
public class cCollisionInfo {
	public float t;
	public bool hitBoundary;
	public int[] boundaryInfo;
	public int postIndex = -1;
	public v3d pPos;
	public v3d pVel;
}
