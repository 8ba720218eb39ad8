/*
 * Main menu with a username field and a highscore box. Start reads a '*'-separated highscore
 * string from jsFileIO once and sorts its entries. OnGUI redraws every frame and shows Save and
 * level buttons only while the username has exactly 8 characters. Those buttons store the name and
 * the current time in PlayerPrefs, then load scene 0, 1, 2 or 3.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsMainMenu : MonoBehaviour{
	public string username;
	public GUISkin GuiSkin01;
	public static int counter;
	public string highscores;
	public string[] Array01;
	
	public virtual void Start(){
		username = PlayerPrefs.GetString("username");
		highscores = string.Empty;
		highscores = jsFileIO.ReadFile("test01.txt");
		// Entries in the file are separated by '*'.
		Array01 = highscores.Split('*');
		UnityScript.Lang.Array entries = new UnityScript.Lang.Array(Array01);
		// Sort followed by reverse leaves the entries in descending order.
		entries.Sort();
		entries.reverse();
		
		// highscores still holds the raw file text here, so the sorted entries are appended after
		// it with no separator between them.
		foreach (string entry in entries) {
			highscores += entry;
		}
		entries.Clear();
	}
	
	public virtual void Update(){
	}
	
	public virtual void OnGUI(){
		GUI.skin = GuiSkin01;
		GUI.Label(new Rect(10, 10, 100, 40), "Username");
		// The field accepts up to 10 characters, but the buttons below appear only when the length
		// is exactly 8.
		username = GUI.TextArea(new Rect(80, 8, 100, 25), username, 10);
		if (username.Length != 8){
			GUI.Label(new Rect(10, 40, 100, 40), "Enter Username of Length 8");
		}else {
			// Save as a playerpref
			PlayerPrefs.SetInt("counter", counter);
			PlayerPrefs.SetString("username", username);
			if (GUI.Button(new Rect(10, 40, 100, 30), "Save")){
				// secondry otion for saves..
				jsFileIO.WriteFile("test01.txt");
				// DeleteAll clears every pref, including the username just stored, before scene 0
				// reloads.
				PlayerPrefs.DeleteAll();
				Application.LoadLevel(0);
			}
			if (GUI.Button(new Rect(10, 80, 100, 30), "Level 1")){
				// Save as a playerpre..
				PlayerPrefs.SetString("username", username);
				PlayerPrefs.SetString("time", System.DateTime.Now.ToString());
				// Only Level 1 zeroes score01; Levels 2 and 3 store a "level" string instead.
				PlayerPrefs.SetInt("score01", 0);
				PlayerPrefs.Save();
				Application.LoadLevel(1);
			}
			if (GUI.Button(new Rect(10, 120, 100, 30), "Level 2")){
				// Save as a playerpre..
				PlayerPrefs.SetString("username", username);
				PlayerPrefs.SetString("level", "2");
				PlayerPrefs.SetString("time", System.DateTime.Now.ToString());
				PlayerPrefs.Save();
				Application.LoadLevel(2);
			}
			if (GUI.Button(new Rect(10, 160, 100, 30), "Level 3")){
				// Save as a playerpre..
				PlayerPrefs.SetString("username", username);
				PlayerPrefs.SetString("level", "3");
				PlayerPrefs.SetString("time", System.DateTime.Now.ToString());
				PlayerPrefs.Save();
				Application.LoadLevel(3);
			}
		}
		// Drawn whatever the username state; the returned text is discarded, so edits in this box
		// are not kept.
		GUI.TextArea(new Rect(300, 10, 300, 300), "*** Highscores *** \n" + highscores);
	}
}
