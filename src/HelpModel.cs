/// <summary>
/// What the help area knows from the server: the player's current support ticket (null when there
/// is none), kept for as long as the game runs.
/// </summary>
public class HelpModel
{
	static HelpModel instance;

	public TicketData ticketData;

	public static HelpModel GetInstance()
	{
		if (instance == null)
			instance = new HelpModel();
		return instance;
	}
}
