// The start: plays Unity's part as host for the scripts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Prints only on whole seconds: each frame adds exactly 1/64 s, so every 64th frame lands on an
// integer and the float test holds.
void PrintFade() { if (Time.time % 1 == 0) Console.WriteLine($"{Time.time} s: fade alpha {iTween.cameraFade.alpha}"); }
// The first argument picks the scene, and no argument or an unknown one prints the usage line.
switch (args.FirstOrDefault())
{
	case "Logo":
		Logo_handler logo = Scenes.Logo(args.Contains("delPref"));
		string level = Application.loadedLevelName;
		// The callback gets each frame's start time, so the time 0 check fires only on the first
		// frame of a fresh process.
		Scenes.Run(7, time =>
		{
			if (time == 0 && args.Contains("G")) logo.G();
			// The assignment inside the message updates level, so each level change prints once.
			if (Application.loadedLevelName != level) Console.WriteLine($"level {level = Application.loadedLevelName} loaded at {time} s");
			PrintFade();
		});
		Console.WriteLine($"count_Plays {popup_OutOfMoves.count_Plays}, saved NO_CHANCE_LEFT {PlayerPrefs.GetInt(MySelectionController.NO_CHANCE_LEFT)}");
		break;
	case "fadeout":
		Scenes.Fadeout();
		Scenes.Run(2, time => PrintFade());
		break;
	case "Game" or "Help":
		Plyer_Control player = Scenes.Game(args[0]);
		// One frame runs Start on the new behaviours, so the printed car, shadow, trail and
		// particle reflect the set-up.
		Engine.Frame();
		// FindIndex gives -1 when no particle is active.
		Console.WriteLine($"car {player.Car.GetComponent<SpriteRenderer>().sprite.name}, shadow {player.shadow.GetComponent<SpriteRenderer>().sprite.name}, trail colour {player.Trail.GetComponent<TrailRenderer>().material["_Color"]}, trail particle {Array.FindIndex(player.trailParticle, p => p.activeSelf)} on");
		foreach (string arg in args.Skip(1))
		{
			// "count=N" sets the path count, and Substring(6) skips the prefix; any other argument
			// must parse as a float, which is the tap's y, or float.Parse throws.
			if (arg.StartsWith("count=")) player.GetComponent<PathDynamic>().count = int.Parse(arg.Substring(6));
			else Scenes.Tap(float.Parse(arg));
			Console.WriteLine($"{Time.time} s, {arg}: score {player.Score.GetComponent<Text>().text}, velocity {player.GetComponent<Rigidbody2D>().velocity}, speed {Plyer_Control.turnSpeed}, background {BgScroller.bgsped}, car {player.Car.transform.eulerAngles.z}, camera {player.mainCam.transform.eulerAngles.z}, level {Application.loadedLevelName}");
		}
		break;
	default:
		Console.WriteLine("usage: see README.md");
		break;
}

/// <summary>
/// Each method switches level first, because LoadLevel replaces the object list, and then builds
/// the objects the scene's scripts look for.
/// </summary>
public static class Scenes
{
	public static Logo_handler Logo(bool delPref)
	{
		Application.LoadLevel("Logo");
		Logo_handler logo = new GameObject("Logo", typeof(Logo_handler)).GetComponent<Logo_handler>();
		logo.delPref = delPref;
		return logo;
	}

	public static void Fadeout()
	{
		Application.LoadLevel("fadeout");
		new GameObject("fadeout", typeof(fadeout));
	}

	public static Plyer_Control Game(string level)
	{
		Application.LoadLevel(level);
		// The selected car is found by its tag; its sprite name ends in the saved CarSelect value,
		// which is 0 when unset.
		new GameObject("selected car", typeof(SpriteRenderer)) { tag = "car_selected" }.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "car " + PlayerPrefs.GetInt("CarSelect") };
		Plyer_Control player = new GameObject("player", typeof(Rigidbody2D), typeof(PathDynamic), typeof(Plyer_Control)).GetComponent<Plyer_Control>();
		player.Car = new GameObject("Car", typeof(SpriteRenderer));
		player.shadow = new GameObject("shadow", typeof(SpriteRenderer), typeof(GetParentShadow));
		player.Trail = new GameObject("Trail", typeof(TrailRenderer));
		player.Score = new GameObject("Score", typeof(Text));
		player.Score.SetActive(false);
		player.tap = new GameObject("tap");
		player.tapToTurn = new GameObject("tapToTurn");
		player.Awesome = new GameObject("Awesome");
		player.gotIt = new GameObject("gotIt");
		player.thumb = new GameObject("thumb");
		player.mainCam = new GameObject("mainCam");
		player.trailParticle = new GameObject[10];
		for (int i = 0; i < 10; i++) (player.trailParticle[i] = new GameObject("trailParticle")).SetActive(false);
		return player;
	}

	/// <summary>
	/// Frames run until Time.time reaches start + seconds, so Run(1) is 64 frames; afterFrame gets
	/// the time from before each frame.
	/// </summary>
	public static void Run(float seconds, Action<float> afterFrame = null)
	{
		for (float time = Time.time, end = time + seconds; time < end; time = Time.time)
		{
			Engine.Frame();
			afterFrame?.Invoke(time);
		}
	}

	public static void Tap(float y)
	{
		// Frame clears Input.touches, so only one frame sees this touch; the 0.5 s that follows
		// (32 frames) lets the tap's effects play out.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(0, y) } };
		Run(0.5f);
	}
}
