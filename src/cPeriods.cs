/// <summary>
/// Holds four increasing float time marks for the ends of normal and extra-time halves.
/// </summary>
public class cPeriods{
	public float halfTime   = 2700;
	public float fullTime   = 5400;
	public float etHalfTime = 6300;
	public float etFullTime = 7200;

	public cPeriods(){
	}
}
