/*
 * Runs a second 20-second round in which water bombs fly in from the right. GenWaterBombs rolls
 * for two bomb types once per second. When time runs out or Main Menu is pressed, the static score
 * goes into jsFileIO2.score03 or score04 by difficulty, and scene 0 loads.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsCamera02 : MonoBehaviour
{
	public GUISkin theme;

	public Rigidbody waterBomb;

	public Rigidbody waterBomb2;

	public int firstRandom;

	public int secondRandom;

	public int thirdRandom;

	public int gameDiff;

	public static int score;

	public static float timer;

	public virtual void Start()
	{
		InvokeRepeating("GenWaterBombs", 0, 1);
		score = 0;
		// Difficulty 1 sets gameDiff to 3, so each bomb type has a 1-in-3 chance per second. At
		// difficulty 2, Range(0, 1) always returns 0, so both bombs spawn every second.
		if (jsMainMenu2.SubLevelDifficulty == 1)
		{
			gameDiff = 3;
		}
		if (jsMainMenu2.SubLevelDifficulty == 2)
		{
			gameDiff = 1;
		}
		firstRandom = UnityEngine.Random.Range(0, gameDiff);
		timer = 20;
	}

	public virtual void Update()
	{
		timer -= Time.deltaTime;
		if (!(timer >= 0))
		{
			if (jsMainMenu2.SubLevelDifficulty == 1)
			{
				jsFileIO2.score03 = score;
			}
			if (jsMainMenu2.SubLevelDifficulty == 2)
			{
				jsFileIO2.score04 = score;
			}
			Application.LoadLevel(0);
		}
	}

	public virtual void GenWaterBombs()
	{
		// The two draws are independent of each other, so both bombs, one, or neither can appear
		// in a single call.
		secondRandom = UnityEngine.Random.Range(0, gameDiff);
		thirdRandom = UnityEngine.Random.Range(0, gameDiff);
		if (firstRandom == secondRandom)
		{
			Rigidbody bomb = (Rigidbody) UnityEngine.Object.Instantiate(waterBomb, transform.position, transform.rotation);
			// Bombs start at x = 13 with an integer y from -7 to 2, and are pushed left with a
			// force from 90 to 199.
			bomb.gameObject.transform.position = new Vector3(13, UnityEngine.Random.Range(-7, 3), 0);
			bomb.AddRelativeForce(Vector3.left * UnityEngine.Random.Range(90, 200));
		}
		if (firstRandom == thirdRandom)
		{
			Rigidbody secondBomb = (Rigidbody) UnityEngine.Object.Instantiate(waterBomb2, transform.position, transform.rotation);
			secondBomb.gameObject.transform.position = new Vector3(13, UnityEngine.Random.Range(-7, 3), 0);
			secondBomb.AddRelativeForce(Vector3.left * UnityEngine.Random.Range(90, 200));
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = theme;
		GUI.Label(new Rect(200, 10, 100, 20), "Time: ");
		// parseInt truncates, so 9.6 shows as "9 seconds".
		GUI.Label(new Rect(300, 10, 80, 20), UnityScript.Lang.UnityBuiltins.parseInt(timer).ToString() + " seconds");
		GUI.Label(new Rect(200, 30, 100, 20), "Score: ");
		GUI.Label(new Rect(300, 30, 80, 20), score.ToString());
		if (GUI.Button(new Rect(200, 60, 180, 20), "Main Menu"))
		{
			if (jsMainMenu2.SubLevelDifficulty == 1)
			{
				jsFileIO2.score03 = score;
			}
			if (jsMainMenu2.SubLevelDifficulty == 2)
			{
				jsFileIO2.score04 = score;
			}
			Application.LoadLevel(0);
		}
	}
}
