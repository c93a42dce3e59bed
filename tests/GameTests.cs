// Plays Scene0 as the player builds it, through the engine stand-in.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	public GameTests () {
		UnityEngine.Random.InitState(7);
		Player.Boot();
	}

	static string Text (string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	static GameObject Unit () {
		return Engine.objects.Find(g => g.activeInHierarchy && g.GetComponent<Move>() != null);
	}

	[Fact]
	public void BootLoadsScene0WithTheMenuAndTheStoredBank () {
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
		Engine.Run(1.6f);
		Assert.True(GameObject.Find("Menu").transform.position.y > 5);
		GameObject unit = Unit();
		float x = unit.transform.position.x;
		Assert.True(Math.Abs(x) > 8.5f);
		Engine.Run(1);
		Assert.True(Math.Abs(unit.transform.position.x) < Math.Abs(x));
		Engine.Run(15);
		Assert.DoesNotContain(unit, Engine.objects);
	}
}
