/// <summary>
/// What the continental competition screen opens on (UI.ChangeScreen opts): the competition id.
/// </summary>
public class ContinentalCompScreenStackOpts
{
	public int CompID;
}
