using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
	[Fact]
	public void IntroHidesTheLevelThenScalesItInOneAfterAnotherUntilPlayable()
	{
		World.Play(1, World.Logo, TestLevel.Builder(), TestLevel.Builder());
		TestLevel l = TestLevel.last;
		Engine.Run(0.1f);
		Assert.Equal(0, l.cube.transform.localScale.x);
		Assert.Equal(0.001f, l.block.transform.localScale.x);
		Assert.Equal(0.001f, l.belka.transform.localScale.x);
		Assert.InRange(l.main.intensity, 0.01f, 0.5f);
		Assert.False(l.nearBase.gameObject.activeSelf);
		Assert.True(l.animator.IsAnimatingLevel());

		Engine.Run(0.7f);
		Assert.True(l.cube.transform.localScale.x > 0);
		Assert.Equal(0, l.parentCube.transform.localScale.x);

		Engine.Run(1.5f);
		Assert.False(l.animator.IsAnimatingLevel());
		Assert.Equal(1, l.cube.transform.localScale.x);
		Assert.Equal(1, l.parentCube.transform.localScale.x);
		Assert.Equal(2, l.block.transform.localScale.x);
		Assert.Equal(1, l.belka.transform.localScale.x);
		Assert.Equal(0.8f, l.main.intensity);
		Assert.Equal(1.5f, l.point.intensity);
		Assert.Equal(5, l.point.transform.localPosition.x);
		Assert.Same(l.nearBase, l.piece.collidersBase);
		Assert.False(l.nearBase.gameObject.activeSelf);
		Assert.True(l.pair.gameObject.activeSelf);
		Assert.False(l.single.gameObject.activeSelf);
		Assert.Equal(1, l.button.localScale.x);
	}

	[Fact]
	public void FinishSpinsTheLevelOutThenLoadsAndPlaysTheNextLevel()
	{
		World.Play(1, World.Logo, TestLevel.Builder(), TestLevel.Builder());
		TestLevel l = TestLevel.last;
		Engine.Run(2.5f);
		MasterAudio.played.Clear();
		l.animator.AnimateLevelFinish();
		Assert.True(l.animator.IsAnimatingLevel());
		Assert.Null(l.blink.parent);
		Assert.Contains(MasterAudio.played, s => s.StartsWith(AudioConfig.ANIMATE_LEVEL_VICTORY));

		Engine.Run(1.8f);
		Assert.Equal(0, l.cube.transform.localScale.x);
		Assert.Equal(0, l.parentCube.transform.localScale.x);
		Assert.Equal(0, l.belka.transform.localScale.x);
		Assert.Equal(0, l.level.GetComponentInChildren<BeamHolder>().transform.localScale.z);
		Assert.Equal(0, l.blink.localScale.x);
		Assert.Equal(0, l.main.intensity);
		Assert.Contains(MasterAudio.played, s => s.StartsWith(AudioConfig.ANIMATE_LEVEL_OUT_2));
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

		Engine.Run(0.3f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.NotSame(l.animator, LevelAnimator.Get());
		Engine.Run(2.5f);
		Assert.False(LevelAnimator.Get().IsAnimatingLevel());
		Assert.Equal(1, TestLevel.last.button.localScale.x);
	}

	[Fact]
	public void FinishingTheLastLevelLoadsTheFirst()
	{
		World.Play(2, World.Logo, TestLevel.Builder(), TestLevel.Builder());
		Engine.Run(2.5f);
		LevelAnimator.Get().AnimateLevelFinish();
		Engine.Run(2.5f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void FinishingTheThanksLevelBringsTheLogoInAndLoadsNothing()
	{
		World.Play(1, World.Logo, TestLevel.Builder(null, true));
		TestLevel l = TestLevel.last;
		Engine.Run(2.5f);
		Assert.Equal(0, l.logo.localScale.x);
		l.animator.AnimateLevelFinish();
		Engine.Run(3f);
		Assert.Equal(1, l.logo.localScale.x);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void LogoSceneGoesToTheFirstLevel()
	{
		World.Play(0, World.Logo, TestLevel.Builder());
		LevelAnimator.Get().NextLevel();
		Engine.Run(1 / 60f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void OutDelayAddsUpTheBeamsAndTopLevelCubes()
	{
		World.Play(1, World.Logo, TestLevel.Builder(l =>
		{
			World.Add<BeamHolder>("Beam2", World.Add<SignScript>("Sign2", l.level).transform);
			World.Add<BeamHolder>("Beam3", World.Add<SignScript>("Sign3", l.level).transform);
			World.Add<KostkaScript>("Cube3", l.level);
			World.Add<KostkaScript>("Cube4", l.level);
		}));
		Engine.Run(1 / 60f);
		Assert.Equal(0.6f, LevelAnimator.Get().GetAnimationOutDelay(), 4);
	}

	[Theory]
	[InlineData(true, false, 0.05f)]
	[InlineData(true, true, 0.01f)]
	public void SpeedUpShortensTheStagger(bool speedUp, bool superSpeedUp, float delayDelta)
	{
		World.Play(1, World.Logo, TestLevel.Builder(l =>
		{
			l.animator.speedUpAnimation = speedUp;
			l.animator.superSpeedUpAnimation = superSpeedUp;
		}));
		Engine.Run(1 / 60f);
		Assert.Equal(delayDelta * (1 / 1.5f + 2), LevelAnimator.Get().GetAnimationOutDelay(), 4);
	}

	[Fact]
	public void AnimablesSetTheOrderInsteadOfTheSceneSearch()
	{
		World.Play(1, World.Logo, TestLevel.Builder(l => l.animator.animables = new[] { l.block.transform, l.cube.transform }));
		TestLevel level = TestLevel.last;
		Engine.Run(0.8f);
		Assert.True(level.block.transform.localScale.x > 0.001f);
		Assert.Equal(0, level.cube.transform.localScale.x);
		Engine.Run(2f);
		Assert.False(level.animator.IsAnimatingLevel());
		Assert.Equal(1, level.cube.transform.localScale.x);
		Assert.Equal(0, level.parentCube.transform.localScale.x);
	}

	[Fact]
	public void ScreenshotModeParksBlocksAndDoesNotWaitForThem()
	{
		World.Play(1, World.Logo, TestLevel.Builder(l => l.manager.disableKlockiAppearenceForScreenshots = true));
		TestLevel level = TestLevel.last;
		Engine.Run(2.5f);
		Assert.Equal(3000, level.block.transform.position.x);
		Assert.Equal(0.001f, level.block.transform.localScale.x);
		Assert.False(level.animator.IsAnimatingLevel());
	}
}
