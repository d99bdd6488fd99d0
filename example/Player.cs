// The player: the part that the Unity engine's host would do. It builds the two scenes (Scenes),
// runs frames of 1/60 s, takes typed commands a line at a time and prints the screen as text.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player {

	static string[] tags = { "empty", "metal", "water", "goal", "WoodenBox", "iceBox", "woodKey", "iceKey" };

	static void Main () {
		Start();
		Console.WriteLine(Screen());
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null) {
			Console.WriteLine(Run(line));
		}
		Application.Quit();
	}

	/// <summary>
	/// Registers the scenes and opens the main menu.
	/// </summary>
	public static void Start () {
		Scenes.Register();
		Engine.LoadScene(0);
		frames(0.5f);
	}

	/// <summary>
	/// Carries out one command, lets half a second of frames run (or the seconds of wait) and
	/// returns the screen, after the command's error if it has one.
	/// </summary>
	public static string Run (string command) {
		string[] words = command.Trim().Split(new char[] {' '}, 2);
		string arg = words.Length > 1 ? words[1] : "";
		string error = null;
		float seconds = 0.5f;
		KeyCode key;
		switch (words[0]) {
			case "key":
				if (Enum.TryParse(arg, out key)) {
					Engine.PressKey(key);
				} else {
					error = "no key " + arg;
				}
				break;
			case "click":
				error = click(arg);
				break;
			case "hold":
			case "release":
				error = pointer(arg, words[0] == "hold");
				break;
			case "gui":
				Engine.PressGUI(arg);
				error = Engine.GUIDrawn.Contains(arg) ? null : "no GUI button " + arg;
				break;
			case "wait":
				float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
				break;
			default:
				error = "commands: key NAME, click METHOD [N], hold NAME, release NAME, gui LABEL, wait SECONDS";
				break;
		}
		frames(seconds);
		return (error == null ? "" : error + "\n") + Screen();
	}

	static void frames (float seconds) {
		for (int i = 0; i < Math.Round(seconds * 60) && !Engine.Quitting; i++) {
			Engine.RunFrame();
		}
	}

	static string click (string arg) {
		foreach (Scenes.UIButton button in Scenes.buttons) {
			if (button.obj.activeInHierarchy && label(button) == arg) {
				button.target.GetType().GetMethod(button.method).Invoke(button.target, button.args);
				return null;
			}
		}
		return "no button " + arg;
	}

	static string pointer (string name, bool down) {
		foreach (ButtonPressed button in UnityEngine.Object.FindObjectsOfType<ButtonPressed>()) {
			if (button.gameObject.name == name) {
				if (down) {
					button.OnPointerDown(new PointerEventData());
				} else {
					button.OnPointerUp(new PointerEventData());
				}
				return null;
			}
		}
		return "no button " + name;
	}

	static string label (Scenes.UIButton button) {
		return button.method + (button.args.Length > 0 ? " " + button.args[0] : "");
	}

	/// <summary>
	/// The scene's number; in scene 1 the grid as in levels.txt with the ball as O and bombs as *;
	/// then a line for each active dialog with its buttons in [], texts as name=text and shown
	/// parts by name; last the GUI buttons drawn.
	/// </summary>
	public static string Screen () {
		StringBuilder screen = new StringBuilder("scene " + Application.loadedLevel + "\n");
		if (Application.loadedLevel == 1) {
			screen.Append(grid());
		}
		for (int i = 0; i < Scenes.canvas.transform.childCount; i++) {
			string dialog = describe(Scenes.canvas.transform.GetChild(i)).Trim();
			if (dialog != "") {
				screen.Append(dialog + "\n");
			}
		}
		if (Engine.GUIDrawn.Count > 0) {
			screen.Append("GUI: [" + string.Join("] [", Engine.GUIDrawn) + "]\n");
		}
		return screen.ToString();
	}

	static string describe (Transform part) {
		GameObject obj = part.gameObject;
		if (!obj.activeSelf) {
			return "";
		}
		string inside = "";
		for (int i = 0; i < part.childCount; i++) {
			inside += describe(part.GetChild(i));
		}
		Scenes.UIButton button = Scenes.buttons.Find(b => b.obj == obj);
		if (button != null) {
			return "[" + (label(button) + " " + inside).Trim() + "] ";
		}
		if (obj.GetComponent<Text>() != null) {
			return obj.name + "=" + obj.GetComponent<Text>().text + " ";
		}
		if (part.childCount > 0) {
			return obj.name + ": " + inside;
		}
		return obj.name == "" ? "" : obj.name + " ";
	}

	static string grid () {
		char[][] rows = new char[GridCreator.objarray.Length][];
		for (int row = 0; row < rows.Length; row++) {
			rows[row] = new char[GridCreator.objarray[row].Length];
			for (int col = 0; col < rows[row].Length; col++) {
				GameObject obj = GridCreator.objarray[row][col];
				int symbol = obj != null && obj.activeSelf ? Array.IndexOf(tags, obj.tag) : 0;
				rows[row][col] = ".#~GBIKJ"[Math.Max(symbol, 0)];
			}
		}
		foreach (BALL ball in UnityEngine.Object.FindObjectsOfType<BALL>()) {
			rows[(int)ball.indexat.x][(int)ball.indexat.y] = 'O';
		}
		foreach (bomb b in UnityEngine.Object.FindObjectsOfType<bomb>()) {
			rows[(int)Math.Round(-b.transform.position.y)][(int)Math.Round(b.transform.position.x)] = '*';
		}
		StringBuilder lines = new StringBuilder();
		foreach (char[] row in rows) {
			lines.Append(new string(row) + "\n");
		}
		return lines.ToString();
	}
}
