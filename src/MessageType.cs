/// <summary>
/// Message type numbers used by name. 9 and 10 sit beside 11 (a job offer turned down).
/// </summary>
public class MessageType
{
	public const int SAKED_ANNOUNCEMENT = 9;
	public const int OFFER_ANNOUNCEMENT = 10;
}
