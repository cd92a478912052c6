/// <summary>
/// One of the managed club's scouts, kept in Game.g_Scouts by id.
/// </summary>
public class Scout
{
	public int id;

	public Scout(int id)
	{
		this.id = id;
	}
}
