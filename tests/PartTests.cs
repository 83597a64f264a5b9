/*
 * Tests single scene components by building scenes from code with World.Play, advancing time with
 * Engine.Run, and checking component state. The level-number tests share the static number field,
 * which each NumberScene call overwrites, so the field holds the script of the scene loaded last.
 * This depends on tests running one at a time, as World's assembly attribute sets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vectrosity;
using Xunit;

public class PartTests
{
	static LevelNumberScript number;

	static void NumberScene()
	{
		// The Text is added before the script so GetComponent<Text> finds it. It starts fully
		// opaque, so a zero alpha seen later was set by the script.
		number = Scenes.Add<Text>("LevelNumber").gameObject.AddComponent<LevelNumberScript>();
		number.GetComponent<Text>().color = new Color(1, 1, 1, 1);
	}

	[Fact]
	public void LevelNumberStartsHiddenShowsTheLevelAndFades()
	{
		// Three identical scenes are loaded at index 1. With that index, SetLevelNumber(1) is
		// expected to show "2".
		World.Play(1, NumberScene, NumberScene, NumberScene);
		Engine.Run(1 / 30f);
		Text text = number.GetComponent<Text>();
		Assert.Equal(0, text.color.a);
		number.SetLevelNumber(1);
		Assert.Equal("2", text.text);
		number.FadeIn();
		Engine.Run(0.3f);
		Assert.Equal(1, text.color.a);
		number.FadeOut();
		Engine.Run(0.3f);
		Assert.Equal(0, text.color.a);
	}

	[Fact]
	public void LevelNumberWrapsAtBothEnds()
	{
		World.Play(1, NumberScene, NumberScene, NumberScene);
		Engine.Run(1 / 60f);
		// The assertions expect wrapping. From index 1, -1 shows "2". From index 2, the last of
		// three scenes, 1 shows "1".
		number.SetLevelNumber(-1);
		Assert.Equal("2", number.GetComponent<Text>().text);
		World.Play(2, NumberScene, NumberScene, NumberScene);
		Engine.Run(1 / 60f);
		number.SetLevelNumber(1);
		Assert.Equal("1", number.GetComponent<Text>().text);
	}

	[Fact]
	public void ArrowFadesToItsAlphaOrOut()
	{
		ArrowSpriteHelper arrow = null;
		World.Play(0, () => arrow = Scenes.Add<SpriteRenderer>("Arrow").gameObject.AddComponent<ArrowSpriteHelper>());
		// This is set before the first frame runs, so the script fades toward 0.6 rather than its
		// default.
		arrow.originalAlpha = 0.6f;
		Engine.Run(1 / 60f);
		arrow.ShowArrow(false);
		Engine.Run(0.25f);
		Assert.Equal(0, arrow.GetComponent<SpriteRenderer>().color.a);
		arrow.ShowArrow(true);
		Engine.Run(0.1f);
		// The range checks that after 0.1 s the alpha is partway, not jumped to 0.6.
		Assert.InRange(arrow.GetComponent<SpriteRenderer>().color.a, 0.1f, 0.59f);
		Engine.Run(0.15f);
		Assert.Equal(0.6f, arrow.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void LogoSnapsToItsStartThenSlidesToItsEnd()
	{
		World.Play(0, Scenes.Logo);
		Transform logo = Object.FindObjectOfType<LighHamsterLogoAnimator>().transform;
		Engine.Run(1 / 60f);
		// After one frame the logo sits near y = -5. After 1.1 s more it has reached 0.
		Assert.InRange(logo.localPosition.y, -5f, -4.8f);
		Engine.Run(1.1f);
		Assert.Equal(0, logo.localPosition.y);
	}

	[Fact]
	public void LightsDataKeepsColoursAndRotationsAsFloats()
	{
		LightsData data = new LightsData { directionalLightMainColor = new LightsData.ColorSerializer(), directionalLightMainRotation = new LightsData.QuaternionSerializer() };
		data.directionalLightMainColor.CLR = new Color(0.1f, 0.2f, 0.3f, 0.4f);
		data.directionalLightMainRotation.Fill(Quaternion.Euler(0, 90, 0));
		Assert.Equal(0.3f, data.directionalLightMainColor.b);
		Assert.Equal(0.4f, data.directionalLightMainColor.CLR.a);
		// The angle is compared to three decimals, since converting back to a quaternion and Euler
		// angles is inexact.
		Assert.Equal(90, data.directionalLightMainRotation.QTR.eulerAngles.y, 3);
	}

	[Fact]
	public void LineRunsThroughActiveMarkersAndItsFirstTwoFollowThem()
	{
		Transform[] markers = null;
		World.Play(0, () =>
		{
			LineScript line = Scenes.Add<LineScript>("Line");
			markers = Enumerable.Range(0, 4).Select(i => Scenes.Add<LinePointScript>("Point" + i, line.transform).transform).ToArray();
			for (int i = 0; i < 4; i++) markers[i].localPosition = new Vector3(i, 0, 0);
			// The inactive fourth marker is expected to be left out, giving three drawn points.
			markers[3].gameObject.SetActive(false);
		});
		Engine.Run(1 / 60f);
		VectorLine drawn = VectorLine.lines.Last();
		Assert.Equal(3, drawn.drawn.Count);
		Assert.Equal(Color.black, drawn.color);
		markers[1].localPosition = new Vector3(7, 0, 0);
		markers[2].localPosition = new Vector3(8, 0, 0);
		Engine.Run(1 / 60f);
		// Only the first two points follow their markers. The second moves to 7, but the third
		// stays at 2 although its marker moved to 8.
		Assert.Equal(7, drawn.drawn[1].x);
		Assert.Equal(2, drawn.drawn[2].x);
	}

	[Fact]
	public void StagingPagesNumberTheirPiecesAndSwitchTouch()
	{
		StagingPage[] pages = null;
		World.Play(0, () =>
		{
			Transform staging = Scenes.Make("Staging");
			pages = new[] { Scenes.Add<StagingPage>("Page0", staging), Scenes.Add<StagingPage>("Page1", staging) };
			pages[1].index = 1;
			foreach (StagingPage page in pages) Scenes.Add<Collider>("Piece", page.transform).gameObject.AddComponent<KlocekScript>();
		});
		Engine.Run(1 / 60f);
		KlocekScript piece = pages[1].GetComponentInChildren<KlocekScript>();
		Assert.Equal(1, piece.stagingPage);
		Assert.True(pages[0].IsVisible());
		Assert.False(pages[1].IsVisible());
		Assert.False(pages[1].IsClear());
		pages[1].SetIsVisible(false);
		Assert.False(piece.GetComponent<Collider>().enabled);
		// Detaching the piece from the page is what makes IsClear true.
		piece.transform.parent = null;
		Assert.True(pages[1].IsClear());
		pages[1].EditThisInEditor();
		Assert.Equal(20, pages[0].transform.localPosition.x);
		Assert.Equal(0, pages[1].transform.localPosition.x);
	}
}
