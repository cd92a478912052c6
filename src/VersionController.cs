/// <summary>
/// Loads saved state from an ES2Reader into a Game object and Tutorial's static fields.
/// LoadDataForVersion calls SelectLoadForVersion for each number from 1 to 7, and only 1 matches a
/// case, which runs LoadForVersion1's reads in a fixed order that must match the order of the
/// values in the save.
/// </summary>
public class VersionController
{
	private Game data;

	private ES2Reader reader;

	public VersionController(Game GameData, ES2Reader SaveReader)
	{
		this.data = GameData;
		this.reader = SaveReader;
	}

	public void LoadDataForVersion(int saveVersion)
	{
		for (int i = 1; i <= 7; i++)
		{
			this.SelectLoadForVersion(i);
		}
	}

	public void SelectLoadForVersion(int version)
	{
		switch (version)
		{
		case 1:
		{
			this.LoadForVersion1();
			break;
		}
		}
	}

	private void LoadForVersion1()
	{
		this.data.g_ManagersOfTheMonth = this.reader.ReadDictionary<int, ManagerList>();
		this.data.g_TeamOfTheMonth = this.reader.ReadDictionary<int, BestTeamDictionary>();
		this.data.g_youthPlayersOfTheMonth = this.reader.ReadDictionary<int, BestPlayerDictionary>();
		this.data.g_playersOfTheMonth = this.reader.ReadDictionary<int, BestPlayerDictionary>();
		this.data.g_Scouts = this.reader.ReadDictionary<int, Scout>();
		this.data.ChosenCountries = this.reader.ReadList<int>();
		this.data.transferInstance = this.reader.Read<Transfers>();
		try
		{
			// True means no fixture follows, so the next fixture becomes null; if either read
			// throws, the catch lets loading go on with the old value kept.
			bool flag = this.reader.Read<bool>();
			if (flag)
			{
				this.data.g_matchday_nextfix = null;
			}
			else
			{
				this.data.g_matchday_nextfix = this.reader.Read<Fixture>();
			}
		}
		catch (System.Exception)
		{
		}
		this.data.tutorial = this.reader.Read<Tutorial>();
		Tutorial.currentStage = this.reader.Read<Tutorial.Stage>();
		Tutorial.waitForScreen = this.reader.Read<bool>();
		Tutorial.screenIDForNextStage = this.reader.Read<int>();
	}
}
