/*
 * Tests that drive the game scripts' Start, Update and OnGUI by hand on the test engine that
 * SceneTest resets before each test. Each test first queues what a frame would read, such as
 * statics, typed text, clicks, held keys, axes and random draws. It then checks positions, angles,
 * stored scores, scene contents and the level asked for.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void MenuRestoresTheSignedInNamesAfterARound()
	{
		// These statics stand for a player already signed in who has scored in a round, and they
		// are set before Start.
		jsFileIO2.username = "player01";
		jsFileIO2.firstname = "Ann";
		jsFileIO2.lastname = "Lee";
		jsFileIO2.score01 = 1;
		jsMainMenu2 menu = MainCamera().AddComponent<jsMainMenu2>();
		menu.Start();
		// The expected total comes from score01 alone, as the other score slots stay zero.
		Assert.Contains("Total: \t 1", Draw(menu.OnGUI));
	}

	[Fact]
	public void OlderMenuNeedsEightCharactersAndItsLevelsStoreNameTimeAndLevel()
	{
		jsMainMenu menu = MainCamera().AddComponent<jsMainMenu>();
		// "player1" has seven characters, so the menu should show only the length prompt and no
		// level buttons.
		GUI.typed["Username"] = "player1";
		Assert.Contains("Enter Username of Length 8", Draw(menu.OnGUI));
		Assert.DoesNotContain("Level 1", GUI.texts);

		GUI.typed["Username"] = "player03";
		// A nonzero score makes the later zero show that choosing Level 1 cleared it.
		PlayerPrefs.SetInt("score01", 5);
		GUI.clicked = "Level 1";
		Draw(menu.OnGUI);
		Assert.Equal(0, PlayerPrefs.GetInt("score01"));
		Assert.Equal(1, Application.levelToLoad);
		GUI.clicked = "Level 3";
		Draw(menu.OnGUI);
		Assert.Equal("player03", PlayerPrefs.GetString("username"));
		Assert.Equal("3", PlayerPrefs.GetString("level"));
		// The time comes from a clock, so only its presence is checked.
		Assert.NotEqual("", PlayerPrefs.GetString("time"));
		Assert.Equal(3, Application.levelToLoad);
	}

	[Fact]
	public void MainMenuButtonStoresEachRoundsScoreInTheSlotOfDifficultyOne()
	{
		jsCamera01 cannons = CannonRound(1);
		cannons.Start();
		jsCamera01.scoreBlue = 4;
		cannons.Update();
		GUI.clicked = "Main Menu";
		Draw(cannons.OnGUI);
		// The score is only expected in score01 after the Main Menu click, and score02 staying
		// zero shows it went to a single slot.
		Assert.Equal(4, jsFileIO2.score01);
		Assert.Equal(0, jsFileIO2.score02);

		// GUI.clicked is still "Main Menu", so the submarine's draw acts on the same click.
		jsCamera02 submarine = cannons.gameObject.AddComponent<jsCamera02>();
		submarine.Start();
		jsCamera02.score = 2;
		Draw(submarine.OnGUI);
		Assert.Equal(2, jsFileIO2.score03);
		Assert.Equal(0, jsFileIO2.score04);
		Assert.Equal(0, Application.levelToLoad);
	}

	[Fact]
	public void OnDifficultyTwoOnlyTheHelicopterDropsAndAMissDropsNothing()
	{
		jsCamera01 round = CannonRound(2);
		// One draw is queued for Start to read.
		Draws(1);
		round.Start();
		// The last draw of three is 0 and should drop nothing, leaving only the camera.
		Draws(1, 1, 0);
		round.GenBonus();
		Assert.Single(GameObject.scene);
		// With the last draw at 1, only the helicopter is expected in the scene.
		Draws(1, 1, 1);
		round.GenBonus();
		Assert.Equal(new[] { "Main Camera", "Heli" }, GameObject.scene.Select(go => go.name));
	}

	[Fact]
	public void PlayerCannonIsPushedBackFromTheDividerAndTheLeftEdgeAndItsBarrelSnapsBack()
	{
		Ground();
		GameObject blue = Add("BlueCannon", "MyCannon", -3, -9);
		jsBlueCannonController move = blue.AddComponent<jsBlueCannonController>();
		move.Start();
		// Starting at -3, the cannon should be pushed 0.2 left, to -3.2.
		move.Update();
		Assert.Equal(-3.2f, blue.transform.position.x, 4);
		blue.transform.position = new Vector3(-12, -9, 0);
		move.Update();
		Assert.Equal(-11.8f, blue.transform.position.x, 4);
		blue.transform.position = new Vector3(-8, -9, 0);
		move.Update();
		// -8 is inside both limits, so the position is expected not to change.
		Assert.Equal(-8f, blue.transform.position.x);

		jsBlueCannonPivotController pivot = blue.AddComponent<jsBlueCannonPivotController>();
		pivot.Start();
		Input.axes["Vertical"] = 1;
		blue.transform.eulerAngles = new Vector3(0, 0, 62);
		pivot.Update();
		// 62 degrees with the stick up is expected to snap back to 40, and 298 with it down to
		// 310.
		Assert.Equal(40f, blue.transform.eulerAngles.z);
		Input.axes["Vertical"] = -1;
		blue.transform.eulerAngles = new Vector3(0, 0, 298);
		pivot.Update();
		Assert.Equal(310f, blue.transform.eulerAngles.z);
	}

	[Fact]
	public void ChargeIsLostWithoutSpaceAndBombModeFiresTheBigCannonball()
	{
		GameObject blue = Add("BlueCannon", "MyCannon", -8, -9);
		jsBlueCannonShootingController shooting = blue.AddComponent<jsBlueCannonShootingController>();
		shooting.cannonball = Prefab("Cannonball", "GreenBullet");
		shooting.bigCannonball = Prefab("BigCannonball", "GreenBullet");
		shooting.Start();
		Input.held.Add("space");
		shooting.Update();
		Input.held.Clear();
		// The key is released without a key-up, so the first charge should be lost.
		shooting.Update();
		Input.held.Add("space");
		shooting.Update();
		Input.held.Clear();
		Input.up.Add("space");
		jsBlueCannonShootingController.bigCannonballMode = true;
		shooting.Update();
		Assert.Null(Named("Cannonball"));
		// Only the big cannonball should spawn, with an upward force of 100.
		Assert.Equal(100f, Named("BigCannonball").rigidbody.force.y, 2);
	}

	[Fact]
	public void EnemyCannonTurnsAtItsBandsAndItsBarrelStaysBetween300And360()
	{
		jsMainMenu2.SubLevelDifficulty = 1;
		Ground();
		GameObject red = Add("RedCannon", "RedCannon", 3, -9);
		jsRedCannonController move = red.AddComponent<jsRedCannonController>();
		// Draws are queued for Start, and difficulty 1 is set before it.
		Draws(5);
		move.Start();
		move.Update();
		Assert.Equal(3.1f, red.transform.position.x, 4);
		red.transform.position = new Vector3(12, -9, 0);
		move.Update();
		Assert.Equal(11.9f, red.transform.position.x, 4);

		jsRedCannonPivotController pivot = red.AddComponent<jsRedCannonPivotController>();
		pivot.Start();
		float lowest = 360;
		for (int frame = 0; frame < 2000; frame++)
		{
			pivot.Update();
			float angle = red.transform.eulerAngles.z;
			Assert.True(angle >= 299 || angle < 1, "barrel at " + angle);
			// Angles near zero count as 360, so only the lower band sets the minimum.
			lowest = System.Math.Min(lowest, angle > 180 ? angle : 360);
		}
		// Over 2000 frames the barrel should reach about 300 at its lowest.
		Assert.InRange(lowest, 299f, 301f);
	}

	[Fact]
	public void SubmarineIsPushedBackInsideItsBox()
	{
		GameObject sub = Add("Sub", "Sub", 11, 5);
		jsSub move = sub.AddComponent<jsSub>();
		move.Start();
		move.Update();
		// Both axes should be pushed 0.2 back inside, as (11, 5) becomes (10.8, 4.8).
		Assert.Equal(new Vector3(10.8f, 4.8f, 0), sub.transform.position);
		sub.transform.position = new Vector3(-11, -8, 0);
		move.Update();
		Assert.Equal(new Vector3(-10.8f, -7.8f, 0), sub.transform.position);
	}
}
