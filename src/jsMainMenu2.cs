/*
 * Second menu that keeps the player's names and per-level scores in jsFileIO2's static fields
 * rather than in PlayerPrefs. Start loads the highscore lines from the file, sorts them in
 * descending order and restores any names jsFileIO2 already holds. OnGUI accepts the level buttons
 * only when the username has 8 characters and both name fields are non-empty. Each level button
 * zeroes its score, sets SubLevelDifficulty and loads scene 1 or 2. The red cannon scripts read
 * SubLevelDifficulty in their Start to scale speed and firing rate.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsMainMenu2 : MonoBehaviour{
	public GUISkin GuiSkin01;
	public string username;
	public string firstname;
	public string lastname;
	public string highscores;
	public bool showLevels;
	/// <summary>
	/// Static, so the value survives the scene load. It is 0 until a level button sets it to 1 or
	/// 2, and the cannon scripts multiply their speeds by it.
	/// </summary>
	public static int SubLevelDifficulty;
	public string[] Array01;
	
	public virtual void Start(){
		// Each element becomes one line of the highscore text after sorting and reversing.
		UnityScript.Lang.Array entries = new UnityScript.Lang.Array(jsFileIO2.ReadFile("test01.txt"));
		entries.Sort();
		entries.reverse();
		
		foreach (string entry in entries) {
			highscores += entry;
			highscores += "\n";
		}
		entries.Clear();
		showLevels = false;
		if (jsFileIO2.username != null){
			username = jsFileIO2.username;
		}
		if (jsFileIO2.firstname != null){
			firstname = jsFileIO2.firstname;
		}
		if (jsFileIO2.lastname != null){
			lastname = jsFileIO2.lastname;
		}
		// Reset each time the menu starts, so a level chosen earlier no longer counts until a
		// button is pressed again.
		SubLevelDifficulty = 0;
	}
	
	public virtual void Update(){
	}
	
	public virtual void OnGUI(){
		GUI.skin = GuiSkin01;
		GUI.Label(new Rect(10, 10, 200, 25), "Username");
		// The 8-character cap matches the length check below, so only a name that is too short can
		// block the levels.
		username = GUI.TextArea(new Rect(200, 8, 100, 25), username, 8);
		GUI.Label(new Rect(10, 50, 200, 25), "Name");
		firstname = GUI.TextArea(new Rect(200, 50, 100, 25), firstname, 8);
		GUI.Label(new Rect(10, 90, 200, 25), "Surname");
		lastname = GUI.TextArea(new Rect(200, 90, 100, 25), lastname, 8);
		
		// Once jsFileIO2 holds a username or first name, it fills that field when it is empty, so
		// what is typed stays. The surname is not filled.
		if (jsFileIO2.username != null && username.Length == 0){
			try{
				username = jsFileIO2.username;
			}catch (System.Exception ){
			}
		}
		if (jsFileIO2.firstname != null && firstname.Length == 0){
			try{
				firstname = jsFileIO2.firstname;
			}catch (System.Exception ){
			}
		}
		// Checks run in order (username, first name, surname), and only the message for the first
		// failing check is shown at y 500.
		if (username.Length != 8){
			showLevels = false;
			GUI.Label(new Rect(10, 500, 400, 100), "Enter Username of Length 8");
		}else if (firstname.Length == 0){
			GUI.Label(new Rect(10, 500, 400, 100), "Enter First name");
			showLevels = false;
		}else if (lastname.Length == 0){
			GUI.Label(new Rect(10, 500, 400, 100), "Enter Surname name");
			showLevels = false;
		}else {
			showLevels = true;
		}
		if (showLevels == true){
			// Save as a playerpref
			jsFileIO2.username = username;
			jsFileIO2.firstname = firstname;
			jsFileIO2.lastname = lastname;
			// secondry otion for saves..
			if (GUI.Button(new Rect(50, 290, 100, 30), "Save")){
				jsFileIO2.username = username;
				jsFileIO2.WriteFile("test01.txt");
				Application.LoadLevel(0);
			}
			// Levels 1 and 2 both load scene 1, and Levels 3 and 4 both load scene 2. Within each
			// scene, difficulty 1 or 2 picks the easier or harder variant.
			if (GUI.Button(new Rect(50, 120, 100, 30), "Level 1")){
				jsFileIO2.score01 = 0;
				SubLevelDifficulty = 1;
				Application.LoadLevel(1);
			}
			if (GUI.Button(new Rect(50, 160, 100, 30), "Level 2")){
				jsFileIO2.score02 = 0;
				SubLevelDifficulty = 2;
				Application.LoadLevel(1);
			}
			if (GUI.Button(new Rect(50, 200, 100, 30), "Level 3")){
				jsFileIO2.score03 = 0;
				SubLevelDifficulty = 1;
				Application.LoadLevel(2);
			}
			if (GUI.Button(new Rect(50, 240, 100, 30), "Level 4")){
				jsFileIO2.score04 = 0;
				SubLevelDifficulty = 2;
				Application.LoadLevel(2);
			}
		}
		// Drawn whether or not the input is valid; the per-level scores below appear only while it
		// is.
		GUI.TextArea(new Rect(500, 10, 300, 300), "*** Highscores *** \n \n" + highscores);
		if (showLevels == true){
			string tempText = "Current Score: ";
			GUI.TextArea(new Rect(200, 130, 200, 20), tempText + "\t " + jsFileIO2.score01);
			GUI.TextArea(new Rect(200, 170, 200, 20), tempText + "\t " + jsFileIO2.score02);
			GUI.TextArea(new Rect(200, 210, 200, 20), tempText + "\t " + jsFileIO2.score03);
			GUI.TextArea(new Rect(200, 250, 200, 20), tempText + "\t " + jsFileIO2.score04);
			GUI.TextArea(new Rect(200, 300, 200, 20), "Total: \t " + jsFileIO2.WorkoutScore());
		}
	}
}
