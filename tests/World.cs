using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Puts scene builders in the build list, loads one and finds the level's objects.</summary>
static class World
{
	public static void Play(int index, params Action[] scenes)
	{
		SceneManager.scenesInBuildSettings.Clear();
		SceneManager.scenesInBuildSettings.AddRange(scenes);
		SceneManager.LoadScene(index);
		Engine.Run(1 / 60f);
	}

	/// <summary>The example's level, with setup run on it before its Awake.</summary>
	public static Action Level(Action<LevelAnimator> setup)
	{
		return () => { Scenes.Level(); setup(LevelAnimator.Get()); };
	}

	/// <summary>The object of that name under the level, active or not.</summary>
	public static Transform Find(string name)
	{
		return LevelAnimator.Get().GetComponentsInChildren<Transform>(true).First(t => t.gameObject.name == name);
	}

	public static float Scale(string name)
	{
		return Find(name).localScale.x;
	}

	public static float Intensity(string name)
	{
		return Find(name).GetComponent<Light>().intensity;
	}
}
