// Fixed spots of the pitch. Index 0 of each pair is the -x end, index 1 the +x end, so a team's
// dirIndex (0 when it attacks +x) picks its own goal and 1 - dirIndex the goal it attacks.
// frontPost is the post at -y at both ends, backPost the one at +y. Benches and sub entrances are
// on the tunnel side, each in the half of its index's goal.
public class cPlaces {
	public v3d[] goal;
	public v3d[] penaltySpot;
	public cRect[] penaltyArea;
	public v3d[] frontPost;
	public v3d[] backPost;
	public v3d centreSpot;
	public v3d corner;
	public v3d tunnel;
	public v3d[] bench;
	public v3d[] subEntrance;

	public cPlaces(cMatchSetup setup) {
		cMatchSetup.cDimensions dims = setup.dimensions;
		float x = cPitchBoundaries.HALF_LENGTH;
		float y = cPitchBoundaries.HALF_WIDTH;
		float postY = dims.goal.vy / 2;
		float areaY = dims.penaltyarea.y / 2;
		float areaX = x - dims.penaltyarea.x;
		goal = new v3d[] { new v3d(-x, 0, 0), new v3d(x, 0, 0) };
		penaltySpot = new v3d[] { new v3d(-(x - dims.penaltyspot), 0, 0), new v3d(x - dims.penaltyspot, 0, 0) };
		penaltyArea = new cRect[] {
			new cRect(new v3d(-x, -areaY, 0), new v3d(-areaX, areaY, 0)),
			new cRect(new v3d(areaX, -areaY, 0), new v3d(x, areaY, 0))
		};
		frontPost = new v3d[] { new v3d(-x, -postY, 0), new v3d(x, -postY, 0) };
		backPost = new v3d[] { new v3d(-x, postY, 0), new v3d(x, postY, 0) };
		centreSpot = new v3d(0, 0, 0);
		corner = new v3d(x, y, 0);
		tunnel = v3d.clone(dims.tunnel);
		// Benches 5 m either side of the tunnel; entrances on the touchline 1 m either side of halfway.
		bench = new v3d[] { new v3d(tunnel.vx - 5, tunnel.vy, 0), new v3d(tunnel.vx + 5, tunnel.vy, 0) };
		subEntrance = new v3d[] { new v3d(-1, -y, 0), new v3d(1, -y, 0) };
	}
}
