/*
 * Picks kit colours for a fixture from hex strings converted by Helpers.HexToColour. The home side
 * always wears its first kit. The away side switches to its second kit when HexColorDelta finds
 * its first primary colour too close to the home primary. Only the two first colours are compared.
 */
using System;

public class FixtureKitHelper
{
	public FixtureKitHelper()
	{
		
	} 
        
    public UnityEngine.Color homeColour1;
    public UnityEngine.Color homeColour2;
    public UnityEngine.Color awayColour1;
    public UnityEngine.Color awayColour2; 

	public void SetFixtureKits(string homefirstKitColour1, string homefirstKitColour2, string awayFirstKitColour1, string awayFirstKitColour2, string awaySecondKitColour1, string awaySecondKitColour2)
	{
        homeColour1 = Helpers.HexToColour(homefirstKitColour1);
		homeColour2 = Helpers.HexToColour(homefirstKitColour2);

		// A score of 0.7 or more counts as a clash; FF0000 against EE0000 gives (238/255 + 1 + 1)
		// / 3 ≈ 0.98, so the away side gets its second kit.
		if (HexColorDelta(homefirstKitColour1, awayFirstKitColour1) >= 0.7)
		{
			// kits too similar - so force to the second kit
			awayColour1 = Helpers.HexToColour(awaySecondKitColour1);
			awayColour2 = Helpers.HexToColour(awaySecondKitColour2);
		}
		else
		{
			awayColour1 = Helpers.HexToColour(awayFirstKitColour1);
			awayColour2 = Helpers.HexToColour(awayFirstKitColour2);
		}
	}

	/// <summary>
	/// Averages per-channel closeness over the first six hex digits: identical colours give 1, and
	/// 000000 against FFFFFF gives 0; a string under six characters throws.
	/// </summary>
	public static float HexColorDelta(string hex1, string hex2)
	{

		int r1 = Convert.ToInt32(hex1.Substring(0, 2), 16);
		int g1 = Convert.ToInt32(hex1.Substring(2, 2), 16);
		int b1 = Convert.ToInt32(hex1.Substring(4, 2), 16);

		int r2 = Convert.ToInt32(hex2.Substring(0, 2), 16);
		int g2 = Convert.ToInt32(hex2.Substring(2, 2), 16);
		int b2 = Convert.ToInt32(hex2.Substring(4, 2), 16);

		float r = (float)(255 - Math.Abs(r1 - r2));
		float g = (float)(255 - Math.Abs(g1 - g2));
		float b = (float)(255 - Math.Abs(b1 - b2));

		r /= 255.0f;
		g /= 255.0f;
		b /= 255.0f;

		return (r + g + b) / 3;

	}
}
