/*
 * Static helper that sums the three stored level scores from PlayerPrefs and pushes the username
 * and total onto a shared array; Update and LoadScores do nothing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsScores : MonoBehaviour{
	public static UnityScript.Lang.Array array1 = new UnityScript.Lang.Array();
	public static string username;
	public static int score;
	
	public static void Update(){
	}
	
	public static void SaveScores(){
		score = (PlayerPrefs.GetInt("score01") + PlayerPrefs.GetInt("score02") + PlayerPrefs.GetInt("score03"));
		username = PlayerPrefs.GetString("username");
		// Push adds two elements, the name and then the score, so each entry takes up two
		// consecutive slots.
		array1.Push(username, score);
	}
	
	public static void LoadScores(){
	}
}
