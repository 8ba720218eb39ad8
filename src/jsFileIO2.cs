/*
 * Keeps the player's names and four per-mode scores as statics and maintains a line-based score
 * file through the shared array1. ReadFile fills array1 with the file's lines. WriteFile drops any
 * line containing username, appends the new total entry, and rewrites the file from array1, so
 * ReadFile must run first or the other entries are lost. WriteFile empties array1 afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsFileIO2 : MonoBehaviour
{
	public static string username;

	public static string firstname;

	public static string lastname;

	public static int score01;

	public static int score02;

	public static int score03;

	public static int score04;

	public static int totalScore;

	public static UnityScript.Lang.Array array1 = new UnityScript.Lang.Array();

	public virtual void Start()
	{
	}

	public static UnityScript.Lang.Array ReadFile(string file)
	{
		if (File.Exists(file))
		{
			StreamReader streamReader = File.OpenText(file);
			string line = string.Empty;
			// If the file is missing, array1 is returned as it was, without being cleared.
			array1.Clear();
			// The push runs after each read, so the null from the end of the file is stored as a
			// last element. WriteFile skips it.
			for (; line != null; array1.push(line))
			{
				line = streamReader.ReadLine();
			}
			streamReader.Close();
		}
		return array1;
	}

	public static int WorkoutScore()
	{
		totalScore = checked(score01 + score02 + score03 + score04);
		return totalScore;
	}

	public static void WriteFile(string file)
	{
		File.Delete(file);
		StreamWriter streamWriter = File.AppendText(file);
		totalScore = checked(score01 + score02 + score03 + score04);
		string scoreText;
		// A single-digit total is padded: 7 becomes "07". A negative -3 already has length 2 and
		// stays "-3".
		if (totalScore.ToString().Length == 1)
		{
			scoreText = "0" + totalScore.ToString();
		}
		else
		{
			scoreText = totalScore.ToString();
		}

		for (int index = array1.Count - 1; index >= 0; index--)
		{
			string entry = array1[index] as string;
			// The match is a substring test, so any line containing the username text anywhere is
			// removed. username must be non-null.
			if (entry != null && entry.Contains(username))
			{
				array1.RemoveAt(index);
			}
		}
		array1.push(scoreText + " - " + username + " - " + firstname + " - " + lastname);

		foreach (object item in array1)
		{
			string entry = item as string;
			if (entry != null)
			{
				streamWriter.WriteLine(entry);
			}
		}
		array1.Clear();
		streamWriter.Close();
	}
}
