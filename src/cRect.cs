// Axis-aligned box: topLeft holds the lower x and y, bottomRight the higher ones.
public class cRect {
	public v3d topLeft;
	public v3d bottomRight;

	public cRect(v3d topLeft, v3d bottomRight) {
		this.topLeft = topLeft;
		this.bottomRight = bottomRight;
	}
}
