/*
 * Each test hands World.Play a build index and scene builders, then steps time with Engine.Run and
 * checks the results through scales, light intensities, active flags, the active build index, the
 * sounds asked for and the animator's busy flag. Tests that need a different level pass a
 * World.Level callback that changes the animator or adds objects before play.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
	[Fact]
	public void IntroHidesTheLevelThenScalesItInOneAfterAnotherUntilPlayable()
	{
		World.Play(1, Scenes.Logo, Scenes.Level, Scenes.ThanksLevel);
		Engine.Run(0.1f);
		// After 0.1 s nothing has grown yet: cubes sit at exactly 0, while the block and the
		// moving beam are held at 0.001.
		Assert.Equal(0, World.Scale("Cube"));
		Assert.Equal(0.001f, World.Scale("Block"));
		Assert.Equal(0.001f, World.Scale("MoveBelka"));
		// MainLight is only partly faded up toward its target of 0.8.
		Assert.InRange(World.Intensity("MainLight"), 0.01f, 0.5f);
		Assert.False(World.Find("NearBase").gameObject.activeSelf);
		Assert.True(LevelAnimator.Get().IsAnimatingLevel());

		Engine.Run(0.7f);
		Assert.True(World.Scale("Cube") > 0);
		// At 0.8 s Cube has started growing but ParentCube has not, so the cubes go in one after
		// another rather than together.
		Assert.Equal(0, World.Scale("ParentCube"));

		Engine.Run(1.5f);
		Assert.False(LevelAnimator.Get().IsAnimatingLevel());
		Assert.Equal(1, World.Scale("Cube"));
		Assert.Equal(1, World.Scale("ParentCube"));
		Assert.Equal(2, World.Scale("Block"));
		Assert.Equal(1, World.Scale("MoveBelka"));
		Assert.Equal(0.8f, World.Intensity("MainLight"));
		Assert.Equal(1.5f, World.Intensity("PointLight"));
		// PointLight has finished its 2 s move to its endPosition at x = 5.
		Assert.Equal(5, World.Find("PointLight").localPosition.x);
		// Piece sits at the origin under Page, so NearBase at x = 1 (distance 1) beats FarBase at
		// x = 9 (distance 9).
		Assert.Equal("NearBase", World.Find("Piece").GetComponent<KlocekScript>().collidersBase.gameObject.name);
		Assert.False(World.Find("NearBase").gameObject.activeSelf);
		// Pair and PairOther both stay at the origin, so each finds the other within 0.01 and
		// stays shown; Single was moved to x = 3, so it finds no partner and is hidden.
		Assert.True(World.Find("Pair").gameObject.activeSelf);
		Assert.False(World.Find("Single").gameObject.activeSelf);
		Assert.Equal(1, World.Scale("StagingSwitch"));
	}

	[Fact]
	public void FinishSpinsTheLevelOutThenLoadsAndPlaysTheNextLevel()
	{
		World.Play(1, Scenes.Logo, Scenes.Level, Scenes.Level);
		Engine.Run(2.5f);
		LevelAnimator solved = LevelAnimator.Get();
		Transform blink = World.Find("Blink");
		MasterAudio.played.Clear();
		solved.AnimateLevelFinish();
		Assert.True(solved.IsAnimatingLevel());
		// Blink is taken out of its cube as soon as the finish starts.
		Assert.Null(blink.parent);
		Assert.Contains(MasterAudio.played, s => s.StartsWith(AudioConfig.ANIMATE_LEVEL_VICTORY));

		Engine.Run(1.8f);
		Assert.Equal(0, World.Scale("Cube"));
		Assert.Equal(0, World.Scale("ParentCube"));
		Assert.Equal(0, World.Scale("MoveBelka"));
		Assert.Equal(0, World.Find("Beam").localScale.z);
		Assert.Equal(0, blink.localScale.x);
		Assert.Equal(0, World.Intensity("MainLight"));
		Assert.Contains(MasterAudio.played, s => s.StartsWith(AudioConfig.ANIMATE_LEVEL_OUT_2));
		// After 1.8 s the level is still on index 1, and the next level only loads 0.3 s later.
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

		Engine.Run(0.3f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.NotSame(solved, LevelAnimator.Get());
		Engine.Run(2.5f);
		Assert.False(LevelAnimator.Get().IsAnimatingLevel());
		Assert.Equal(1, World.Scale("StagingSwitch"));
	}

	[Fact]
	public void FinishingTheLastLevelLoadsTheFirst()
	{
		World.Play(2, Scenes.Logo, Scenes.Level, Scenes.Level);
		Engine.Run(2.5f);
		LevelAnimator.Get().AnimateLevelFinish();
		Engine.Run(2.5f);
		// Index 2 is the last of three builders, so NextLevel computes 3, and because 3 >= 3 it
		// falls back to 1.
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FinishingTheThanksLevelBringsTheLogoInAndLoadsNothing(bool pointLight)
	{
		// This runs with the point light on and off; in both cases, finishing the level grows
		// HamsterLogo from 0 to 1 and keeps index 1 active.
		World.Play(1, Scenes.Logo, () => { Scenes.ThanksLevel(); World.Find("PointLight").gameObject.SetActive(pointLight); });
		Engine.Run(2.5f);
		Assert.Equal(0, World.Scale("HamsterLogo"));
		LevelAnimator.Get().AnimateLevelFinish();
		Engine.Run(3f);
		Assert.Equal(1, World.Scale("HamsterLogo"));
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void LogoSceneGoesToTheFirstLevel()
	{
		World.Play(0, Scenes.Logo, Scenes.Level);
		LevelAnimator.Get().NextLevel();
		// A single frame is enough, because the pending load runs at the end of that frame.
		Engine.Run(1 / 60f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void OutDelayAddsUpTheBeamsAndTopLevelCubes()
	{
		World.Play(1, Scenes.Logo, World.Level(animator =>
		{
			Scenes.Add<BeamHolder>("Beam2", Scenes.Add<SignScript>("Sign2", animator.transform).transform);
			Scenes.Add<BeamHolder>("Beam3", Scenes.Add<SignScript>("Sign3", animator.transform).transform);
			Scenes.Add<KostkaScript>("Cube3", animator.transform);
			Scenes.Add<KostkaScript>("Cube4", animator.transform);
		}));
		Engine.Run(1 / 60f);
		// This level has three beams and four top-level cubes; 0.6 equals 0.1 × (3 / 1.5 + 4), the
		// same form as the expected value in the next test.
		Assert.Equal(0.6f, LevelAnimator.Get().GetAnimationOutDelay(), 4);
	}

	[Theory]
	[InlineData(true, false, 0.05f)]
	[InlineData(true, true, 0.01f)]
	public void SpeedUpShortensTheStagger(bool speedUp, bool superSpeedUp, float delayDelta)
	{
		World.Play(1, Scenes.Logo, World.Level(animator =>
		{
			animator.speedUpAnimation = speedUp;
			animator.superSpeedUpAnimation = superSpeedUp;
		}));
		Engine.Run(1 / 60f);
		// The plain level has one beam and two top-level cubes (Cube, ParentCube), hence 1 / 1.5 +
		// 2; with a step of 0.05 that gives about 0.1333.
		Assert.Equal(delayDelta * (1 / 1.5f + 2), LevelAnimator.Get().GetAnimationOutDelay(), 4);
	}

	[Fact]
	public void AnimablesSetTheOrderInsteadOfTheSceneSearch()
	{
		// Block is listed first, so it grows before Cube; ParentCube is not listed and stays at 0.
		World.Play(1, Scenes.Logo, World.Level(animator => animator.animables = new[] { World.Find("Block"), World.Find("Cube") }));
		Engine.Run(0.8f);
		Assert.True(World.Scale("Block") > 0.001f);
		Assert.Equal(0, World.Scale("Cube"));
		Engine.Run(2f);
		Assert.False(LevelAnimator.Get().IsAnimatingLevel());
		Assert.Equal(1, World.Scale("Cube"));
		Assert.Equal(0, World.Scale("ParentCube"));
	}

	[Fact]
	public void ScreenshotModeParksBlocksAndDoesNotWaitForThem()
	{
		World.Play(1, Scenes.Logo, World.Level(animator => GameManagerScript.Get().disableKlockiAppearenceForScreenshots = true));
		Engine.Run(2.5f);
		// In screenshot mode the block is parked at x = 3000 and left at 0.001, and the intro
		// still ends without waiting for it.
		Assert.Equal(3000, World.Find("Block").position.x);
		Assert.Equal(0.001f, World.Scale("Block"));
		Assert.False(LevelAnimator.Get().IsAnimatingLevel());
	}
}
