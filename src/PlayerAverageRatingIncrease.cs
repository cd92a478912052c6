/// <summary>
/// Average yearly rating growth by age, indexed by age (0 to maxAge; 0 below minAge), and its
/// running total: cumTotal[a] is the sum of averageRatingIncrease for all ages up to a, so
/// cumTotal[peak] - cumTotal[age] is the growth still to come after age.
/// </summary>
public class PlayerAverageRatingIncrease
{
	public static int minAge = 16;
	public static int maxAge = 40;
	public static float[] averageRatingIncrease = new float[]
	{
		0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
		5f, 5f, 4.5f, 4f, 3.5f, 3f, 2.5f, 2f, 1.6f, 1.3f, 1f, 0.8f, 0.6f, 0.5f, 0.4f, 0.3f,
		0.2f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f
	};
	public static float[] cumTotal = new float[averageRatingIncrease.Length];

	static PlayerAverageRatingIncrease()
	{
		float total = 0f;
		for (int age = 0; age < averageRatingIncrease.Length; age++)
		{
			total += averageRatingIncrease[age];
			cumTotal[age] = total;
		}
	}
}
