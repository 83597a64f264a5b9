using UnityEngine;

/// <summary>
/// The scenes of the build list, made in code where the editor would have made them: 0 the logo
/// scene, 1 a level, 2 the thanks-for-playing level. A level's objects stand under its
/// LevelAnimator, which is added last so that the objects' Awake keeps their scale before it hides
/// them.
/// </summary>
public static class Scenes
{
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

	public static void Logo()
	{
		Add<LighHamsterLogoAnimator>("Logo").startPosition = new Vector3(0, -5, 0);
		Add<LevelAnimator>("LevelAnimator").isLogoScene = true;
	}

	public static void Level()
	{
		Build(false);
	}

	public static void ThanksLevel()
	{
		Build(true);
	}

	/// <summary>
	/// Lights, two root cubes (one with a blink, one with a child cube), a block, a moving beam, a
	/// sign with a beam, a piece on a staging page, two collider bases, two pair connectors that
	/// meet and one alone.
	/// </summary>
	static void Build(bool thanks)
	{
		Transform level = Make("Level");
		Add<GameManagerScript>("GameManager", level);
		UIScript ui = Add<UIScript>("UI", level);
		ui.stagingSwitchButton = Make("StagingSwitch", ui.transform);
		Add<Light>("MainLight", level).gameObject.AddComponent<DirectionalLightMain>().intensity = 0.8f;
		MovingPointLightScript pointLight = Add<Light>("PointLight", level).gameObject.AddComponent<MovingPointLightScript>();
		pointLight.intensity = 1.5f;
		pointLight.endPosition = new Vector3(5, 0, 0);
		Add<KostkaBlinkScript>("Blink", Add<KostkaScript>("Cube", level).transform);
		Add<KostkaScript>("ChildCube", Add<KostkaScript>("ParentCube", level).transform);
		Add<NadKlocekScript>("Block", level).transform.localScale = new Vector3(2, 2, 2);
		Add<MoveBelkaScript>("MoveBelka", level);
		Add<BeamHolder>("Beam", Add<SignScript>("Sign", level).transform);
		Add<Collider>("Piece", Add<StagingPage>("Page", level).transform).gameObject.AddComponent<KlocekScript>();
		Add<CollidersBaseScript>("NearBase", level).transform.position = new Vector3(1, 0, 0);
		Add<CollidersBaseScript>("FarBase", level).transform.position = new Vector3(9, 0, 0);
		Transform connector = null;
		foreach (string name in new[] { "Pair", "PairOther", "Single" })
		{
			connector = Make(name, level);
			connector.gameObject.tag = LayersAndTags.Tag.PAIR_CONNECTOR;
		}
		connector.position = new Vector3(3, 0, 0);
		if (thanks)
		{
			Add<HamsterLogoAnimationScript>("HamsterLogo", level);
		}
		level.gameObject.AddComponent<LevelAnimator>().isThanksForPlayingLevel = thanks;
	}
}
