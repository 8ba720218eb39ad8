/*
 * Runs a 20-second scoring round. The shared static scoreBlue and scoreRed give mainScore, and
 * scoreBlue is raised by jsBlueBullet hits. GenBonus spawns time bonuses, bomb bonuses and
 * helicopters once per second by random draws. When the timer expires or Main Menu is pressed, the
 * score goes into jsFileIO2.score01 or score02 by difficulty, and scene 0 loads. The static timer
 * is also read by jsCountDown.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsCamera01 : MonoBehaviour
{
	public GUISkin theme;

	public static int scoreRed;

	public static int scoreBlue;

	public float firstRandom;

	public float secondRandom;

	public float thirdRandom;

	public float forthRandom;

	public Rigidbody timeBonus;

	public Rigidbody tempTimeBonus;

	public Rigidbody bigBombBonus;

	public Rigidbody tempBigBombBonus;

	public Rigidbody Heli;

	public Rigidbody tempHeli;

	/// <summary>
	/// Holds a boxed int that is unboxed for every Random.Range call. It is 10 at difficulty 1, 5
	/// at difficulty 2, and otherwise stays 0.
	/// </summary>
	public object gameDiff;

	public float delay;

	private float topborder;

	private float bottomborder;

	private float leftborder;

	private float rightborder;

	public int numberOfBullets;

	public static int mainScore;

	public static float timer;

	public virtual void Start()
	{
		scoreRed = 0;
		scoreBlue = 0;
		delay = 1;
		timer = 20;
		gameDiff = 0;
		// The borders are the world positions of the screen corners. Only leftborder and
		// rightborder are used, as the x range for bonus spawns.
		topborder = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		bottomborder = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
		leftborder = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		rightborder = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		// Calls GenBonus every delay seconds, which is one second here.
		InvokeRepeating("GenBonus", 0, delay);
		if (jsMainMenu2.SubLevelDifficulty == 1)
		{
			gameDiff = 10;
		}
		if (jsMainMenu2.SubLevelDifficulty == 2)
		{
			gameDiff = 5;
		}
		print(gameDiff);
		// Drawn once per round. Each of the later draws matches it with chance 1/gameDiff, because
		// the int Range excludes its upper bound. At difficulty 1 the draws come from 0 to 9, a
		// 1-in-10 chance.
		firstRandom = UnityEngine.Random.Range(0, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(gameDiff));
	}

	public virtual void Update()
	{
		// Counts active objects tagged GreenBullet each frame, for the GUI only.
		numberOfBullets = GameObject.FindGameObjectsWithTag("GreenBullet").Length;
		// For example, blue 7 and red 3 give a mainScore of 4. The value can be negative.
		mainScore = checked(scoreBlue - scoreRed);
		timer -= Time.deltaTime;
		// The score is saved and the menu scene loaded once the timer drops below zero.
		// Difficulties other than 1 and 2 save nothing.
		if (!(timer >= 0))
		{
			if (jsMainMenu2.SubLevelDifficulty == 1)
			{
				jsFileIO2.score01 = mainScore;
			}
			if (jsMainMenu2.SubLevelDifficulty == 2)
			{
				jsFileIO2.score02 = mainScore;
			}
			Application.LoadLevel(0);
		}
	}

	/// <summary>
	/// Three fresh draws are made each call. The second and third spawn a time bonus and a big-bomb
	/// bonus only at difficulty 1, at a random x and y = 10.
	/// </summary>
	public virtual void GenBonus()
	{
		secondRandom = UnityEngine.Random.Range(0, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(gameDiff));
		thirdRandom = UnityEngine.Random.Range(0, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(gameDiff));
		forthRandom = UnityEngine.Random.Range(0, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(gameDiff));
		if (jsMainMenu2.SubLevelDifficulty == 1)
		{
			if (firstRandom == secondRandom)
			{
				tempTimeBonus = (Rigidbody) UnityEngine.Object.Instantiate(timeBonus, transform.position, transform.rotation);
				tempTimeBonus.gameObject.transform.position = new Vector3(UnityEngine.Random.Range(leftborder, rightborder), 10, 0);
			}
			if (firstRandom == thirdRandom)
			{
				tempBigBombBonus = (Rigidbody) UnityEngine.Object.Instantiate(bigBombBonus, transform.position, transform.rotation);
				tempBigBombBonus.gameObject.transform.position = new Vector3(UnityEngine.Random.Range(leftborder, rightborder), 10, 0);
			}
		}
		// The helicopter check runs at any difficulty: a 1-in-10 chance per second at difficulty
		// 1, and 1-in-5 at difficulty 2. It always enters at (-22.5, 7).
		if (firstRandom == forthRandom)
		{
			tempHeli = (Rigidbody) UnityEngine.Object.Instantiate(Heli, transform.position, transform.rotation);
			tempHeli.gameObject.transform.position = new Vector3(-22.5f, 7, 0);
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = theme;
		GUI.Label(new Rect(10, 0, 170, 20), " Time: ");
		// parseInt drops the fraction, so 12.8 seconds shows as 12.
		GUI.Label(new Rect(180, 0, 70, 20), UnityScript.Lang.UnityBuiltins.parseInt(timer).ToString());
		GUI.Label(new Rect(10, 20, 240, 20), string.Empty);
		GUI.Label(new Rect(10, 40, 200, 20), " current score: ");
		GUI.Label(new Rect(200, 40, 50, 20), mainScore.ToString());
		GUI.Label(new Rect(10, 60, 240, 20), string.Empty);
		GUI.Label(new Rect(10, 80, 240, 20), " My Score: ");
		GUI.Label(new Rect(200, 80, 50, 20), scoreBlue.ToString());
		GUI.Label(new Rect(10, 100, 220, 20), " Enemy Score: ");
		GUI.Label(new Rect(200, 100, 50, 20), scoreRed.ToString());
		GUI.Label(new Rect(10, 120, 220, 20), string.Empty);
		GUI.Label(new Rect(10, 120, 220, 20), " Bullets active: ");
		GUI.Label(new Rect(200, 120, 50, 20), numberOfBullets.ToString());
		// Leaving early saves the current score exactly as a timeout does.
		if (GUI.Button(new Rect(10, 180, 200, 20), " Main Menu"))
		{
			if (jsMainMenu2.SubLevelDifficulty == 1)
			{
				jsFileIO2.score01 = mainScore;
			}
			if (jsMainMenu2.SubLevelDifficulty == 2)
			{
				jsFileIO2.score02 = mainScore;
			}
			Application.LoadLevel(0);
		}
		GUI.color = Color.black;
	}
}
