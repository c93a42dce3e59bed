// Plays Scene0 as the player builds it, through the engine stand-in.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine state and the PlayerPrefs file are static and shared, so the tests run one at a time and
/// each one starts from a fresh Boot.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this seeds Random and rebuilds Scene0 before
	/// every test; Boot clears Engine.objects and runs two frames.
	/// </summary>
	public GameTests () {
		UnityEngine.Random.InitState(7);
		Player.Boot();
	}

	/// <summary>
	/// Looked up on each use: a level load clears Engine.objects and builds a new ChorManager, so a
	/// stored reference would point at a dropped object.
	/// </summary>
	static InstantiateChors Chors {
		get { return GameObject.Find("ChorManager").GetComponent<InstantiateChors>(); }
	}

	static GameObject PowerUps {
		get { return GameObject.Find("PowerUpsManager"); }
	}

	/// <summary>
	/// Find returns null for an inactive or missing object, so in that case this throws instead of
	/// returning a text.
	/// </summary>
	static string Text (string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	/// <summary>
	/// Prefabs are inactive, so only live copies are counted.
	/// </summary>
	static GameObject[] Units () {
		return Engine.objects.FindAll(g => g.activeInHierarchy && g.GetComponent<Move>() != null).ToArray();
	}

	/// <summary>
	/// A unit standing at x on the row, facing its right end; it walks once given a rowSpeed.
	/// </summary>
	static GameObject Spawn (GameObject prefab, int row, float x) {
		// GetChild(1) is the Right marker that Build adds second, at x = 9.5.
		Transform r = GameObject.Find("Row" + row).transform;
		GameObject unit = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, r.position.y, 0), Quaternion.identity);
		unit.GetComponent<Move>().target = r.GetChild(1);
		return unit;
	}

	/// <summary>
	/// SendMessage throws MissingMethodException if no component of the manager takes the message.
	/// Run(0.6) is 36 frames, and because the prefab is inactive, index 0 is a spawned bag.
	/// </summary>
	static GameObject Bag () {
		PowerUps.SendMessage("StartToPlay");
		PowerUps.SendMessage("MoneySpawn");
		Engine.Run(0.6f);
		return GameObject.FindGameObjectsWithTag("Money")[0];
	}

	static void ThiefWalksInto (GameObject bag) {
		// Inverts y = 3.5 - 1.75 row: a bag at y = -1.75 gives (3.5 + 1.75) / 1.75 = 3, which is
		// Row3; Round absorbs float error. The thief starts at x = -3 and walks right with
		// rowSpeed 4.
		int row = (int)Math.Round((3.5f - bag.transform.position.y) / 1.75f);
		Spawn(Chors.saadaChorPrefab, row, -3).GetComponent<Move>().rowSpeed = 4;
	}

	/// <summary>
	/// Catches a thief, then taps a police: a cash of 258.
	/// </summary>
	static void LoseARound () {
		GameObject saada = Spawn(Chors.saadaChorPrefab, 1, 0);
		GameObject police = Spawn(Chors.policePrefab, 2, 0);
		// Copies start with started set to false, so this frame runs their Start before the taps.
		Engine.Frame();
		// Tap calls OnMouseDown and OnMouseUp without throwing when no component takes them, then
		// flushes destroyed objects at once.
		Engine.Tap(saada);
		Engine.Tap(police);
	}

	static string Output (Action act) {
		// Swaps Console.Out so that the "plays ..." lines and the leaderboard printout can be
		// matched.
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		act();
		Console.SetOut(console);
		return output.ToString();
	}

	static bool Cleared () {
		// Only active objects are found, so the inactive prefabs that carry these tags do not
		// count.
		foreach(string tag in new string[] { "SaadaChor", "PatelChor", "Police", "Money", "Ice" })
			if(GameObject.FindGameObjectsWithTag(tag).Length > 0)
				return false;
		return true;
	}

	[Fact]
	public void BootLoadsScene0WithTheMenuAndTheStoredBank () {
		// Written before Boot so the rebuilt scene shows it; PlayerPrefs reads the file on every
		// GetInt.
		PlayerPrefs.SetInt("BankMoney", 1234);
		Player.Boot();
		Assert.Equal(854, Screen.width);
		Assert.Equal(480, Screen.height);
		Assert.Null(GameObject.Find("Boot"));
		Assert.Equal(0, GameObject.Find("Menu").transform.position.y);
		Assert.Equal("background1", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("1234", Text("Bank"));
	}

	[Fact]
	public void StartSendsTheMenuAwayAndUnitsWalkTheRows () {
		Engine.Tap(GameObject.Find("Start"));
		// 1.6 s is 96 frames. The first unit is expected beyond |x| = 8.5, then to move toward the
		// centre, and to be gone within 10 s more.
		Engine.Run(1.6f);
		Assert.True(GameObject.Find("Menu").transform.position.y > 5);
		GameObject unit = Units()[0];
		float x = unit.transform.position.x;
		Assert.True(Math.Abs(x) > 8.5f);
		Engine.Run(1);
		Assert.True(Math.Abs(unit.transform.position.x) < Math.Abs(x));
		Engine.Run(10);
		Assert.DoesNotContain(unit, Engine.objects);
	}

	[Fact]
	public void DifficultyRaisesTheSpeedBy3UntilItIsOver15 () {
		GameObject.Find("ChorManager").SendMessage("StartPlay");
		// Expects 4 + 3 = 7 after one difficultyTime of 10 s. After 60 s it expects 16: the first
		// value of 4 + 3k above 15, with no step after it.
		Engine.Run(10.1f);
		Assert.Equal(7, Chors.startRowSpeed);
		Engine.Run(50);
		Assert.Equal(16, Chors.startRowSpeed);
	}

	[Fact]
	public void TapsCatchThievesAndLeaveBloodThatFades () {
		GameObject saada = Spawn(Chors.saadaChorPrefab, 1, 0);
		GameObject patel = Spawn(Chors.patelChorPrefab, 2, 0);
		Engine.Frame();
		Assert.Contains("plays thiefKill", Output(() => Engine.Tap(saada)));
		Assert.DoesNotContain(saada, Engine.objects);
		Assert.Equal("1", Text("Thieves"));
		// A Patel thief takes two taps: the first swaps in the shared hitPatel sprite and does not
		// count the thief.
		Engine.Tap(patel);
		Assert.Equal("hitPatel", patel.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("1", Text("Thieves"));
		Engine.Tap(patel);
		Assert.DoesNotContain(patel, Engine.objects);
		Assert.Equal("2", Text("Thieves"));
		GameObject blood = Engine.objects.Find(g => g.activeInHierarchy && g.GetComponent<DisappearBlood>() != null);
		Assert.Equal(GameObject.Find("Row1").transform.position.y, blood.transform.position.y);
		// At 3.9 s the blood is still fully opaque; by 5.9 s it has been destroyed.
		Engine.Run(3.9f);
		Assert.Equal(1, blood.GetComponent<SpriteRenderer>().color.a);
		Engine.Run(2);
		Assert.DoesNotContain(blood, Engine.objects);
	}

	[Fact]
	public void BagsGrowAndAreSavedOrTakenByAThief () {
		GameObject bag = Bag();
		Assert.Equal(0, bag.transform.position.x);
		float scale = bag.transform.GetChild(1).localScale.x;
		Engine.Run(1);
		Assert.True(bag.transform.GetChild(1).localScale.x > scale);
		// Within 5 s of appearing, the bag is saved, counted in Bags and removed. A thief touching
		// the next bag takes it, and Bags goes back to 0.
		Assert.Contains("plays bagWin", Output(() => Engine.Run(4)));
		Assert.Equal("1", Text("Bags"));
		Assert.DoesNotContain(bag, Engine.objects);
		bag = Bag();
		ThiefWalksInto(bag);
		Assert.Contains("plays bagsLose", Output(() => Engine.Run(1)));
		Assert.Equal("0", Text("Bags"));
		Assert.DoesNotContain(bag, Engine.objects);
	}

	[Fact]
	public void ABagTakenWithNoBagsSavedEndsTheGame () {
		GameObject bag = Bag();
		ThiefWalksInto(bag);
		Assert.Contains("plays lose", Output(() => Engine.Run(1)));
		Assert.True(GameObject.Find("GameManager").GetComponent<Manager>().gameOver);
	}

	[Fact]
	public void AMoneyBagIsNotPlacedOnARowThatHoldsOne () {
		PowerUps.SendMessage("StartToPlay");
		// Twelve spawns half a second apart: no two live bags may share a y value, that is, a row.
		for(int i = 0; i < 12; i++) {
			PowerUps.SendMessage("MoneySpawn");
			Engine.Run(0.5f);
			GameObject[] bags = GameObject.FindGameObjectsWithTag("Money");
			Assert.Equal(bags.Length, Array.ConvertAll(bags, b => b.transform.position.y).Distinct().Count());
		}
	}

	[Fact]
	public void IceCubesStayInsideTheFieldOneAtATime () {
		PowerUps.SendMessage("StartToPlay");
		for(int i = 0; i < 10; i++) {
			PowerUps.SendMessage("IceSpawn");
			Engine.Run(0.5f);
			GameObject[] ice = GameObject.FindGameObjectsWithTag("Ice");
			Assert.Single(ice);
			Assert.InRange(ice[0].transform.position.x, -6, 6);
			// Left in place, the cube keeps the next one from spawning.
			if(i % 2 == 0)
				Engine.Tap(ice[0]);
		}
	}

	[Fact]
	public void IceFlashesTheFreezePanelAndSlowsEveryUnitForAWhile () {
		// -9.4 is just inside the Left end of Row1, so the unit walks the whole row.
		GameObject unit = Spawn(Chors.saadaChorPrefab, 1, -9.4f);
		unit.GetComponent<Move>().rowSpeed = 4;
		PowerUps.SendMessage("StartToPlay");
		PowerUps.SendMessage("IceSpawn");
		Engine.Run(0.6f);
		Assert.Contains("plays freeze", Output(() => Engine.Tap(GameObject.FindGameObjectsWithTag("Ice")[0])));
		Assert.Equal(1, GameObject.Find("FreezePanel").GetComponent<SpriteRenderer>().color.a);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ice"));
		Engine.Run(1);
		// After 1 s, both the unit's rowSpeed and the manager's are below 3; 4.5 s later, both are
		// back above 3.5.
		Assert.True(unit.GetComponent<Move>().rowSpeed < 3 && Chors.rowSpeed < 3);
		Engine.Run(4.5f);
		Assert.True(unit.GetComponent<Move>().rowSpeed > 3.5f && Chors.rowSpeed > 3.5f);
	}

	[Fact]
	public void TimerShowsMinutesSecondsAndHundredths () {
		Engine.Tap(GameObject.Find("Start"));
		Engine.Run(65);
		// 65 s of frames after Start should read as 01 minutes and 05 seconds; only the first
		// hundredths digit is checked.
		Assert.StartsWith("01.05.0", Text("Timer"));
	}

	[Fact]
	public void TappingAPoliceEndsTheGameAndCountsTheCashIntoTheBank () {
		PlayerPrefs.SetInt("BankMoney", 100);
		Player.Boot();
		Engine.Tap(GameObject.Find("Start"));
		LoseARound();
		// One frame later, the cash text still shows the starting 100. After 3 s it has counted up
		// to 258, and the bank to 100 + 258 = 358.
		Engine.Frame();
		Assert.Equal("100 $", Text("GameOverCash"));
		Engine.Run(3);
		Assert.Equal("258 $", Text("GameOverCash"));
		Assert.Equal("358 $", Text("Bank"));
		Assert.Equal(358, PlayerPrefs.GetInt("BankMoney"));
		// A police unit tapped after the game is over leaves the bank at 358.
		Engine.Tap(Spawn(Chors.policePrefab, 3, 0));
		Assert.Equal(358, PlayerPrefs.GetInt("BankMoney"));
		Assert.True(GameObject.Find("GameOver").transform.position.y > -0.1f);
		Assert.False(Chors.go);
		LeaderboardService boards = GameObject.Find("Leaderboards").GetComponent<LeaderboardService>();
		// The vault board gets the bank, 358, and the cash board gets the round's 258.
		Assert.Equal(358, boards.bestVault);
		Assert.Equal(258, boards.bestCash);
	}

	[Fact]
	public void RetryClearsAllAndStartsANewRound () {
		Engine.Tap(GameObject.Find("Start"));
		Engine.Run(3);
		LoseARound();
		Engine.Tap(GameObject.Find("Retry"));
		// Cleared holds right after the tap because Tap flushes the objects destroyed during it.
		Assert.True(Cleared());
		Assert.Equal("0", Text("Thieves"));
		Assert.Equal("background2", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
		Engine.Run(2);
		Assert.NotEmpty(Units());
		Assert.True(GameObject.Find("GameOver").transform.position.y < -11);
	}

	[Fact]
	public void HomeBringsTheMenuBackAndStartBeginsAgain () {
		Engine.Tap(GameObject.Find("Start"));
		Engine.Run(3);
		LoseARound();
		Engine.Run(3);
		Engine.Tap(GameObject.Find("Home"));
		Assert.True(Cleared());
		Assert.Equal("0", Text("Thieves"));
		Engine.Run(3);
		Assert.True(GameObject.Find("GameOver").transform.position.y < -11);
		Assert.True(GameObject.Find("Menu").transform.position.y < 0.1f);
		Engine.Tap(GameObject.Find("Start"));
		Engine.Run(2);
		Assert.NotEmpty(Units());
	}

	[Fact]
	public void LeaderboardSendsTheScoresShowsTheBoardsAndSignsIn () {
		// With a bank of 0, vault and cash both come to 258, so one line checks both.
		PlayerPrefs.SetInt("BankMoney", 0);
		Player.Boot();
		LoseARound();
		string shown = Output(() => Engine.Tap(GameObject.Find("Leaderboard")));
		Assert.Contains("leaderboards: vault 258, cash 258", shown);
		Assert.Contains("signed in", shown);
	}

	[Fact]
	public void PauseStopsTimeUnitsAndBagsUntilResume () {
		Engine.Tap(GameObject.Find("Start"));
		Engine.Run(2);
		Engine.Tap(GameObject.Find("Pause"));
		Assert.Null(GameObject.Find("Pause"));
		GameObject unit = Units()[0];
		float x = unit.transform.position.x;
		Transform bar = GameObject.FindGameObjectsWithTag("Money")[0].transform.GetChild(1);
		float scale = bar.localScale.x;
		string timer = Text("Timer");
		int units = Units().Length;
		Engine.Run(3);
		Assert.Equal(x, unit.transform.position.x);
		Assert.Equal(scale, bar.localScale.x);
		Assert.Equal(timer, Text("Timer"));
		Assert.Equal(units, Units().Length);
		Engine.Tap(GameObject.Find("Resume"));
		Assert.Null(GameObject.Find("Resume"));
		Engine.Run(1);
		Assert.NotEqual(x, unit.transform.position.x);
	}

	[Fact]
	public void BankAndHighScoreOutliveARestart () {
		PlayerPrefs.SetInt("BankMoney", 100);
		// HighestCash is reset because the file outlives earlier tests and runs. The second Boot
		// rebuilds everything and must read 358 and 258 back from that file.
		PlayerPrefs.SetInt("HighestCash", 0);
		Player.Boot();
		LoseARound();
		Player.Boot();
		Assert.Equal("358", Text("Bank"));
		Assert.Equal(258, GameObject.Find("GameManager").GetComponent<Manager>().highScoreCash);
	}
}
