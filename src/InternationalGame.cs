/// <summary>
/// The national-team game that the World Cup classes (InterCupGroup, Assets.src.InternationalComp)
/// play in: its own schedule. Its draws run on the game's generator, which DrawNextRound reseeds
/// and then restores (Extensions.Shuffle draws from it).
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
	public RNG Random
	{
		get { return Game.instance.Random; }
	}
}
