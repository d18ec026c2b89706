using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, as Unity does: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts a scene the way the example does, on a fresh engine.</summary>
static class Play
{
	/// <summary>What Debug.Log and the ad stand-in printed since the start.</summary>
	public static readonly List<string> Lines = new List<string> ();

	public static void Start (string scene)
	{
		Host.Reset ();
		Lines.Clear ();
		Host.Output = Lines.Add;
		Scenes.Register ();
		Host.LoadScene (scene);
	}

	/// <summary>
	/// GamePlay as Home or Level leaves it ("Type" 1 endless, 2 challenge), with a repeatable track
	/// and the saved values given, after its first two frames.
	/// </summary>
	public static void GamePlay (int type, int seed, params (string, int)[] saved)
	{
		Start ("Home");
		Random.seed = seed;
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt (key, value);
		PlayerPrefs.SetInt ("Type", type);
		Host.LoadScene ("GamePlay");
		Host.Frames (2);
	}

	/// <summary>The first active object of that name; fails when there is none.</summary>
	public static GameObject Find (string name)
	{
		GameObject o = Host.Find (name);
		Assert.True (o != null, name + " is not active");
		return o;
	}

	public static T Get<T> () where T : Component
	{
		return Object.FindObjectOfType<T> ();
	}

	/// <summary>The game music that StartButton set playing.</summary>
	public static AudioSource Music ()
	{
		return (AudioSource)typeof(HUDController).GetField ("BgAudioSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (Get<HUDController> ());
	}

	public static void Tap (string name)
	{
		Assert.True (Host.Tap (name), name + " takes no tap");
	}

	/// <summary>Touches as the runner reaches each of the next turning points, from the point's own position.</summary>
	public static void TouchAtTurns (int turns)
	{
		Transform runner = Find ("Robo").transform;
		Transform point = Find ("TurningPoint").transform;
		Vector3 last = point.position;
		for (int i = 0; i < turns; i++) {
			for (int frames = 0; point.position == last || Vector2.Distance (runner.position, point.position) > 0.2f; frames++) {
				Assert.True (frames < 2000, "the runner never reached turning point " + i);
				Host.Frame ();
			}
			last = point.position;
			Host.Touch (500, 300);
		}
	}
}
