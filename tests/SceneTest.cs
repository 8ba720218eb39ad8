using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share statics, PlayerPrefs and the scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with the engine and the scripts' statics reset, in a
/// temporary folder of its own for test01.txt, and builds objects as the scenes wire them.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly string home = Directory.GetCurrentDirectory();

	readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	protected SceneTest()
	{
		Directory.CreateDirectory(folder);
		Directory.SetCurrentDirectory(folder);
		GameObject.scene.Clear();
		MonoBehaviour.invoked.Clear();
		PlayerPrefs.DeleteAll();
		Input.axes.Clear();
		Input.held.Clear();
		Input.up.Clear();
		Input.down.Clear();
		GUI.typed.Clear();
		GUI.clicked = null;
		UnityEngine.Random.next.Clear();
		Time.deltaTime = 0.02f;
		Time.timeScale = 1;
		Application.levelToLoad = -1;
		jsFileIO2.username = jsFileIO2.firstname = jsFileIO2.lastname = null;
		jsFileIO2.score01 = jsFileIO2.score02 = jsFileIO2.score03 = jsFileIO2.score04 = 0;
		jsFileIO2.array1.Clear();
		jsCamera01.scoreBlue = jsCamera01.scoreRed = jsCamera02.score = 0;
		jsBlueCannonShootingController.bigCannonballMode = false;
	}

	public void Dispose()
	{
		Directory.SetCurrentDirectory(home);
		Directory.Delete(folder, true);
	}

	protected static GameObject Add(string name, string tag, float x, float y)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		GameObject.scene.Add(go);
		return go;
	}

	/// <summary>
	/// A prefab stays out of the scene.
	/// </summary>
	protected static Rigidbody Prefab(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag }.rigidbody;
	}

	protected static Rigidbody Marker(string name)
	{
		Rigidbody marker = Prefab(name);
		marker.gameObject.AddComponent<jsPlusAndMinus>();
		return marker;
	}

	protected static GameObject MainCamera()
	{
		GameObject camera = Add("Main Camera", "MainCamera", 0, 0);
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// The cannon round's camera on the given difficulty, with its drops as prefabs.
	/// </summary>
	protected static jsCamera01 CannonRound(int difficulty)
	{
		jsMainMenu2.SubLevelDifficulty = difficulty;
		jsCamera01 round = MainCamera().AddComponent<jsCamera01>();
		round.timeBonus = Prefab("TimeBonus");
		round.bigBombBonus = Prefab("BombBonus");
		round.Heli = Prefab("Heli", "Heli");
		return round;
	}

	/// <summary>
	/// A camera and the ground, whose Start sets the screen margins the cannons keep to.
	/// </summary>
	protected static void Ground()
	{
		MainCamera();
		Add("Ground", "Untagged", 0, -10).AddComponent<jsGround>().Start();
		Add("Divider", "Divider", 0, -8);
	}

	protected static List<string> Draw(Action onGui)
	{
		GUI.texts.Clear();
		onGui();
		return new List<string>(GUI.texts);
	}

	protected static GameObject Named(string name)
	{
		return GameObject.scene.Find(go => go.name == name);
	}

	protected static void Draws(params float[] draws)
	{
		foreach (float draw in draws)
		{
			UnityEngine.Random.next.Enqueue(draw);
		}
	}
}
