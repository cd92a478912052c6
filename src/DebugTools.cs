/// <summary>
/// Debug output of the game's processes.
/// </summary>
public class DebugTools
{
	/// <summary>
	/// One line of the monthly retirement and respawn run, written to the console log.
	/// </summary>
	public static void AddRespawnLogMessage(string message)
	{
		Game.LogConsole("[Respawn] " + message);
	}
}
