// How cPlayer.move reaches its target: teleport, run at a given speed, or arrive at a given time.
public class cTransition {
	public const int INSTANTANEOUS = 0;
	public const int EXACT_SPEED = 1;
	public const int RUN_AT_POINT = 2;
}
