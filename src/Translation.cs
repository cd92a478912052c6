using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The texts shown on screen, by key, for the saved language. The table is the TextAsset
/// "Translation_<language code>" in Resources: one "key TAB text" a line, "\n" in a text is a line
/// break, lines starting with # are notes. Keys "name-league-<id>", "name-cup-<id>",
/// "name-player-<id>" and "name-stadium-<id>" fill the China build name tables instead.
/// </summary>
public class Translation
{
	const string DefaultLanguage = "en_EN";

	public static Dictionary<string, string> translationDictionary;
	public static Dictionary<int, string> chineseBuildLeagueNames;
	public static Dictionary<int, string> chineseBuildCupNames;
	public static Dictionary<int, string> chineseBuildPlayerNames;
	public static Dictionary<int, string> chineseBuildStadiumNames;

	static Translation()
	{
		LoadTranslationFromFile();
	}

	// The language chosen in the language modal ("PrefLang"), or English when none or an unknown
	// one is stored.
	public static string GetSavedLanguage()
	{
		string lang = PlayerPrefs.GetString("PrefLang");
		return Constants.AVAILABLE_LANGUAGES.ContainsKey(lang) ? lang : DefaultLanguage;
	}

	// A language without a table of its own is shown in English.
	public static void LoadTranslationFromFile()
	{
		TextAsset table = Resources.Load("Translation_" + GetSavedLanguage()) as TextAsset;
		if (table == null)
		{
			table = Resources.Load("Translation_" + DefaultLanguage) as TextAsset;
		}

		translationDictionary = new Dictionary<string, string>();
		chineseBuildLeagueNames = new Dictionary<int, string>();
		chineseBuildCupNames = new Dictionary<int, string>();
		chineseBuildPlayerNames = new Dictionary<int, string>();
		chineseBuildStadiumNames = new Dictionary<int, string>();

		foreach (string row in table.text.Split('\n'))
		{
			string line = row.TrimEnd('\r');
			int tab = line.IndexOf('\t');
			if (tab <= 0 || line.StartsWith("#"))
			{
				continue;
			}
			string key = line.Substring(0, tab);
			string text = line.Substring(tab + 1).Replace("\\n", "\n");

			if (!AddName(chineseBuildLeagueNames, "name-league-", key, text) && !AddName(chineseBuildCupNames, "name-cup-", key, text)
				&& !AddName(chineseBuildPlayerNames, "name-player-", key, text) && !AddName(chineseBuildStadiumNames, "name-stadium-", key, text))
			{
				translationDictionary[key] = text;
			}
		}
	}

	static bool AddName(Dictionary<int, string> names, string prefix, string key, string text)
	{
		if (!key.StartsWith(prefix))
		{
			return false;
		}
		names[int.Parse(key.Substring(prefix.Length))] = text;
		return true;
	}

	// A key missing from the table is shown as the key itself (a facility benefit without a
	// beneficiary asks for a null key).
	public static string GetText(string key)
	{
		string text;
		return key != null && translationDictionary.TryGetValue(key, out text) ? text : key;
	}

	// Each "[Key]" in the text becomes its value, e.g. "[Club Name]" with {"Club Name", "Lions"}.
	public static string TemplateReplace(string text, Dictionary<string, string> replacements)
	{
		foreach (KeyValuePair<string, string> pair in replacements)
		{
			text = text.Replace("[" + pair.Key + "]", pair.Value);
		}
		return text;
	}

	public static void TranslateClubTransfersScreen(GameObject screen)
	{
		SetText(screen, "ClubTransferButtons/TransfersIn/Text", "transfers-in");
		SetText(screen, "ClubTransferButtons/TransfersOut/Text", "transfers-out");
		SetText(screen, "ClubTransferButtons/LoansIn/Text", "loans-in");
		SetText(screen, "ClubTransferButtons/LoansOut/Text", "loans-out");
		foreach (string container in new string[] { "TransfersInContainer", "TransfersOutContainer", "LoanInContainer", "LoanOutContainer" })
		{
			SetText(screen, container + "/ScrollView/TransferPanel/NoPlayerInfo/Text", "no-transfers");
		}
	}

	public static void TranslateTacticsScreen(GameObject screen)
	{
		SetText(screen, "AutoPickButton/Text", "auto-pick");
		SetText(screen, "TeamInstructions/Content/TeamInstrPanel/TacklingStyle/Text", "tackling-style");
		SetText(screen, "TeamInstructions/Content/TeamInstrPanel/PassingStyle/Text", "passing-style");
		SetText(screen, "TeamInstructions/Content/TeamInstrPanel/Tempo/Text", "tempo");
		SetText(screen, "TeamInstructions/Content/TeamInstrPanel/Mentality/Text", "mentality");
		SetText(screen, "TeamInstructions/Content/TeamInstrPanel/Attacking Style/Text", "attacking-style");
		SetText(screen, "TeamInstructions/Content/TeamInstrPanel/Pressing/Text", "pressing");
		SetText(screen, "PlayerInstructions/Content/Captain/Text", "captain");
		SetText(screen, "PlayerInstructions/Content/PenaltyTaker/Text", "penalty-taker");
		SetText(screen, "PlayerInstructions/Content/FreeKicks/Text", "free-kicks");
		SetText(screen, "PlayerInstructions/Content/CornerTaker/Text", "corner-taker");
		SetText(screen, "PlayerInstructions/Content/playmaker/Text", "playmaker");
	}

	static void SetText(GameObject screen, string path, string key)
	{
		screen.transform.Find(path).GetComponent<Text>().text = GetText(key);
	}
}
