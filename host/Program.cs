// The host example: does Unity's part for the game (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the scenes, loads the menu scene and runs frames; a person's taps arrive as lines:
//   click PATH                     invokes the Button on the active object at that scene path (flips a Toggle)
//   call Component.Method [args]   calls a public method on the first such component (or a static one);
//                                  args are values, scene paths or game data paths (see Argument)
//   type PATH TEXT                 types TEXT (as is, to the end of the line) into the input field at PATH;
//                                  on a Slider, drags it to the value TEXT
//   drag FROM TO                   presses the pointer over FROM, holds it, moves it over TO and lets go
//   frames N                       runs N frames
//   dump [PATH]                    prints the active objects under PATH (all roots if none) with texts
//   quit                           stops (as does the end of input)
// A PATH step Name#N names the Nth (from 0) of several active siblings called Name, as dump lists them.
public static class Program
{
	static readonly Assembly game = Assembly.Load("Game");

	public static int Main(string[] args)
	{
		Boot();
		string line;
		while ((line = Console.In.ReadLine()) != null && line.Trim() != "quit")
			Command(line);
		EngineLoop.Quit();
		return 0;
	}

	// What Unity does at launch: the scenes are registered, the server stand-in runs, the main scene loads.
	public static void Boot()
	{
		EngineLoop.Reset();
		SceneManager.RegisterScene("SP_Generated_Scene", BuildMenuScene);
		MatchScene.Register();
		BuildPrefabs();
		GameServer.Start();
		SceneManager.LoadScene("SP_Generated_Scene");
		Settle();
	}

	// One typed command, as a person's tap; click, call, type and drag run frames until the game
	// settles (a live match plays on to full time).
	public static void Command(string line)
	{
		string[] words = line.TrimStart().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		words[0] = words[0].TrimEnd();
		try
		{
			if (words[0] == "click")
				Click(rest);
			else if (words[0] == "type")
				TypeText(words.Length > 1 ? words[1] : string.Empty);
			else if (words[0] == "drag")
				Drag(rest);
			else if (words[0] == "call")
				Call(rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			else if (words[0] == "frames")
				EngineLoop.RunFrames(int.Parse(rest));
			else if (words[0] == "dump")
				Dump(rest);
			else if (words[0].Length > 0)
				Console.WriteLine("unknown command: " + words[0]);
		}
		catch (Exception e)
		{
			Console.WriteLine((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString());
		}
		if (words[0] == "click" || words[0] == "call" || words[0] == "type" || words[0] == "drag")
			Settle();
	}

	// The menu scene: screens, bars and modals are looked up (or instantiated) by the game under
	// the canvases, which the stand-in answers with placeholders.
	static void BuildMenuScene()
	{
		foreach (string canvas in new[] { "SplashLoadingScreen", "GameCanvas", "OverlayCanvas" })
			new GameObject(canvas) { isPlaceholder = true };
		// The overviews' facility boxes each hold five star images (OverviewScreen.PopulateIndividualFacility).
		foreach (string screen in new[] { "overviewScreen", "unmanagedOverviewScreen" })
			foreach (string box in new[] { "Training", "Scout", "Stadium", "Youth" })
			{
				Transform rating = GameObject.Find("GameCanvas").transform.Find(screen + "/OverviewContainer3/Facilities/FacilitiesContainer/" + box + "Container/Rating");
				for (int i = 1; i <= 5; i++)
					rating.Find("Star" + i).gameObject.AddComponent<Image>();
			}
		// The club transfer screens open on their first tab; each tab's list holds its hidden row
		// template and hidden no-data note, in that order (ClubTransfersScreen.resetScreen).
		foreach (string screen in new[] { "clubTransfersScreen", "worldClubTransfersScreen" })
			foreach (string tab in new[] { "TransfersInContainer", "TransfersOutContainer", "LoanInContainer", "LoanOutContainer" })
			{
				Transform list = GameObject.Find("GameCanvas").transform.Find(screen + "/" + tab + "/ScrollView/TransferPanel");
				list.Find("PlayerRow").gameObject.SetActive(false);
				list.Find("NoPlayerInfo").gameObject.SetActive(false);
				list.parent.parent.gameObject.SetActive(tab == "TransfersInContainer");
			}
		// The tutorial panel and the loading spinner start hidden; the game shows them.
		GameObject.Find("OverlayCanvas").transform.Find("Tutorial").gameObject.SetActive(false);
		GameObject.Find("OverlayCanvas").transform.Find("LoadSpinner").gameObject.SetActive(false);
		// The squad modal finds its rows by name (ModalController.ShowSquadModal): its list is a real
		// object holding the row template, so a missing row is null as in Unity.
		Transform squadList = Resources.Load<GameObject>("Modals/SquadModal").transform.Find("BottomPanel/SquadContainer/ScrollView/SquadPanel");
		squadList.Find("PlayerRow");
		squadList.gameObject.isPlaceholder = false;
		// The best-team modals fill the eleven shirts of their pitch by child index (ModalController.AwardsAndOffers.cs).
		foreach (string modal in new[] { "Modals/TeamOfTheSeasonModal", "Modals/TeamoftheMonthModal" })
			for (int i = 0; i < 11; i++)
				Resources.Load<GameObject>(modal).transform.Find("BottomPanel/Pitch/Shirt" + i);
		// The tactics screen's 11 pitch slots, 7 bench slots and 7 squad-list slots (TacticsScreen.DrawFormation, DrawSubs, PopulateSquadList);
		// their shirts carry the 2D collider that the drag's raycast hits (TacticsScreen.Update).
		Transform tactics = GameObject.Find("GameCanvas").transform.Find("tacticsScreen");
		for (int i = 0; i < 11; i++)
			tactics.Find("TacticPitch/Formation/Slot" + i + "/PlayerShirt").gameObject.AddComponent<Collider2D>();
		for (int i = 0; i < 7; i++)
		{
			tactics.Find("SquadContainer/SubBench/Slot" + i + "/PlayerShirt").gameObject.AddComponent<Collider2D>();
			tactics.Find("SquadContainer/SquadPanel/Slot" + i + "/PlayerShirt").gameObject.AddComponent<Collider2D>();
		}
		// The scene's camera, which maps the pointer to the world (TacticsScreen.Update).
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("AudioController").AddComponent<AudioController>();
		GameObject ui = new GameObject("UI");
		ui.AddComponent<UI>();
		ui.AddComponent<Tutorial>();
		new GameObject("GameContainer").AddComponent<Game>();
	}

	// Prefabs whose own scripts wire their buttons (the stand-in's prefabs are blank): the name modals
	// (UsernameChange reads the "UsernameInput" text) and the help modal with its two views.
	static void BuildPrefabs()
	{
		foreach (string name in new[] { "Modals/UsernameModal", "Modals/ChangeNameModal" })
		{
			GameObject modal = Resources.Load<GameObject>(name);
			modal.transform.Find("BottomPanel/ScrollView/InfoPanel/InputField/UsernameInput").gameObject.AddComponent<Text>();
			modal.AddComponent<UsernameChange>();
		}
		Transform help = Resources.Load<GameObject>("Modals/SubmitBugModal").transform;
		help.gameObject.AddComponent<Help>();
		help.Find("BottomPanel/ScrollView").gameObject.AddComponent<HelpSubmitBugView>();
		help.Find("BottomPanel/SupportTicketView").gameObject.AddComponent<HelpSupportTicketView>();
		// The month's title is the top panel's Text, which its paging buttons set.
		Resources.Load<GameObject>("Modals/TeamoftheMonthModal").transform.Find("TopPanel/Text").gameObject.AddComponent<Text>();
		// The level-up modal carries the screen component that plays its particles.
		Resources.Load<GameObject>("Modals/LevelupModal").AddComponent<LevelUpScreen>();
	}

	static Type GameType(string name)
	{
		return game.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? typeof(GameObject).Assembly.GetType("UnityEngine.UI." + name);
	}

	// Runs frames while something loads (the splash or the spinner shows): at least 30, at most 1500;
	// a live match plays on to full time (at most 30000).
	static void Settle()
	{
		for (int i = 0; i < 30000; i++)
		{
			EngineLoop.RunFrame();
			bool loading = Lookup("SplashLoadingScreen") != null || Lookup("OverlayCanvas/LoadSpinner") != null;
			if (i >= 30 && (!loading || i >= 1500) && !MatchOn())
				return;
		}
	}

	// From kick-off (Matchday's flowpos 2: the Match scene loads, then plays) to the full-time
	// whistle, unless the tutorial holds the match; and from the full-time continue button until
	// the main screens are back.
	static bool MatchOn()
	{
		Game game = Game.instance;
		if (game == null || game.ReturningFromMatchday)
			return game != null;
		if (game.g_matchday_flowpos != 2)
			return false;
		GameObject pitch = Lookup("PitchHolder");
		SeController controller = pitch == null ? null : pitch.GetComponent<SeController>();
		if (controller == null || controller.soccerEngine == null)
			return true;
		return controller.soccerEngine.match.finished != 1 && !controller.tutorialShown;
	}

	// The active object at a scene path; unlike Transform.Find it never makes placeholders. Of several
	// active siblings of one name a step names the last, and `Name#N` the Nth counted from 0 in the
	// order that dump lists them (copies of one list item: `PosBtn(Clone)#1`).
	public static GameObject Lookup(string path)
	{
		string[] names = path.Split('/');
		string rootName = StepName(names[0], out int rootIndex);
		int roots = 0;
		foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
		{
			if (!root.activeSelf || root.name != rootName || (rootIndex >= 0 && roots++ != rootIndex))
				continue;
			Transform found = root.transform;
			for (int i = 1; i < names.Length && found != null; i++)
			{
				Transform parent = found;
				string name = StepName(names[i], out int index);
				int seen = 0;
				found = null;
				foreach (Transform child in parent)
					if (child.gameObject.activeSelf && child.name == name && (index < 0 || seen++ == index))
						found = child;
			}
			if (found != null)
				return found.gameObject;
		}
		return null;
	}

	// A path step's name and its `#N` (-1 when it has none).
	static string StepName(string step, out int index)
	{
		int hash = step.LastIndexOf('#');
		if (hash > 0 && int.TryParse(step.Substring(hash + 1), NumberStyles.None, CultureInfo.InvariantCulture, out index))
			return step.Substring(0, hash);
		index = -1;
		return step;
	}

	static void Click(string path)
	{
		GameObject target = Lookup(path);
		Button button = target == null ? null : Array.Find(target.GetComponentsInChildren<Button>(), b => b.gameObject == target);
		Toggle toggle = target == null ? null : Array.Find(target.GetComponentsInChildren<Toggle>(), t => t.gameObject == target);
		Selectable tapped = button != null ? (Selectable)button : toggle;
		if (tapped == null)
			Console.WriteLine("no button at " + path);
		else if (!tapped.interactable)
			Console.WriteLine("not interactable: " + path);
		else if (button != null)
			button.onClick.Invoke();
		else
			toggle.isOn = !toggle.isOn;
	}

	// Where the scene path at the start of text ends: paths may hold spaces, so at the first space
	// before which an active object is named (else at the end).
	static int PathEnd(string text)
	{
		int end = text.IndexOf(' ');
		while (end >= 0 && Lookup(text.Substring(0, end)) == null)
			end = text.IndexOf(' ', end + 1);
		return end < 0 ? text.Length : end;
	}

	// A person typing into an input field: the field's text (its Text child that the game reads)
	// becomes what was typed. On a slider, a person's drag of it to the typed value (its
	// onValueChanged runs).
	static void TypeText(string rest)
	{
		int end = PathEnd(rest);
		GameObject field = Lookup(rest.Substring(0, end));
		Slider slider = field == null ? null : Array.Find(field.GetComponentsInChildren<Slider>(), s => s.gameObject == field);
		Text shown = field == null ? null : Array.Find(field.GetComponentsInChildren<Text>(), t => t.transform.parent == field.transform);
		if (slider != null)
			slider.value = float.Parse(rest.Substring(end).Trim(), CultureInfo.InvariantCulture);
		else if (shown == null)
			Console.WriteLine("no input field at " + rest.Substring(0, end));
		else
			shown.text = end < rest.Length ? rest.Substring(end + 1) : string.Empty;
	}

	// A person's drag: the pointer presses over FROM and is held there for ten frames (a third of a
	// second: longer than a tap), moves over TO for a frame and is let go.
	static void Drag(string rest)
	{
		int end = PathEnd(rest);
		GameObject from = Lookup(rest.Substring(0, end));
		GameObject to = end < rest.Length ? Lookup(rest.Substring(end + 1).Trim()) : null;
		if (from == null || to == null)
		{
			Console.WriteLine("nothing active at " + (from == null ? rest.Substring(0, end) : rest.Substring(end).Trim()));
			return;
		}
		Input.Point(from, true);
		EngineLoop.RunFrames(10);
		Input.Point(to, true);
		EngineLoop.RunFrame();
		Input.Point(to, false);
	}

	static void Call(string[] words)
	{
		int dot = words[0].LastIndexOf('.');
		Type type = dot < 0 ? null : GameType(words[0].Substring(0, dot));
		if (type == null)
		{
			Console.WriteLine("no type for " + words[0]);
			return;
		}
		string name = words[0].Substring(dot + 1);
		foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
		{
			ParameterInfo[] parameters = method.GetParameters();
			int required = Array.FindAll(parameters, p => !p.IsOptional).Length;
			if (method.Name != name || words.Length - 1 < required || words.Length - 1 > parameters.Length)
				continue;
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
				values[i] = i + 1 < words.Length ? Argument(words[i + 1], parameters[i].ParameterType) : parameters[i].DefaultValue;
			UnityEngine.Object owner = method.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type);
			if (!method.IsStatic && owner == null)
			{
				Console.WriteLine("no " + type.Name + " in the scene");
				return;
			}
			object result = method.Invoke(owner, values);
			if (result is IEnumerator routine)
				((MonoBehaviour)(owner ?? UnityEngine.Object.FindObjectOfType(typeof(MonoBehaviour)))).StartCoroutine(routine);
			else if (result != null)
				Console.WriteLine(result);
			return;
		}
		Console.WriteLine("no public " + words[0] + " taking " + (words.Length - 1) + " arguments");
	}

	// Plain values as typed; a GameObject by its scene path; other game data by a path of fields and
	// [keys] from Game.instance (g_TeamOfTheMonth[3], g_matchday_nextfix), put into the one field of
	// its type when the method takes a holder of it (MatchReportScreenStackOpts).
	static object Argument(string text, Type type)
	{
		if (type.IsEnum)
			return Enum.Parse(type, text);
		if (type == typeof(object))
			return int.TryParse(text, out int number) ? number : bool.TryParse(text, out bool flag) ? flag : (object)text;
		if (type == typeof(GameObject))
			return Lookup(text);
		if (type.IsPrimitive || type == typeof(string) || type == typeof(DateTime))
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		object value = Game.instance;
		foreach (string part in text.Split('.'))
		{
			string[] name = part.Split('[', ']');
			value = value.GetType().GetField(name[0]).GetValue(value);
			if (name.Length > 1 && value is IDictionary table)
				value = table[Convert.ChangeType(name[1], table.GetType().GetGenericArguments()[0], CultureInfo.InvariantCulture)];
			else if (name.Length > 1)
				value = ((IList)value)[int.Parse(name[1])];
		}
		if (value == null || type.IsInstanceOfType(value))
			return value;
		object holder = Activator.CreateInstance(type);
		Array.Find(type.GetFields(), f => f.FieldType.IsInstanceOfType(value)).SetValue(holder, value);
		return holder;
	}

	static void Dump(string path)
	{
		List<GameObject> tops = new List<GameObject>();
		if (path.Length == 0)
			tops.AddRange(SceneManager.GetActiveScene().GetRootGameObjects());
		else if (Lookup(path) != null)
			tops.Add(Lookup(path));
		else
			Console.WriteLine("nothing active at " + path);
		foreach (GameObject top in tops)
		{
			Dictionary<GameObject, string> texts = new Dictionary<GameObject, string>();
			foreach (Text text in top.GetComponentsInChildren<Text>())
				texts[text.gameObject] = text.text;
			HashSet<GameObject> buttons = new HashSet<GameObject>();
			foreach (Button button in top.GetComponentsInChildren<Button>())
				buttons.Add(button.gameObject);
			Print(top.transform, 0, texts, buttons);
		}
	}

	static void Print(Transform item, int depth, Dictionary<GameObject, string> texts, HashSet<GameObject> buttons)
	{
		if (!item.gameObject.activeSelf)
			return;
		string line = new string(' ', depth * 2) + item.name + (buttons.Contains(item.gameObject) ? " [button]" : string.Empty);
		if (texts.TryGetValue(item.gameObject, out string text) && text.Length > 0)
			line += ": " + text;
		Console.WriteLine(line);
		foreach (Transform child in item)
			Print(child, depth + 1, texts, buttons);
	}
}
