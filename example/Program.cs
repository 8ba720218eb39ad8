// Plays the engine's part for the scripts in src/: builds each scene's objects in code, runs the
// frames, and takes one command a line from standard input for keys, clicks, typing and touches.
// Start it with the argument "older" to have the older menu (jsMainMenu) in scene 0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the scripts without the engine. Load clears the shared lists and builds scene 0 (a menu
/// on the camera), 1 (cannons) or 2 (submarine) from scene objects and off-scene prefabs. Main then
/// hands each input line to Command: press, release and axis only change the Input sets, while
/// type, click and run advance frames. Each Frame sends Start to new scripts, schedules recorded
/// InvokeRepeating calls, broadcasts Update and FixedUpdate, fires due entries, broadcasts OnGUI
/// and finally loads any level asked for. Hit sends OnTriggerEnter both ways between two objects,
/// and Show prints the last frame's GUI texts and each object's state.
/// </summary>
public static class Program
{
	/// <summary>
	/// Seconds per frame; run turns its seconds into frames with it, and Frame scales it by
	/// Time.timeScale.
	/// </summary>
	const float frameTime = 0.02f;

	/// <summary>
	/// Sum of scaled frame times, the clock all Scheduled due times use; Load does not reset it.
	/// </summary>
	static float gameTime;

	static bool olderMenu;

	/// <summary>
	/// Scripts already sent Start, so a script added mid-game is started once, on the next frame,
	/// before its first Update.
	/// </summary>
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	/// <summary>
	/// A method that InvokeRepeating named, or a waiting coroutine, due at a game time.
	/// </summary>
	class Scheduled
	{
		public MonoBehaviour script;

		public MethodInfo method;

		/// <summary>
		/// Seconds added to due after each call of a repeating method; coroutine entries leave it
		/// 0.
		/// </summary>
		public float rate;

		/// <summary>
		/// Set only for a waiting coroutine; null marks an InvokeRepeating entry, which Frame keeps
		/// and reschedules instead of removing.
		/// </summary>
		public IEnumerator routine;

		public float due;
	}

	/// <summary>
	/// Pending repeats and coroutine waits, checked once per frame after FixedUpdate and before
	/// OnGUI.
	/// </summary>
	static readonly List<Scheduled> scheduled = new List<Scheduled>();

	public static void Main(string[] args)
	{
		// Sets invariant culture as the default so the scripts' number formatting does not follow
		// the machine's settings.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		olderMenu = args.Contains("older");
		Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// The limit of 2 keeps all after the first space as one argument, so "click Main Menu"
			// passes the whole caption "Main Menu".
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1].Trim() : "";
			try
			{
				// A bad command, such as a missing argument or a number that does not parse, is
				// reported and the loop reads on; script errors are caught separately in Invoke.
				Command(words[0], rest);
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
			}
		}
	}

	static void Command(string verb, string rest)
	{
		// The first word names a label or axis and the rest is its text or value: "type Username
		// player01" gives Username and player01.
		string[] args = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		switch (verb)
		{
			case "type":
				// The text is keyed by the label drawn before its field and lasts one frame; "type
				// Name" with no text sets an empty string.
				GUI.typed[args[0]] = args.Length > 1 ? args[1] : "";
				Frame();
				GUI.typed.Clear();
				break;
			case "click":
				// Compared with each Button's trimmed caption during the OnGUI of this single
				// frame.
				GUI.clicked = rest;
				Frame();
				GUI.clicked = null;
				break;
			case "press":
				// down and up are cleared at the end of the next frame, after OnGUI; held stays
				// until release.
				Input.held.Add(rest);
				Input.down.Add(rest);
				break;
			case "release":
				Input.held.Remove(rest);
				Input.up.Add(rest);
				break;
			case "axis":
				Input.axes[args[0]] = float.Parse(args[1], CultureInfo.InvariantCulture);
				break;
			case "run":
				// Rounds seconds to frames: "run 1" gives 1 / 0.02 = 50 frames, while "run 0.001"
				// rounds to 0 and runs none.
				for (int frames = (int) Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / frameTime); frames > 0; frames--)
				{
					Frame();
				}
				break;
			case "hit":
				Hit(args[0], args[1]);
				break;
			case "show":
				Show();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + verb);
				break;
		}
	}

	/// <summary>
	/// One frame of 0.02 s; game time runs at Time.timeScale.
	/// </summary>
	static void Frame()
	{
		// With timeScale 0.5 each frame adds 0.01 s of game time, so waits and repeats need twice
		// as many frames.
		Time.deltaTime = frameTime * Time.timeScale;
		gameTime += Time.deltaTime;
		// started.Add is true only for a script not yet started, so Start runs once per script,
		// ahead of its first Update.
		foreach (MonoBehaviour script in Scripts().Where(script => started.Add(script)))
		{
			Send(script, "Start");
		}
		// InvokeRepeating only records its call; here it becomes an entry first due at gameTime
		// plus the delay, so GenBonus with delay 0 and rate 1 runs in this frame's check and then
		// once a second.
		foreach (Tuple<MonoBehaviour, string, float, float> call in MonoBehaviour.invoked)
		{
			scheduled.Add(new Scheduled { script = call.Item1, method = call.Item1.GetType().GetMethod(call.Item2), due = gameTime + call.Item3, rate = call.Item4 });
		}
		// Cleared so the same call is not scheduled again on the next frame.
		MonoBehaviour.invoked.Clear();
		Broadcast("Update");
		Broadcast("FixedUpdate");
		// Iterates a copy because entries are removed and Resume adds new ones; an entry added
		// during this pass waits for the next frame's check.
		foreach (Scheduled call in scheduled.ToList())
		{
			// An entry whose object has left the scene, as by Destroy, is dropped without running.
			if (!GameObject.scene.Contains(call.script.gameObject))
			{
				scheduled.Remove(call);
			}
			else if (call.due <= gameTime && call.routine == null)
			{
				// due moves on by one rate per call, so a repeat that fell several periods behind
				// runs once per frame until it catches up.
				call.due += call.rate;
				Invoke(call.script, call.method);
			}
			else if (call.due <= gameTime)
			{
				// Removed before resuming; Resume adds a fresh entry if the routine yields again.
				scheduled.Remove(call);
				Resume(call.script, call.routine);
			}
		}
		// Holds only this frame's OnGUI output, which Show prints.
		GUI.texts.Clear();
		Broadcast("OnGUI");
		Input.down.Clear();
		Input.up.Clear();
		// A LoadLevel from any message of this frame takes effect here, after OnGUI, so the old
		// scene finishes the frame.
		if (Application.levelToLoad >= 0)
		{
			Load(Application.levelToLoad);
		}
	}

	static IEnumerable<MonoBehaviour> Scripts()
	{
		// ToList copies the scene first, so scripts may add or destroy objects while the messages
		// go out; each object's scripts come in component order.
		return GameObject.scene.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>());
	}

	static void Broadcast(string message)
	{
		// The filter runs lazily per script, so a script whose object was destroyed earlier in the
		// same broadcast gets no message.
		foreach (MonoBehaviour script in Scripts().Where(script => GameObject.scene.Contains(script.gameObject)))
		{
			Send(script, message);
		}
	}

	static void Send(MonoBehaviour script, string message, params object[] args)
	{
		// Only public methods are found by name; a script without the message is skipped.
		MethodInfo method = script.GetType().GetMethod(message);
		if (method != null)
		{
			Invoke(script, method, args);
		}
	}

	/// <summary>
	/// Calls the method as the engine would: an error is said and the game goes on, and a
	/// returned IEnumerator runs on as a coroutine.
	/// </summary>
	static void Invoke(MonoBehaviour script, MethodInfo method, params object[] args)
	{
		try
		{
			// A void method gives null here, so only a method returning IEnumerator starts a
			// coroutine, whose first step runs at once.
			IEnumerator routine = method.Invoke(script, args) as IEnumerator;
			if (routine != null)
			{
				Resume(script, routine);
			}
		}
		catch (TargetInvocationException e)
		{
			// Only exceptions from inside the script land here, reported with its type and method
			// name, and the game goes on.
			Console.WriteLine(script.GetType().Name + "." + method.Name + ": " + e.InnerException.Message);
		}
	}

	static void Resume(MonoBehaviour script, IEnumerator routine)
	{
		// Runs the routine to its next yield. A WaitForSeconds delays the next step by its seconds
		// of game time; any other value makes it due at once, for the next check of the list; a
		// finished routine is dropped.
		if (routine.MoveNext())
		{
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			scheduled.Add(new Scheduled { script = script, routine = routine, due = gameTime + (wait == null ? 0 : wait.seconds) });
		}
	}

	static void Hit(string tag, string otherTag)
	{
		// Each argument is looked up by tag first, then by name.
		GameObject first = Find(tag);
		GameObject other = Find(otherTag);
		if (first == null || other == null)
		{
			Console.WriteLine("no object tagged or named " + (first == null ? tag : otherTag) + " in the scene");
			return;
		}
		// Both sides are told, as with engine triggers; the first object's scripts run before the
		// other's.
		Touch(first, other);
		Touch(other, first);
	}

	/// <summary>
	/// Each script of the object gets OnTriggerEnter with the other's collider.
	/// </summary>
	static void Touch(GameObject go, GameObject other)
	{
		// Copied because a handler may add components; a handler returning IEnumerator runs on as
		// a coroutine through Send.
		foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
		{
			Send(script, "OnTriggerEnter", other.collider);
		}
	}

	/// <summary>
	/// The first object in the scene with the tag, else the first with that name.
	/// </summary>
	static GameObject Find(string tagOrName)
	{
		// Both searches cover only the scene list, so prefabs are never found.
		return GameObject.FindWithTag(tagOrName) ?? GameObject.scene.Find(go => go.name == tagOrName);
	}

	static void Show()
	{
		// Blank texts such as empty labels are left out.
		foreach (string text in GUI.texts.Where(text => text.Trim().Length > 0))
		{
			Console.WriteLine(text.Trim());
		}
		foreach (GameObject go in GameObject.scene)
		{
			Vector3 position = go.transform.position;
			Vector3 force = go.rigidbody.force;
			Material material = go.renderer.material;
			// Angles are already wrapped into 0 to 360, so a turn of 0.4 below zero prints as
			// 359.6; force is the summed AddRelativeForce and sounds the count of Play calls.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} [{1}] x {2:0.##} y {3:0.##} angle z {4:0.#} (y {5:0.#}) force ({6:0.#}, {7:0.#}) sounds {8}{9}", go.name, go.tag, position.x, position.y, go.transform.eulerAngles.z, go.transform.eulerAngles.y, force.x, force.y, go.audio.plays, (go.rigidbody.useGravity ? " gravity" : "") + (material == null ? "" : " material " + material.name)));
		}
	}

	static void Load(int level)
	{
		// Reset first so a refused level is not asked for again at the end of every frame.
		Application.levelToLoad = -1;
		// Only scenes 0 to 2 are built; a higher level leaves the current scene running.
		if (level > 2)
		{
			Console.WriteLine("no scene " + level);
			return;
		}
		// Clearing these four drops the old scene's objects, starts, schedules and recorded
		// InvokeRepeating calls, so none of them reaches the new scene; the scripts' static fields
		// are kept.
		GameObject.scene.Clear();
		started.Clear();
		scheduled.Clear();
		MonoBehaviour.invoked.Clear();
		GameObject camera = Add("Main Camera", "MainCamera", 0, 0);
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		if (level == 0)
		{
			if (olderMenu)
			{
				camera.AddComponent<jsMainMenu>();
			}
			else
			{
				camera.AddComponent<jsMainMenu2>();
			}
			// Scene 0 is just the camera and a menu script.
			return;
		}
		// Score markers and jsCountDown on the camera are shared by both rounds.
		Rigidbody plus1 = Prefab("Plus1", "Untagged");
		plus1.gameObject.AddComponent<jsPlusAndMinus>();
		Rigidbody minus1 = Prefab("Minus1", "Untagged");
		minus1.gameObject.AddComponent<jsPlusAndMinus>();
		camera.AddComponent<jsCountDown>();
		if (level == 1)
		{
			BuildCannons(camera, plus1, minus1);
		}
		else
		{
			BuildSubmarine(camera, plus1, minus1);
		}
	}

	static void BuildCannons(GameObject camera, Rigidbody plus1, Rigidbody minus1)
	{
		Rigidbody cannonball = BlueShot("Cannonball", plus1);
		Rigidbody bigCannonball = BlueShot("BigCannonball", plus1);
		Rigidbody redCannonball = Prefab("RedCannonball", "Untagged");
		redCannonball.gameObject.AddComponent<jsRedBullet>().minus1 = minus1;
		Rigidbody heliBullet = Prefab("HeliBullet", "Untagged");
		heliBullet.gameObject.AddComponent<jsHeliBullet>().minus1 = minus1;
		Rigidbody heli = Prefab("Heli", "Heli");
		// Stays kinematic until a shot turns it into a falling body, as the helicopter test
		// expects.
		heli.isKinematic = true;
		heli.gameObject.AddComponent<jsHeli>().bullet = heliBullet;
		Rigidbody timeBonus = Prefab("TimeBonus", "Untagged");
		timeBonus.gameObject.AddComponent<jsTimeBonus>();
		Rigidbody bombBonus = Prefab("BombBonus", "Untagged");
		bombBonus.gameObject.AddComponent<jsBombBonus>();

		jsCamera01 round = camera.AddComponent<jsCamera01>();
		round.timeBonus = timeBonus;
		round.bigBombBonus = bombBonus;
		round.Heli = heli;
		// Ground sits at y -10, the cannons at -9, the Divider at -8 and the AirDivider at 5.
		Add("Ground", "Untagged", 0, -10).AddComponent<jsGround>();
		Add("Divider", "Divider", 0, -8);
		Add("AirDivider", "AirDivider", 0, 5);
		Add("Background", "Untagged", 0, 0).AddComponent<jsBackground>();
		GameObject blue = Add("BlueCannon", "MyCannon", -8, -9);
		blue.AddComponent<jsBlueCannonController>();
		blue.AddComponent<jsBlueCannonPivotController>();
		jsBlueCannonShootingController blueShooting = blue.AddComponent<jsBlueCannonShootingController>();
		blueShooting.cannonball = cannonball;
		blueShooting.bigCannonball = bigCannonball;
		GameObject red = Add("RedCannon", "RedCannon", 8, -9);
		red.AddComponent<jsRedCannonController>();
		red.AddComponent<jsRedCannonPivotController>();
		red.AddComponent<jsRedCannonShootingController>().cannonball = redCannonball;
	}

	static Rigidbody BlueShot(string name, Rigidbody plus1)
	{
		// Both blue shots carry the tag GreenBullet, which the cannon round counts as active
		// bullets.
		Rigidbody shot = Prefab(name, "GreenBullet");
		jsBlueBullet bullet = shot.gameObject.AddComponent<jsBlueBullet>();
		bullet.materialX = new Material { name = "BlueSide" };
		bullet.materialY = new Material { name = "AirSide" };
		bullet.plus1 = plus1;
		return shot;
	}

	static void BuildSubmarine(GameObject camera, Rigidbody plus1, Rigidbody minus1)
	{
		Rigidbody waterBomb = Prefab("WaterBomb", "WaterBomb");
		waterBomb.gameObject.AddComponent<jsWaterBomb>();
		Rigidbody waterBomb2 = Prefab("WaterBomb2", "WaterBomb2");
		waterBomb2.gameObject.AddComponent<jsWaterBomb2>();
		Rigidbody subBullet = Prefab("SubBullet", "SubBullet");
		jsSubBullet bullet = subBullet.gameObject.AddComponent<jsSubBullet>();
		bullet.materialX = new Material { name = "LeftSide" };
		bullet.materialY = new Material { name = "RightSide" };
		bullet.materials = new Material[2];
		bullet.plus1 = plus1;
		bullet.minus1 = minus1;

		jsCamera02 round = camera.AddComponent<jsCamera02>();
		round.waterBomb = waterBomb;
		round.waterBomb2 = waterBomb2;
		// The sub starts left of the middle at x -8.
		GameObject sub = Add("Sub", "Sub", -8, 0);
		jsSub subScript = sub.AddComponent<jsSub>();
		subScript.plus1 = plus1;
		subScript.minus1 = minus1;
		sub.AddComponent<jsSubShootingController>().subBullet = subBullet;
	}

	static GameObject Add(string name, string tag, float x, float y)
	{
		// The constructor attaches the standard components; joining the scene list makes the
		// object findable and messaged.
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		GameObject.scene.Add(go);
		return go;
	}

	/// <summary>
	/// A prefab is kept out of the scene: no tag look-up finds it and it gets no messages.
	/// </summary>
	static Rigidbody Prefab(string name, string tag)
	{
		// Never put in GameObject.scene; Instantiate copies it there with all its components.
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go.rigidbody;
	}
}
