// The host's part of the game's two Unity scenes, which are not in this repository: builds scene 0
// (the main menu) and scene 1 (the level) with the objects, fields and prefabs that the scripts
// use, and keeps the scene's UI buttons, each with the script method that its onClick calls.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps each scene's state in static fields: every scene load rebuilds canvas and buttons, and
/// Player reads them to print the screen and carry out clicks.
/// </summary>
public static class Scenes {

	/// <summary>
	/// A UI button: while obj is active, pressing it calls method on target with args.
	/// </summary>
	public class UIButton {
		public GameObject obj;
		public MonoBehaviour target;
		public string method;
		public object[] args;
	}

	/// <summary>
	/// Filled in creation order, and Player's click takes the first entry that is active and has a
	/// matching label, so a label used in several dialogs, such as Restart in pauseDailog and
	/// gameOverDailog, resolves by which dialog is active.
	/// </summary>
	public static List<UIButton> buttons = new List<UIButton>();

	/// <summary>
	/// The scene's canvas: its children are the dialogs that the screen shows.
	/// </summary>
	public static GameObject canvas;

	/// <summary>
	/// Engine.LoadScene clears its object list, runs the builder and only then sends Awake, so
	/// every field these builders set is in place when the scripts' Awake runs.
	/// </summary>
	public static void Register () {
		Engine.RegisterScene(0, () => { begin(); mainMenu(); });
		Engine.RegisterScene(1, () => { begin(); level(); });
	}

	/// <summary>
	/// Clearing buttons keeps clicks off the last scene: its objects leave Engine.Objects but stay
	/// active, so old entries would still match in Player's click.
	/// </summary>
	static void begin () {
		buttons.Clear();
		new GameObject("Main Camera").tag = "MainCamera";
		canvas = new GameObject("Canvas");
	}

	static void mainMenu () {
		mainmenu menu = new GameObject("mainmenu").AddComponent<mainmenu>();
		menu.btnPressSound = clip("btnPress");
		menu.MainMenuDailog = make("MainMenuDailog", canvas);
		menu.mainmenuObjects = make("mainmenuObjects", canvas);
		// Dialogs made inactive are left out of Player's screen, and their buttons can't be
		// clicked until they are activated.
		menu.GameModeDialog = make("GameModeDialog", canvas, false);
		menu.levelDailog = make("levelDailog", canvas, false);
		menu.HardlevelDialog = make("HardlevelDialog", canvas, false);
		menu.helpDailogs = make("helpDailogs", canvas, false);
		menu.quitDailog = make("quitDailog", canvas, false);
		buttonsFor(menu.MainMenuDailog, menu, "play", "help", "quit");
		buttonsFor(menu.GameModeDialog, menu, "btnEasy", "btnHard", "close");
		buttonsFor(menu.quitDailog, menu, "yes", "no");

		menu.helpScr = new GameObject[9];
		for (int i = 0; i < menu.helpScr.Length; i++) {
			menu.helpScr[i] = make("help" + (i + 1), menu.helpDailogs, i == 0);
		}
		buttonsFor(menu.helpDailogs, menu, "bwdHelp", "fwdHelp", "close");

		menu.plyarray = new int[201];
		menu.plyhardarray = new int[201];
		// The assignments inside the call store the new arrays on menu and hand those same arrays
		// to levelList, which fills them.
		GameObject[] paging = levelList(menu, menu.levelDailog, menu.unlockLevels = new GameObject[201], menu.lockLevels = new GameObject[200], menu.levelScreens = new GameObject[10]);
		// The order matches levelList's return: back button, lvlBwdDct, forward button, lvlFwdDct.
		menu.lvlBwdAct = paging[0];
		menu.lvlBwdDct = paging[1];
		menu.lvlFwdAct = paging[2];
		menu.lvlFwdDct = paging[3];
		paging = levelList(menu, menu.HardlevelDialog, menu.hardunlockLevels = new GameObject[201], menu.hardlockLevels = new GameObject[200], menu.hardlevelScreen = new GameObject[10]);
		menu.hrdlvlBwdAct = paging[0];
		menu.hrdlvlBwdDct = paging[1];
		menu.hrdlvlFwdAct = paging[2];
		menu.hrdlvlFwdDct = paging[3];

		new GameObject("AdsCall").AddComponent<AdsCall>();
		new GameObject("NewBehaviourScript").AddComponent<NewBehaviourScript>();
	}

	/// <summary>
	/// Ten pages of twenty level buttons. Button i opens level i + 1 and shows its stars on
	/// children 1 to 3; lock i covers level i + 2, as mainmenu's loops pair them. The last button
	/// and lock, of a level 201, are on no page. Returns the page buttons back and forward, each
	/// active and deactivated.
	/// </summary>
	static GameObject[] levelList (mainmenu menu, GameObject dialog, GameObject[] unlock, GameObject[] locks, GameObject[] pages) {
		for (int p = 0; p < pages.Length; p++) {
			pages[p] = make("page" + (p + 1), dialog);
		}
		for (int i = 0; i < unlock.Length; i++) {
			// Index 45 lands on pages[2], named page3; index 200 gets no parent, so that button is
			// a root object that Screen never describes, though it stays active and clickable.
			GameObject page = i < 200 ? pages[i / 20] : null;
			// The level number becomes args[0], so index 45 is labelled levelOpen 46.
			unlock[i] = button(page, menu, "levelOpen", i + 1);
			// This unnamed child prints as nothing and shifts the stars to children 1 to 3.
			make("", unlock[i]);
			for (int star = 1; star <= 3; star++) {
				make("*", unlock[i], false);
			}
			// Index 1 makes locks[0], named locked2, on the page of the level 2 button; index 0
			// gets no lock.
			if (i > 0) {
				locks[i - 1] = make("locked" + (i + 1), page, false);
			}
		}
		// The initializer runs left to right, so these four follow the ten pages as children in
		// this order.
		GameObject[] paging = { button(dialog, menu, "lvlScreenBwd"), make("lvlBwdDct", dialog), button(dialog, menu, "lvlScreenFwd"), make("lvlFwdDct", dialog) };
		button(dialog, menu, "close");
		return paging;
	}

	/// <summary>
	/// Tiles, ball, box and bomb are prefabs outside the scene, so only the copies that
	/// GridCreator's Awake instantiates get frames; these tags are the ones Player's grid and
	/// IceBox compare.
	/// </summary>
	static void level () {
		GameObject ripples = prefab("waterRipples");
		GameObject blast = prefab("blast");
		GridCreator grid = new GameObject("GridCreator").AddComponent<GridCreator>();
		grid.emptyTile = prefab("floor", "empty");
		grid.metalTile = prefab("metal", "metal");
		grid.waterTile = prefab("water", "water");
		grid.goalTile = prefab("goal", "goal");
		grid.woodKeyTile = prefab("woodKey", "woodKey");
		grid.iceKeyTile = prefab("iceKey", "iceKey");
		grid.portal = prefab("portal");

		grid.Ball = prefab("Ball");
		// Instantiate copies public fields, and anim and spriterender point inside the Ball
		// hierarchy, so each clone's fields point at the clone's own components.
		BALL ball = grid.Ball.AddComponent<BALL>();
		ball.movespeed = 5;
		ball.anim = grid.Ball.AddComponent<Animator>();
		grid.Ball.AddComponent<Collider2D>();
		GameObject sprite = make("sprite", grid.Ball);
		// make puts the child back into Engine.Objects, so it must be taken out again or it would
		// run in the scene beside the prefab.
		Engine.MakePrefab(sprite);
		ball.spriterender = sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<Animator>();
		ball.drowningsprite = new Sprite { name = "drowning" };
		ball.waterRipples = ripples;
		ball.finishPortalAnim = prefab("finishPortalAnim");
		ball.blast = blast;
		ball.blastSound = clip("blast");
		ball.ballmoveSound = clip("ballmove");
		ball.ballWaterSound = clip("ballWater");
		ball.ballFinishSound = clip("ballFinish");

		grid.WoodenBox = prefab("WoodenBox", "WoodenBox");
		BOX box = grid.WoodenBox.AddComponent<BOX>();
		grid.WoodenBox.AddComponent<Collider2D>();
		box.boxInWaterRenderer = grid.WoodenBox.AddComponent<SpriteRenderer>();
		box.boxInWaterSprite = new Sprite { name = "boxInWater" };
		box.woodKeyObject = grid.woodKeyTile;
		box.stoneObject = grid.emptyTile;
		box.iceKeyObj = grid.iceKeyTile;
		box.waterRipples = ripples;
		box.blast = blast;
		box.finalPortalOpenAnim = prefab("finalPortalOpenAnim");
		box.blastSound = ball.blastSound;
		box.boxmoveSound = clip("boxmove");
		box.boxWaterSound = clip("boxWater");

		grid.iceBox = prefab("iceBox", "iceBox");
		IceBox ice = grid.iceBox.AddComponent<IceBox>();
		ice.stoneObject = grid.emptyTile;
		ice.iceKeyObj = grid.iceKeyTile;

		grid.bombObject = prefab("bomb", "bomb");
		grid.bombObject.AddComponent<bomb>().bombAnim = grid.bombObject.AddComponent<Animator>();
		grid.bombObject.AddComponent<Collider2D>();

		gameGUI gui = new GameObject("gameGUI").AddComponent<gameGUI>();
		gui.btnPressSound = clip("btnPress");
		gui.ballPot = clip("ballPot");
		GameObject texts = make("texts", canvas);
		gui.levelCounter = text("level", texts);
		gui.moves = text("moves", texts);
		gui.Timetext = text("Timetext", texts);
		gui.time = text("time", texts);
		gui.timedevider1 = make("", texts, false);
		gui.timedevider2 = make("", texts, false);

		gui.HUD = make("HUD", canvas);
		button(gui.HUD, gui, "pause");
		// soundOnBtn is the button whose click calls soundOff, and soundOffBtn the one calling
		// soundOn.
		gui.soundOnBtn = button(gui.HUD, gui, "soundOff");
		gui.soundOffBtn = button(gui.HUD, gui, "soundOn");
		foreach (string arrow in new string[] {"right", "left", "up", "down"}) {
			// The arrows get ButtonPressed but no buttons entry, so Player's hold and release
			// reach them by name, while click reaches the ballMove buttons.
			make(arrow, gui.HUD).AddComponent<ButtonPressed>();
		}
		// GridCreator's Awake hands the ball to UserInput and to the arrows through
		// FindObjectsOfType, which skips inactive objects; this works because they exist before
		// Awake and HUD is active.
		UserInput input = new GameObject("UserInput").AddComponent<UserInput>();
		buttonsFor(gui.HUD, input, "ballMoveRight", "ballMoveLeft", "ballMoveUp", "ballMoveDown");

		gui.pauseDailog = make("pauseDailog", canvas, false);
		buttonsFor(gui.pauseDailog, gui, "Resume", "Restart", "MainMenu");
		gui.gameOverDailog = make("gameOverDailog", canvas, false);
		buttonsFor(gui.gameOverDailog, gui, "Restart", "MainMenu");
		// Children 6 to 8 are the stars.
		gui.levelCompleteDailog = make("levelCompleteDailog", canvas, false);
		// This unnamed child puts moves at 1 and time at 2, so the three buttons take 3 to 5.
		make("", gui.levelCompleteDailog);
		gui.levelCompleteMoves = text("moves", gui.levelCompleteDailog);
		gui.levelcompletetime = text("time", gui.levelCompleteDailog);
		buttonsFor(gui.levelCompleteDailog, gui, "next", "Restart", "MainMenu");
		for (int star = 6; star <= 8; star++) {
			make("*", gui.levelCompleteDailog, false);
		}
		gui.comingSoonDailog = make("comingSoonDailog", canvas, false);
		buttonsFor(gui.comingSoonDailog, gui, "next", "MainMenu");
		// Child 1 is the tutorial hint.
		gui.arrowAnim = make("arrowAnim", canvas, false);
		make("arrows", gui.arrowAnim);
		// hint starts inactive, so its Tutorial button is neither shown nor clickable until hint
		// is activated.
		buttonsFor(make("hint", gui.arrowAnim, false), gui, "Tutorial");
	}

	static AudioClip clip (string name) {
		return new AudioClip { name = name };
	}

	static GameObject make (string name, GameObject parent, bool active = true) {
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent == null ? null : parent.transform);
		// Inactive objects stay in Engine.Objects but get no Start, Update or OnGUI.
		obj.SetActive(active);
		return obj;
	}

	static GameObject prefab (string name, string tag = "Untagged") {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		// Removing it from Engine.Objects also removes the children it has now; children added
		// later must be removed separately.
		Engine.MakePrefab(obj);
		return obj;
	}

	static Text text (string name, GameObject parent) {
		GameObject obj = make(name, parent);
		obj.AddComponent<Animator>();
		return obj.AddComponent<Text>();
	}

	static GameObject button (GameObject parent, MonoBehaviour target, string method, params object[] args) {
		// With no args the params array is empty, so the label is the bare method name.
		GameObject obj = make(method, parent);
		buttons.Add(new UIButton { obj = obj, target = target, method = method, args = args });
		return obj;
	}

	static void buttonsFor (GameObject parent, MonoBehaviour target, params string[] methods) {
		foreach (string method in methods) {
			button(parent, target, method);
		}
	}
}
