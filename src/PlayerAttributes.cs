/// <summary>
/// A player's attributes as Attributes builds them. attrsDisplay holds the 28 values on the 1 to 99
/// scale, by attribute ID (slots 10 to 16 are goalkeeping attributes when isKeeper); attrs holds
/// the same values on the match engine's 0 to 1 scale; groupedAttrs holds overall, defence and
/// attack ratings.
/// </summary>
public class PlayerAttributes
{
	public double[] attrs;
	public int[] attrsDisplay;
	public int[] groupedAttrs;
	public bool isKeeper;
}
