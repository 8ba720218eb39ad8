using System;
using System.IO;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsFileIO : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public static string ReadFile(string file)
	{
		string result;
		if (File.Exists(file))
		{
			StreamReader reader = File.OpenText(file);
			string line = string.Empty;
			string contents = null;
			// Each line is read, then joined after a separator, so the result starts with " \n "
			// and ends with one more separator for the final null.
			for (; line != null; contents += " \n ", contents += line)
			{
				line = reader.ReadLine();
			}
			reader.Close();
			result = contents;
		}
		else
		{
			Debug.Log("Error opening: " + file + " for reading.");
			// A missing file gives an empty string, so a first launch lists no entries.
			result = string.Empty;
		}
		return result;
	}

	public static void WriteFile(string file)
	{
		StreamWriter streamWriter = File.AppendText(file);
		// Only three PlayerPrefs scores are summed; the entry is appended to the file.
		int total = checked(PlayerPrefs.GetInt("score01") + PlayerPrefs.GetInt("score02") + PlayerPrefs.GetInt("score03"));
		string scoreText;
		// Single-digit totals get a leading zero so the column has two characters.
		if (total.ToString().Length == 1)
		{
			scoreText = "0" + total.ToString();
		}
		else
		{
			scoreText = total.ToString();
		}
		streamWriter.WriteLine(scoreText + " \t" + PlayerPrefs.GetString("username") + "*");
		streamWriter.Close();
	}
}
