/*
 * Calls the scripts' messages directly, without the frame loop, on objects built with the
 * SceneTest helpers. Their effects are read from the stub's records: GUI texts, forces, Play
 * counts, InvokeRepeating calls, the scene list and the level asked for, along with the scripts'
 * static scores. As in the host, GUI.typed and GUI.clicked are set before Draw runs an OnGUI.
 * Where a script draws random numbers, the tests supply the draws first, so positions and forces
 * can be checked as fixed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in shared/jobs.md, through the scripts as the scenes wire them.
/// </summary>
public class JobTests : SceneTest
{
	[Theory]
	[InlineData("Level 1", 1, 1)]
	[InlineData("Level 2", 2, 1)]
	[InlineData("Level 3", 1, 2)]
	[InlineData("Level 4", 2, 2)]
	public void SigningInShowsTheLevelsAndEachResetsItsSlotAndLoadsItsScene(string button, int difficulty, int scene)
	{
		// Slots 1 to 4 hold 1 to 4, so the total starts at 1 + 2 + 3 + 4 = 10 and a level's reset
		// shows in WorkoutScore.
		jsFileIO2.score01 = 1;
		jsFileIO2.score02 = 2;
		jsFileIO2.score03 = 3;
		jsFileIO2.score04 = 4;
		jsMainMenu2 menu = MainCamera().AddComponent<jsMainMenu2>();
		menu.Start();
		// player1 is only seven characters long, so the menu still asks for length 8; the later
		// prompts appear one answer at a time.
		GUI.typed["Username"] = "player1";
		Assert.Contains("Enter Username of Length 8", Draw(menu.OnGUI));
		GUI.typed["Username"] = "player01";
		Assert.Contains("Enter First name", Draw(menu.OnGUI));
		GUI.typed["Name"] = "Ann";
		Assert.Contains("Enter Surname name", Draw(menu.OnGUI));
		GUI.typed["Surname"] = "Lee";
		List<string> texts = Draw(menu.OnGUI);
		Assert.Contains("Level 4", texts);
		Assert.Contains("Current Score: \t 3", texts);
		Assert.Contains("Total: \t 10", texts);
		// A signed-in name can still be changed.
		GUI.typed["Username"] = "player02";
		Draw(menu.OnGUI);
		Assert.Equal("player02", jsFileIO2.username);

		// Levels 1 and 3 give difficulty 1 and Levels 2 and 4 difficulty 2; Levels 1 and 2 load
		// scene 1 and Levels 3 and 4 scene 2.
		GUI.clicked = button;
		Draw(menu.OnGUI);
		// Slot n held n, so resetting it leaves 10 - n.
		Assert.Equal(10 - int.Parse(button.Substring(6)), jsFileIO2.WorkoutScore());
		Assert.Equal(difficulty, jsMainMenu2.SubLevelDifficulty);
		Assert.Equal(scene, Application.levelToLoad);
	}

	[Fact]
	public void SaveReplacesTheUsersLineAndTheMenuListsItHighestFirst()
	{
		// Lines read "score - username - name - surname" with a two-digit score, written lowest
		// first to check the sorting.
		File.WriteAllLines("test01.txt", new[] { "03 - player01 - Ann - Lee", "05 - player02 - Bob - Ray" });
		jsMainMenu2 menu = MainCamera().AddComponent<jsMainMenu2>();
		menu.Start();
		// The high-score list is the last text drawn.
		Assert.Equal("*** Highscores *** \n \n05 - player02 - Bob - Ray\n03 - player01 - Ann - Lee\n\n", Draw(menu.OnGUI).Last());

		jsFileIO2.score01 = 1;
		GUI.typed["Username"] = "player01";
		GUI.typed["Name"] = "Ann";
		GUI.typed["Surname"] = "Lee";
		GUI.clicked = "Save";
		Draw(menu.OnGUI);
		// player01's line is replaced, not added, with 01 from score01, and now sorts after 05.
		Assert.Equal(new[] { "05 - player02 - Bob - Ray", "01 - player01 - Ann - Lee" }, File.ReadAllLines("test01.txt"));
		Assert.Equal(0, Application.levelToLoad);

		// A fresh menu reads the saved file back, highest first.
		jsMainMenu2 reloaded = MainCamera().AddComponent<jsMainMenu2>();
		reloaded.Start();
		Assert.Equal("05 - player02 - Bob - Ray\n01 - player01 - Ann - Lee\n\n", reloaded.highscores);
	}

	[Fact]
	public void OlderMenuShowsEveryEntryAndSaveAppendsTheUsersScore()
	{
		// The first launch has no file yet.
		jsMainMenu first = MainCamera().AddComponent<jsMainMenu>();
		first.Start();
		Assert.Equal("", first.highscores);

		// The older format is score, a tab, the name and a closing star.
		File.WriteAllLines("test01.txt", new[] { "05 \tplayer01*", "03 \tplayer02*" });
		jsMainMenu menu = MainCamera().AddComponent<jsMainMenu>();
		menu.Start();
		Assert.Contains("05 \tplayer01", menu.highscores);
		Assert.Contains("03 \tplayer02", menu.highscores);

		PlayerPrefs.SetInt("score01", 2);
		PlayerPrefs.SetInt("score02", 3);
		PlayerPrefs.SetInt("score03", 4);
		GUI.typed["Username"] = "player03";
		GUI.clicked = "Save";
		Draw(menu.OnGUI);
		// Slots 2 + 3 + 4 = 9 are written zero-padded as 09 and appended after the existing lines;
		// the username preference is then cleared.
		Assert.Equal("09 \tplayer03*", File.ReadAllLines("test01.txt").Last());
		Assert.Equal("", PlayerPrefs.GetString("username"));
		Assert.Equal(0, Application.levelToLoad);
	}

	[Fact]
	public void OlderScoreCollectorPushesTheNameAndTheSum()
	{
		jsScores.array1.Clear();
		PlayerPrefs.SetString("username", "player01");
		PlayerPrefs.SetInt("score01", 1);
		PlayerPrefs.SetInt("score02", 2);
		PlayerPrefs.SetInt("score03", 3);
		jsScores.SaveScores();
		// The name comes first, then the sum 1 + 2 + 3 = 6.
		Assert.Equal(new object[] { "player01", 6 }, jsScores.array1.Cast<object>());
	}

	[Fact]
	public void CannonRoundShowsItsHudAndStoresTheScoreAtTimeOut()
	{
		jsCamera01 round = CannonRound(2);
		round.Start();
		// One object tagged GreenBullet in the scene makes "Bullets active" read 1.
		Add("Cannonball", "GreenBullet", 0, 0);
		jsCamera01.scoreBlue = 3;
		jsCamera01.scoreRed = 1;
		round.Update();
		Assert.Equal(new[] { " Time: ", "19", "", " current score: ", "2", "", " My Score: ", "3", " Enemy Score: ", "1", "", " Bullets active: ", "1", " Main Menu" }, Draw(round.OnGUI));
		Assert.Equal(-1, Application.levelToLoad);

		// A 20 s step ends the round in one Update: 2 is expected in slot 2 with slot 1 still 0,
		// and the menu scene is requested.
		Time.deltaTime = 20;
		round.Update();
		Assert.Equal(2, jsFileIO2.score02);
		Assert.Equal(0, jsFileIO2.score01);
		Assert.Equal(0, Application.levelToLoad);
	}

	[Fact]
	public void MatchingDrawsDropBonusesAndAHelicopter()
	{
		jsCamera01 round = CannonRound(1);
		Draws(4);
		round.Start();
		// GenBonus is expected to repeat every second, starting at once.
		Assert.Equal(Tuple.Create((MonoBehaviour) round, "GenBonus", 0f, 1f), MonoBehaviour.invoked.Single());

		// With these draws the time bonus is expected at x 3 and the bomb bonus at x -2, both
		// dropped from y 10, and the helicopter at (-22.5, 7).
		Draws(4, 4, 4, 3, -2);
		round.GenBonus();
		Assert.Equal(new Vector3(3, 10, 0), Named("TimeBonus").transform.position);
		Assert.Equal(new Vector3(-2, 10, 0), Named("BombBonus").transform.position);
		Assert.Equal(new Vector3(-22.5f, 7, 0), GameObject.FindWithTag("Heli").transform.position);
	}

	[Fact]
	public void PlayerCannonMovesTurnsAndFiresWithTheHeldCharge()
	{
		Ground();
		GameObject blue = Add("BlueCannon", "MyCannon", -8, -9);
		jsBlueCannonController move = blue.AddComponent<jsBlueCannonController>();
		jsBlueCannonPivotController pivot = blue.AddComponent<jsBlueCannonPivotController>();
		jsBlueCannonShootingController shooting = blue.AddComponent<jsBlueCannonShootingController>();
		shooting.cannonball = Prefab("Cannonball", "GreenBullet");
		shooting.bigCannonball = Prefab("BigCannonball", "GreenBullet");
		move.Start();
		pivot.Start();
		shooting.Start();
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = 1;
		move.Update();
		pivot.Update();
		// One Update at full axes moves x from -8 to -7.8 and turns the barrel from 0 to 2
		// degrees.
		Assert.Equal(-7.8f, blue.transform.position.x, 4);
		Assert.Equal(2f, blue.transform.eulerAngles.z, 4);

		Input.held.Add("space");
		// Space held for 50 Updates charges the shot; the release then fires it with an upward
		// force of 5000 and plays one sound.
		for (int frame = 0; frame < 50; frame++)
		{
			shooting.Update();
		}
		Input.held.Clear();
		Input.up.Add("space");
		shooting.Update();
		Assert.Equal(5000f, Named("Cannonball").rigidbody.force.y, 0);
		Assert.Equal(1, blue.audio.plays);
	}

	[Fact]
	public void PlayerShotScoresOnTheEnemyAndSwapsMaterialAtDividers()
	{
		GameObject shot = Add("Cannonball", "GreenBullet", 2, 3);
		jsBlueBullet bullet = shot.AddComponent<jsBlueBullet>();
		bullet.plus1 = Marker("Plus1");
		bullet.materialX = new Material();
		bullet.materialY = new Material();
		// Crossing the Divider gives materialX and the AirDivider gives materialY; neither scores.
		bullet.OnTriggerEnter(Add("Divider", "Divider", 0, -8).collider);
		Assert.Same(bullet.materialX, shot.renderer.material);
		bullet.OnTriggerEnter(Add("AirDivider", "AirDivider", 0, 5).collider);
		Assert.Same(bullet.materialY, shot.renderer.material);
		Assert.Equal(0, jsCamera01.scoreBlue);

		// Hitting the red cannon scores 1, removes the shot and leaves a Plus1 marker pushed up by
		// 500.
		bullet.OnTriggerEnter(Add("RedCannon", "RedCannon", 8, -9).collider);
		Assert.Equal(1, jsCamera01.scoreBlue);
		Assert.DoesNotContain(shot, GameObject.scene);
		GameObject marker = Named("Plus1");
		Assert.Equal(new Vector3(0, 500, 0), marker.rigidbody.force);
		marker.GetComponent<jsPlusAndMinus>().Update();
		Assert.Equal(3.1f, marker.transform.position.y, 4);

		// The helicopter is worth one more point.
		bullet.OnTriggerEnter(Add("Heli", "Heli", 0, 7).collider);
		Assert.Equal(2, jsCamera01.scoreBlue);
	}

	[Fact]
	public void EnemyCannonPatrolsSweepsFiresAndItsShotScores()
	{
		jsMainMenu2.SubLevelDifficulty = 2;
		Ground();
		GameObject red = Add("RedCannon", "RedCannon", 8, -9);
		jsRedCannonController move = red.AddComponent<jsRedCannonController>();
		jsRedCannonPivotController pivot = red.AddComponent<jsRedCannonPivotController>();
		jsRedCannonShootingController shooting = red.AddComponent<jsRedCannonShootingController>();
		shooting.cannonball = Prefab("RedCannonball");
		shooting.cannonball.gameObject.AddComponent<jsRedBullet>().minus1 = Marker("Minus1");
		Draws(7, 30);
		move.Start();
		shooting.Start();
		pivot.Start();
		move.Update();
		pivot.Update();
		// Expected x is 8 - 14 × 0.02 = 7.72 after one frame, and the barrel angle wraps to 359.6,
		// which is 0.4 below zero.
		Assert.Equal(8 - 14 * 0.02f, red.transform.position.x, 4);
		Assert.Equal(359.6f, red.transform.eulerAngles.z, 3);

		// Two more draws before FixedUpdate give one red shot with an upward force of 1000 and one
		// sound.
		Draws(30, 2);
		shooting.FixedUpdate();
		GameObject shot = Named("RedCannonball");
		Assert.Equal(1000f, shot.rigidbody.force.y);
		Assert.Equal(1, red.audio.plays);

		// The shot's hit on the blue cannon scores 1 for the enemy, leaves a Minus1 marker and
		// removes the shot.
		shot.GetComponent<jsRedBullet>().OnTriggerEnter(Add("BlueCannon", "MyCannon", -8, -9).collider);
		Assert.Equal(1, jsCamera01.scoreRed);
		Assert.NotNull(Named("Minus1"));
		Assert.DoesNotContain(shot, GameObject.scene);
	}

	[Fact]
	public void HelicopterFliesFiresFallsWhenHitAndItsBulletScoresTen()
	{
		Rigidbody heliBullet = Prefab("HeliBullet");
		heliBullet.gameObject.AddComponent<jsHeliBullet>().minus1 = Marker("Minus1");
		GameObject heli = Add("Heli", "Heli", -22.5f, 7);
		heli.rigidbody.isKinematic = true;
		jsHeli flight = heli.AddComponent<jsHeli>();
		flight.bullet = heliBullet;
		Draws(6, 3);
		flight.Start();
		Assert.Equal("GenBullet", MonoBehaviour.invoked.Single().Item2);
		flight.Update();
		// After one Update the helicopter is expected 6 × 0.02 = 0.12 to the right of where it
		// started.
		Assert.Equal(-22.5f + 6 * 0.02f, heli.transform.position.x, 4);

		Draws(3);
		flight.GenBullet();
		GameObject bullet = Named("HeliBullet");
		Assert.Equal(heli.transform.position, bullet.transform.position);

		// A GreenBullet hit makes the helicopter fall: it is no longer kinematic and is under
		// gravity.
		flight.OnTriggerEnter(Add("Cannonball", "GreenBullet", 0, 0).collider);
		Assert.False(heli.rigidbody.isKinematic);
		Assert.True(heli.rigidbody.useGravity);

		// The handler is a coroutine: its first step scores 10 for the enemy and leaves Minus1,
		// then waits 1 s, and only the second MoveNext removes the bullet.
		IEnumerator hit = bullet.GetComponent<jsHeliBullet>().OnTriggerEnter(Add("BlueCannon", "MyCannon", -8, -9).collider);
		Assert.True(hit.MoveNext());
		Assert.Equal(10, jsCamera01.scoreRed);
		Assert.NotNull(Named("Minus1"));
		Assert.Equal(1f, ((WaitForSeconds) hit.Current).seconds);
		Assert.Contains(bullet, GameObject.scene);
		Assert.False(hit.MoveNext());
		Assert.DoesNotContain(bullet, GameObject.scene);
	}

	[Fact]
	public void BonusesLastFiveSecondsOnceEach()
	{
		Collider cannon = Add("BlueCannon", "MyCannon", -8, -9).collider;
		GameObject bomb = Add("BombBonus", "Untagged", 0, 10);
		jsBombBonus bombBonus = bomb.AddComponent<jsBombBonus>();
		bombBonus.Start();
		// The bomb bonus turns on big cannonballs for 5 s; a second touch meanwhile yields
		// nothing, and the end clears the mode and removes the bonus.
		IEnumerator pickup = bombBonus.OnTriggerEnter(cannon);
		Assert.True(pickup.MoveNext());
		Assert.True(jsBlueCannonShootingController.bigCannonballMode);
		Assert.Equal(5f, ((WaitForSeconds) pickup.Current).seconds);
		Assert.False(bombBonus.OnTriggerEnter(cannon).MoveNext());
		Assert.False(pickup.MoveNext());
		Assert.False(jsBlueCannonShootingController.bigCannonballMode);
		Assert.DoesNotContain(bomb, GameObject.scene);

		GameObject time = Add("TimeBonus", "Untagged", 0, 10);
		jsTimeBonus timeBonus = time.AddComponent<jsTimeBonus>();
		timeBonus.Start();
		// The time bonus halves timeScale for 5 s and then restores it to 1.
		IEnumerator slowdown = timeBonus.OnTriggerEnter(cannon);
		Assert.True(slowdown.MoveNext());
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(5f, ((WaitForSeconds) slowdown.Current).seconds);
		Assert.False(timeBonus.OnTriggerEnter(cannon).MoveNext());
		Assert.False(slowdown.MoveNext());
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain(time, GameObject.scene);
	}

	[Fact]
	public void WarningPlaysAtElevenAndTheBackgroundSpinsWithDifficulty()
	{
		GameObject camera = MainCamera();
		jsCountDown countDown = camera.AddComponent<jsCountDown>();
		countDown.Start();
		// jsCamera01 at 11.5 gives the first warning sound; jsCamera02 at 11.9 gives a second; at
		// 10.9 no third sound comes.
		jsCamera01.timer = 11.5f;
		jsCamera02.timer = 3;
		countDown.Update();
		Assert.Equal(1, camera.audio.plays);
		jsCamera01.timer = 12;
		jsCamera02.timer = 11.9f;
		countDown.Update();
		Assert.Equal(2, camera.audio.plays);
		jsCamera02.timer = 10.9f;
		countDown.Update();
		Assert.Equal(2, camera.audio.plays);

		jsMainMenu2.SubLevelDifficulty = 2;
		GameObject background = Add("Background", "Untagged", 0, 0);
		jsBackground spin = background.AddComponent<jsBackground>();
		// Two Updates on difficulty 2 turn the background by 0.2 each, 0.4 in all.
		spin.Update();
		spin.Update();
		Assert.Equal(0.4f, background.transform.eulerAngles.y, 4);
	}

	[Fact]
	public void SubmarineRoundDropsWaterBombsAndStoresTheScoreAtTimeOut()
	{
		jsMainMenu2.SubLevelDifficulty = 2;
		jsCamera02 round = MainCamera().AddComponent<jsCamera02>();
		round.waterBomb = Prefab("WaterBomb", "WaterBomb");
		round.waterBomb2 = Prefab("WaterBomb2", "WaterBomb2");
		round.Start();
		// GenWaterBombs is expected to repeat every second, starting at once.
		Assert.Equal(Tuple.Create((MonoBehaviour) round, "GenWaterBombs", 0f, 1f), MonoBehaviour.invoked.Single());
		// On difficulty 2 every draw matches, so both bombs drop each second.
		round.GenWaterBombs();
		foreach (string tag in new[] { "WaterBomb", "WaterBomb2" })
		{
			GameObject bomb = GameObject.FindWithTag(tag);
			Assert.Equal(13f, bomb.transform.position.x);
			Assert.InRange(bomb.transform.position.y, -7f, 2f);
			Assert.InRange(bomb.rigidbody.force.x, -199f, -90f);
		}

		jsCamera02.score = 3;
		round.Update();
		// After one Update the HUD shows 19 seconds left and the score 3.
		Assert.Equal(new[] { "Time: ", "19 seconds", "Score: ", "3", "Main Menu" }, Draw(round.OnGUI));
		Time.deltaTime = 20;
		round.Update();
		// A 20 s step ends the round with the score stored in slot 4 and the menu scene requested.
		Assert.Equal(3, jsFileIO2.score04);
		Assert.Equal(0, Application.levelToLoad);
	}

	[Fact]
	public void SubmarineMovesWithTheArrowsAndFires()
	{
		GameObject sub = Add("Sub", "Sub", -8, 0);
		jsSub move = sub.AddComponent<jsSub>();
		jsSubShootingController shooting = sub.AddComponent<jsSubShootingController>();
		shooting.subBullet = Prefab("SubBullet", "SubBullet");
		move.Start();
		shooting.Start();
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -1;
		move.Update();
		// One Update at Horizontal 1 and Vertical -1 moves the sub 0.2 right and 0.2 down.
		Assert.Equal(-7.8f, sub.transform.position.x, 4);
		Assert.Equal(-0.2f, sub.transform.position.y, 4);

		Input.down.Add("space");
		shooting.Update();
		// Space pressed this frame fires one SubBullet pushed by (1500, 100).
		Assert.Equal(new Vector3(1500, 100, 0), GameObject.FindWithTag("SubBullet").rigidbody.force);
	}

	[Fact]
	public void WaterBombsScoreBySignAndSubShotsSwapMaterialAtTheMiddle()
	{
		GameObject sub = Add("Sub", "Sub", -8, 0);
		jsSub subScript = sub.AddComponent<jsSub>();
		subScript.plus1 = Marker("Plus1");
		subScript.minus1 = Marker("Minus1");
		GameObject shot = Add("SubBullet", "SubBullet", -1, 0);
		jsSubBullet bullet = shot.AddComponent<jsSubBullet>();
		bullet.plus1 = subScript.plus1;
		bullet.minus1 = subScript.minus1;
		bullet.materialX = new Material();
		bullet.materialY = new Material();
		bullet.materials = new Material[2];
		bullet.Start();
		bullet.Update();
		// At x -1 the shot is left of the middle and gets materialX; moved to x 1, it gets
		// materialY.
		Assert.Same(bullet.materialX, shot.renderer.material);
		shot.transform.position = new Vector3(1, 0, 0);
		bullet.Update();
		Assert.Same(bullet.materialY, shot.renderer.material);

		GameObject bomb = Add("WaterBomb", "WaterBomb", 13, 0);
		// Both sides are told of each touch, as Hit does in the host: a WaterBomb on the sub costs
		// a point and the bomb is removed, while a WaterBomb2 brings the score back to 0.
		bomb.AddComponent<jsWaterBomb>().OnTriggerEnter(sub.collider);
		subScript.OnTriggerEnter(bomb.collider);
		Assert.Equal(-1, jsCamera02.score);
		Assert.DoesNotContain(bomb, GameObject.scene);
		Assert.NotNull(Named("Plus1"));
		GameObject bomb2 = Add("WaterBomb2", "WaterBomb2", 13, 0);
		bomb2.AddComponent<jsWaterBomb2>().OnTriggerEnter(sub.collider);
		subScript.OnTriggerEnter(bomb2.collider);
		Assert.Equal(0, jsCamera02.score);
		Assert.NotNull(Named("Minus1"));

		GameObject shotBomb = Add("WaterBomb", "WaterBomb", 13, 0);
		// Shot down by the sub, a WaterBomb gains a point and a WaterBomb2 loses one; the shot is
		// removed when told of the bomb.
		shotBomb.AddComponent<jsWaterBomb>().OnTriggerEnter(shot.collider);
		Assert.Equal(1, jsCamera02.score);
		Add("WaterBomb2", "WaterBomb2", 13, 0).AddComponent<jsWaterBomb2>().OnTriggerEnter(shot.collider);
		Assert.Equal(0, jsCamera02.score);
		bullet.OnTriggerEnter(shotBomb.collider);
		Assert.DoesNotContain(shot, GameObject.scene);
	}
}
