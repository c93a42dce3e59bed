// Scene0 as the player builds it in place of the Unity scene file: the objects that the scripts
// find by name, the buttons and screens, the prefabs and the fields that the scene would fill.
// Its sprites and clips are blank placeholders that carry only a name.
using UnityEngine;

/// <summary>
/// Builds the whole scene in code: Player.Boot registers Build under "Scene0", and Engine.Frame
/// calls it after clearing Engine.objects whenever that level is loaded.
/// </summary>
public static class Scene0 {

	/// <summary>
	/// Every GameObject adds itself to Engine.objects as it is made. So the order here is the order
	/// in which Frame starts and updates objects, and the order in which GameObject.Find returns
	/// the first match for a name.
	/// </summary>
	public static void Build () {
		// With orthographicSize 5, See treats a sprite as on screen while |dy| <= 5 and |dx| <= 5
		// * width / height. At 854 by 480 that is about 8.9, so the row ends at x = ±9.5 lie
		// outside it.
		Make("Main Camera", 0, 0, -10, null).AddComponent<Camera>().orthographicSize = 5;
		GameObject background = Make("Background", 0, 0, 10, null);
		Art(background, "background");
		// Row i sits at y = 3.5 - 1.75 i, giving 1.75, 0, -1.75 and -3.5. Left is added before
		// Right, so GetChild(1) of a row is its right end at x = 9.5.
		for(int i = 1; i <= 4; i++) {
			GameObject row = Make("Row" + i, 0, 3.5f - 1.75f * i, 0, null);
			Make("Left", -9.5f, row.transform.position.y, 0, row.transform);
			Make("Right", 9.5f, row.transform.position.y, 0, row.transform);
		}
		GameObject freezePanel = Make("FreezePanel", 0, 0, -2, null);
		Art(freezePanel, "freeze");
		FreezeOut freezeOut = freezePanel.AddComponent<FreezeOut>();
		freezeOut.speed = 3;
		freezeOut.freezeSound = Clip("freeze");

		// Prefab keeps these inactive, so Frame never starts or updates them and Touch and Find
		// skip them; only the copies made by Instantiate come alive.
		GameObject blood1 = Prefab("Blood1", "Untagged");
		GameObject blood2 = Prefab("Blood2", "Untagged");
		foreach(GameObject blood in new GameObject[] { blood1, blood2 })
			blood.AddComponent<DisappearBlood>().speed = 2;
		// One sprite object is given to every unit's Move, so all copies refer to the same one.
		Sprite hitPatel = new Sprite { name = "hitPatel" };
		GameObject[] units = new GameObject[7];
		for(int i = 0; i < 7; i++) {
			// i = 0..2 gives SaadaChor1..3, i = 3..5 gives PatelChor1..3 and i = 6 gives Police1,
			// each tagged with its kind.
			string tag = i < 3 ? "SaadaChor" : i < 6 ? "PatelChor" : "Police";
			units[i] = Prefab(tag + (i % 3 + 1), tag);
			// Touch counts two colliders as overlapping when their centres are less than (sizeA +
			// sizeB) / 2 apart on both x and y. With size 1 on both, that means less than 1 on
			// each axis.
			units[i].AddComponent<Collider>().size = new Vector3(1, 1, 1);
			Move move = units[i].AddComponent<Move>();
			move.bloodPrefab1 = blood1;
			move.bloodPrefab2 = blood2;
			move.hitPatel = hitPatel;
			move.speedFactor = 1;
			Animate animate = units[i].AddComponent<Animate>();
			animate.max = 10;
			animate.speed = 40;
		}
		GameObject money = Prefab("MoneyBag", "Money");
		money.AddComponent<Collider>().size = new Vector3(1, 1, 1);
		money.AddComponent<Collisions>();
		// BarBack is child 0 and Bar is child 1; the tests read the bar's growth through
		// GetChild(1). Copy carries localPosition, so both follow a cloned bag, 0.6 above its
		// centre.
		Art(Make("BarBack", 0, 0.6f, 0, money.transform), "barBack");
		GameObject bar = Make("Bar", 0, 0.6f, -0.1f, money.transform);
		Art(bar, "bar");
		bar.transform.localScale = new Vector3(0.1f, 0.2f, 1);
		bar.AddComponent<Grow>().targetScale = 3;
		GameObject ice = Prefab("IceCube", "Ice");
		ice.AddComponent<SlowDown>();

		GameObject chorManager = Make("ChorManager", 0, 0, 0, null);
		InstantiateChors chors = chorManager.AddComponent<InstantiateChors>();
		chors.saadaChorPrefab = units[0];
		chors.saadaChorPrefab1 = units[1];
		chors.saadaChorPrefab2 = units[2];
		chors.patelChorPrefab = units[3];
		chors.patelChorPrefab1 = units[4];
		chors.patelChorPrefab2 = units[5];
		chors.policePrefab = units[6];
		chors.timeSignal = 1.5f;
		chors.rowSpeed = 4;
		chors.difficultyTime = 10;
		chors.speedFactor = 1;
		GameObject powerUpsManager = Make("PowerUpsManager", 0, 0, 0, null);
		PowerSpawn powers = powerUpsManager.AddComponent<PowerSpawn>();
		powers.icePrefab = ice;
		powers.moneyPrefab = money;
		powers.timeSignal = 0.5f;
		powers.moneySpeed = 0.6f;
		powers.xleft = -6;
		powers.xright = 6;
		powers.xdist = -1;

		GameObject leaderboards = Make("Leaderboards", 0, 0, 0, null);
		leaderboards.AddComponent<LeaderboardService>();
		GameObject timer = Text("Timer", 0, 4.5f, null);
		timer.AddComponent<Timer>();
		// Pause and Resume share one spot. Resume starts inactive, so Find sees only one of them
		// at a time, and each holds the other in gpg.
		GameObject pause = Make("Pause", 8, 4.5f, -1, null);
		GameObject resume = Make("Resume", 8, 4.5f, -1, null);
		resume.active = false;
		pause.AddComponent<Pause>().gpg = resume;
		resume.AddComponent<Resume>().gpg = pause;

		GameObject menu = Make("Menu", 0, 0, -3, null);
		MenuDisplay menuDisplay = menu.AddComponent<MenuDisplay>();
		menuDisplay.speed = 3;
		menuDisplay.showPos = new Vector3(0, 0, -3);
		menuDisplay.hidePos = new Vector3(0, 12, -3);
		StartButton start = Make("Start", 0, -1, -3, menu.transform).AddComponent<StartButton>();
		start.chorManager = chorManager;
		start.powerUpsManager = powerUpsManager;
		start.menuScreen = menu;

		// GameOver starts at its hidePos, y = -12. Its buttons and texts are children, so the
		// world y values given here become offsets from it; Retry at -14, for example, sits 2
		// below.
		GameObject gameOver = Make("GameOver", 0, -12, -3, null);
		GameOverDisplay gameOverDisplay = gameOver.AddComponent<GameOverDisplay>();
		gameOverDisplay.speed = 3;
		gameOverDisplay.showPos = new Vector3(0, 0, -3);
		gameOverDisplay.hidePos = new Vector3(0, -12, -3);
		Make("Retry", -3, -14, -3, gameOver.transform).AddComponent<ClickDetect>();
		HomeClick home = Make("Home", 0, -14, -3, gameOver.transform).AddComponent<HomeClick>();
		home.gameOver = gameOver;
		home.mainMenu = menu;
		Make("Leaderboard", 3, -14, -3, gameOver.transform).AddComponent<LeaderClick>().gpg = leaderboards;

		Manager manager = Make("GameManager", 0, 0, 0, null).AddComponent<Manager>();
		manager.bagsData = Text("Bags", -7, 4.5f, null);
		manager.thievesData = Text("Thieves", 7, 4.5f, null);
		manager.gameOverBagsData = Text("GameOverBags", -3, -11, gameOver.transform);
		manager.gameOverThievesData = Text("GameOverThieves", 3, -11, gameOver.transform);
		manager.gameOverCashData = Text("GameOverCash", 0, -10, gameOver.transform);
		manager.gameOverBank = Text("Bank", 0, -9, gameOver.transform);
		foreach(GameObject cash in new GameObject[] { manager.gameOverCashData, manager.gameOverBank }) {
			CashDisplay cashDisplay = cash.AddComponent<CashDisplay>();
			cashDisplay.speed = 100;
			cashDisplay.moneySound = Clip("money");
		}
		manager.gameOverScreen = gameOver;
		manager.backGround = background;
		// Four backdrops named background1 to background4; the tests expect background1 after a
		// boot and background2 after a retry.
		manager.bgs = new Sprite[4];
		for(int i = 0; i < 4; i++)
			manager.bgs[i] = new Sprite { name = "background" + (i + 1) };
		manager.bagWin = Clip("bagWin");
		manager.thiefKills = new AudioClip[] { Clip("thiefKill1"), Clip("thiefKill2") };
		manager.bagsLoseSound = Clip("bagsLose");
		manager.loseSound = Clip("lose");
		manager.chorManager = chorManager;
		manager.powerUpsManager = powerUpsManager;
		manager.menuScreen = menu;
		manager.timer = timer;
		manager.gpgl = leaderboards;
	}

	/// <summary>
	/// x, y and z are world coordinates: the parent setter keeps the world position, which is then
	/// set directly.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, Transform parent) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The object is inactive and gets a sprite with its own name; Instantiate makes each copy
	/// active and names it name + "(Clone)".
	/// </summary>
	static GameObject Prefab (string name, string tag) {
		GameObject g = Make(name, 0, 0, 0, null);
		g.tag = tag;
		g.active = false;
		Art(g, name);
		return g;
	}

	/// <summary>
	/// Texts sit at z = -3 and start as "0".
	/// </summary>
	static GameObject Text (string name, float x, float y, Transform parent) {
		GameObject g = Make(name, x, y, -3, parent);
		g.AddComponent<TextMesh>().text = "0";
		return g;
	}

	/// <summary>
	/// Each call makes a new sprite. SpriteRenderer.visible starts false, so See sends
	/// OnBecameInvisible only after the object has once been inside the view.
	/// </summary>
	static void Art (GameObject g, string sprite) {
		g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
	}

	/// <summary>
	/// PlayClipAtPoint prints "plays " followed by this name, which is what the tests look for in
	/// the output.
	/// </summary>
	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}
}
