/// <summary>
/// The national-team game that the World Cup classes (InterCupGroup, Assets.src.InternationalComp)
/// play in: its own schedule and random stream, apart from the club game's.
/// </summary>
public class InternationalGame
{
	private static InternationalGame instance;

	public static InternationalGame Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new InternationalGame();
			}
			return instance;
		}
	}

	public Schedule Schedule = new Schedule();
	public RNG Random = new RNG();
}
