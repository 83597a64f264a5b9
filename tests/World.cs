using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Puts scene builders in the build list, loads one and makes scene objects.</summary>
static class World
{
	public static void Play(int index, params Action[] scenes)
	{
		SceneManager.scenesInBuildSettings.Clear();
		SceneManager.scenesInBuildSettings.AddRange(scenes);
		SceneManager.LoadScene(index);
		Engine.Run(1 / 60f);
	}

	public static Transform Make(string name, Transform parent = null)
	{
		Transform transform = new GameObject(name).transform;
		transform.parent = parent;
		return transform;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).gameObject.AddComponent<T>();
	}

	/// <summary>The logo scene: a sliding logo and a LevelAnimator marked as the logo scene.</summary>
	public static void Logo()
	{
		LighHamsterLogoAnimator logo = Add<LighHamsterLogoAnimator>("Logo");
		logo.startPosition = new Vector3(0, -5, 0);
		Add<LevelAnimator>("LevelAnimator").isLogoScene = true;
	}
}

/// <summary>
/// A small level: lights, two root cubes (one with a child cube and one with a blink), a block, a
/// piece on a staging page, a moving beam, a sign with a beam, two collider bases and pair
/// connectors, all under the LevelAnimator. The last one built is kept in last.
/// </summary>
class TestLevel
{
	public static TestLevel last;
	public LevelAnimator animator;
	public GameManagerScript manager;
	public Light main, point;
	public KostkaScript cube, parentCube;
	public NadKlocekScript block;
	public MoveBelkaScript belka;
	public KlocekScript piece;
	public CollidersBaseScript nearBase;
	public Transform level, button, blink, pair, single, logo;

	public static Action Builder(Action<TestLevel> setup = null, bool thanks = false)
	{
		return () => { last = new TestLevel(); last.Build(setup, thanks); };
	}

	void Build(Action<TestLevel> setup, bool thanks)
	{
		level = World.Make("Level");
		manager = World.Add<GameManagerScript>("GameManager", level);
		button = World.Make("StagingSwitch");
		World.Add<UIScript>("UI", level).stagingSwitchButton = button;
		main = World.Add<Light>("MainLight", level);
		main.gameObject.AddComponent<DirectionalLightMain>().intensity = 0.8f;
		point = World.Add<Light>("PointLight", level);
		MovingPointLightScript mover = point.gameObject.AddComponent<MovingPointLightScript>();
		mover.intensity = 1.5f;
		mover.endPosition = new Vector3(5, 0, 0);
		cube = World.Add<KostkaScript>("Cube", level);
		blink = World.Add<KostkaBlinkScript>("Blink", cube.transform).transform;
		parentCube = World.Add<KostkaScript>("ParentCube", level);
		World.Add<KostkaScript>("ChildCube", parentCube.transform);
		block = World.Add<NadKlocekScript>("Block", level);
		block.transform.localScale = new Vector3(2, 2, 2);
		belka = World.Add<MoveBelkaScript>("MoveBelka", level);
		World.Add<BeamHolder>("Beam", World.Add<SignScript>("Sign", level).transform);
		piece = World.Add<Collider>("Piece", World.Add<StagingPage>("Page", level).transform).gameObject.AddComponent<KlocekScript>();
		nearBase = World.Add<CollidersBaseScript>("NearBase", level);
		nearBase.transform.position = new Vector3(1, 0, 0);
		World.Add<CollidersBaseScript>("FarBase", level).transform.position = new Vector3(9, 0, 0);
		pair = World.Make("Pair", level);
		single = World.Make("Single", level);
		single.position = new Vector3(3, 0, 0);
		foreach (Transform connector in new[] { pair, World.Make("PairOther", level), single })
		{
			connector.gameObject.tag = LayersAndTags.Tag.PAIR_CONNECTOR;
		}
		if (thanks)
		{
			logo = World.Add<HamsterLogoAnimationScript>("HamsterLogo", level).transform;
		}
		animator = level.gameObject.AddComponent<LevelAnimator>();
		animator.isThanksForPlayingLevel = thanks;
		if (setup != null) setup(this);
	}
}
