/*
 * Drives each level through the host's text commands (levels, clicks, drags and waits) and asserts
 * on the positions, sprites, flags and counters that the scripts leave behind. One test class per
 * level loads that level in its constructor, and xUnit builds a new instance for each test, so
 * every test starts from a freshly loaded level. Several tests write fields on
 * GameManager.Instance, which is reached statically and so outlives one test; they reset those
 * fields before loading, or in a finally block.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	public MenuTests() { Run("level 0"); }

	[Fact]
	public void MusicPlaysItemsComeInAndButtonsReachTheirTargets()
	{
		Assert.True(Get("BgSound").GetComponent<AudioSource>().isPlaying);
		Run("wait 3.6");
		// Waiting 3.6 s lets the menu items finish coming in; these are their resting coordinates,
		// checked to three decimal places.
		Assert.Equal(-2.669262f, At("title").x, 3);
		Assert.Equal(-0.920358f, At("play").y, 3);
		Assert.Equal(-1.48f, At("rate").y, 3);
		// Run returns what the commands printed, so a click is checked by the text it produced.
		Assert.Contains("rate the game", Run("click rate rate"));
		Assert.Contains("more games", Run("click fun fun"));
		Run("click play play");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PlayDoesNothingWhileTheExitDialogIsOpen()
	{
		// The flag is set straight on the shared instance and cleared in finally, so a failed
		// click cannot leave the dialog flag on for the tests that follow.
		GameManager.Instance.b_ExitDialogEnable = true;
		try
		{
			Run("click play play");
		}
		finally
		{
			GameManager.Instance.b_ExitDialogEnable = false;
		}
		Assert.Equal(0, Application.loadedLevel);
	}
}

public class CuttingTests : Play
{
	public CuttingTests() { Run("level 1"); }

	[Fact]
	public void CutterDroppedInItsBoxCutsAcrossAndTheCutItemShows()
	{
		// The drop point lies inside the cutter's box; f2 stays hidden until the cut has run for
		// 3.2 s.
		Run("drag cutter -2.5 -1.8");
		Assert.False(Get("f2").activeSelf);
		Run("wait 3.2");
		Assert.True(Get("f2").activeSelf);
		Assert.Equal(-8f, At("f1").x);
		Assert.Equal(0f, At("cutter").y);
	}

	[Fact]
	public void ThreeDropsOfTheCuttersTakeTheWoodThroughItsStagesInOrder()
	{
		// Stages 1 to 3. After stages 1 and 2 the Cutters keep their Drag and return to x -3.547
		// unrotated; after stage 3 the Drag is gone and they rest at x -4.148, turned 332.38°.
		for (int stage = 1; stage < 4; stage++)
		{
			Run("drag Cutters -2.6 -1.4");
			Assert.Equal("WoodPiece " + stage, Sprite("WoodPiece").spriteName);
			Assert.Equal(0f, Sprite("Arrow").color.a);
			Run("wait 1.1");
			Assert.False(Get("CutterSound").GetComponent<AudioSource>().isPlaying);
			Assert.Equal(stage < 3, Get("Cutters").GetComponent<Drag>() != null);
			Assert.Equal(stage < 3 ? -3.547102f : -4.147947f, At("Cutters").x, 3);
			Assert.Equal(stage < 3 ? 0f : 332.38f, Get("Cutters").transform.rotation.eulerAngles.z, 2);
		}
		// Loading level 6 and clicking replay must start the wood over, so the next drop shows
		// WoodPiece 1 again.
		Run("level 6", "click replay replay", "drag Cutters -2.6 -1.4");
		Assert.Equal("WoodPiece 1", Sprite("WoodPiece").spriteName);
	}

	[Fact]
	public void AStageCannotBeCompletedWhileTheOneBeforeItIsCutting()
	{
		// The second drop comes while the first cut is still running, so the wood stays at stage 1
		// and treeP2 stays false.
		Run("drag Cutters -2.6 -1.4", "drag Cutters -2.6 -1.4", "wait 1.1");
		Assert.Equal("WoodPiece 1", Sprite("WoodPiece").spriteName);
		Assert.False(GameManager.Instance.treeP2);
	}

	[Fact]
	public void AReleaseOutsideTheBoxBringsTheCuttersBack()
	{
		// A release at (-1, 0) misses the box: no cutting sound, the blade keeps its angle for the
		// next 0.5 s, and the cutters, arrow and wood show their starting state.
		Run("drag Cutters -1 0");
		Assert.False(Get("CutterSound").GetComponent<AudioSource>().isPlaying);
		float blade = Get("Blade").transform.rotation.eulerAngles.z;
		Run("wait 0.5");
		Assert.Equal(blade, Get("Blade").transform.rotation.eulerAngles.z);
		Assert.Equal(-3.547102f, At("Cutters").x, 3);
		Assert.Equal(1.259103f, At("Arrow").y, 3);
		Assert.Equal(10, Sprite("Cutters").SortingOrder);
		Assert.Null(Sprite("WoodPiece").spriteName);
		Run("drag Cutters -2.6 -1.4");
		Assert.Equal("WoodPiece 1", Sprite("WoodPiece").spriteName);
	}
}

public class CatchingTests : Play
{
	public CatchingTests() { Run("level 2"); }

	/// <summary>
	/// Each item is released 1.2 s after the one before and falls for about 1.3 s; the basket goes
	/// under it once the one before has landed.
	/// </summary>
	[Fact]
	public void CaughtItemsRaiseTheScoreAndTheBarAndNextShowsAfterTheLast()
	{
		// The first 0.6 s plus 1.15 s per round keeps each drag between one item's landing and the
		// next item's arrival.
		Run("wait 0.6");
		for (int i = 1; i < 21; i++)
			Run("wait 1.15", "drag basket " + Number(At("i" + i).x) + " -3.5");
		Run("wait 4");
		Assert.Equal(20, change_sprite.score);
		// Twenty items, so all of them must end up parented to the basket.
		Assert.Equal(20, Enumerable.Range(1, 20).Count(i => Get("i" + i).transform.parent == Get("basket").transform));
		// The bar's clip height follows the score: 20 catches give 20 / 14 ≈ 1.429.
		Assert.Equal(20 / 14f, Get("bar2").GetComponent<tk2dClippedSprite>().ClipRect.height, 3);
		Assert.Equal(3.94f, At("next").x, 2);
		Assert.Equal(8f, At("restart").x);
	}

	[Fact]
	public void TheBasketMovesOnlySidewaysAndFewCatchesBringRestart()
	{
		// The drag asks for y 2, yet the basket stays at y -3.5 while reaching x 6.
		Run("drag basket 6 2", "wait 29");
		Assert.Equal(6f, At("basket").x, 3);
		Assert.Equal(-3.5f, At("basket").y);
		Assert.Equal(0, change_sprite.score);
		Assert.Equal(2.6f, At("restart").x, 2);
		Assert.Equal(3.94f, At("next").x, 2);
	}

	[Fact]
	public void ACaughtItemRidesTheBasketAndScoresOnce()
	{
		// After 1.15 s the basket goes under i1; after 1.5 s more the item has landed and lost its
		// Rigidbody2D and CircleCollider2D.
		Run("wait 1.15", "drag basket " + Number(At("i1").x) + " -3.5", "wait 1.5");
		Assert.Equal(1, change_sprite.score);
		Assert.Null(Get("i1").GetComponent<Rigidbody2D>());
		Assert.Null(Get("i1").GetComponent<CircleCollider2D>());
		// Moving the basket after the catch must not score again, and the item moves with it to
		// about x 6.
		Run("drag basket 6 -3.5");
		Assert.Equal(1, change_sprite.score);
		Assert.Same(Get("basket").transform, Get("i1").transform.parent);
		Assert.InRange(At("i1").x, 5f, 7f);
	}
}

public class BuildingTests : Play
{
	/// <summary>Where tool1 goes to bring its head (pivot) onto each of the first five nails.</summary>
	static readonly string[] firstNails = { "-0.12 0.68", "1.88 1.28", "3.88 1.28", "1.88 0.08", "3.88 0.08" };

	/// <summary>
	/// Each test starts once b1 is clicked and 7 s have passed.
	/// </summary>
	public BuildingTests() { Run("level 3", "click b1 part_come", "wait 7"); }

	/// <summary>
	/// Each spot is a drag and then 1.5 s; a further 2 s at the end lets the stage change settle.
	/// </summary>
	static void Hammer(params string[] spots)
	{
		foreach (var spot in spots)
			Run("drag tool1 " + spot, "wait 1.5");
		Run("wait 2");
	}

	[Fact]
	public void FromB1ThroughNailsGluePivotsAndDrillsToNext()
	{
		Assert.False(Get("b1").GetComponent<tk2dButton>().enabled);
		Hammer(firstNails);
		Run("drag glue 0.5 0.5", "wait 8");
		Assert.True(Sprite("part7").color.a >= 1);
		Assert.Equal(20, Sprite("hand6").SortingOrder);
		Run("drag tool1 -1.5 1", "wait 7");
		Assert.Equal("hammer3", Get("tool1").tag);
		Hammer("0.88 0.98", "2.88 0.98");
		Hammer("0.88 0.38", "1.88 0.38", "2.88 0.38");
		Hammer("0.88 -0.32", "2.88 -0.32");
		foreach (var nail in new[] { "nail1", "nail2", "nail3", "nail4", "nail5", "nail101", "nail102", "nail121", "nail122", "nail123", "nail161", "nail162" })
			Assert.Equal(0.6f, Get(nail).transform.localScale.x, 3);
		Assert.Equal("drill1", Get("drill").tag);
		Run("drag drill 0 0", "wait 4", "drag drill 0 0", "wait 4", "drag drill 0 0", "wait 3");
		Assert.Equal(3.94f, At("next").x, 2);
		Assert.True(Get("TaskP").GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void AStageDoesNotAdvanceWhileOneOfItsNailsIsLeft()
	{
		// Four of the five nails: the glue stays off screen at x 12 and the hammer keeps its tag
		// and resting place.
		Hammer(firstNails.Take(4).ToArray());
		Assert.Equal(12f, At("glue").x);
		Assert.Equal("hammer", Get("tool1").tag);
		Assert.Equal(4.06f, At("tool1").x, 2);
	}

	[Fact]
	public void AHammerReleasedAwayFromANailGoesBackAndCanBeDraggedAgain()
	{
		Run("drag tool1 -5 -3");
		Assert.Equal(4.06f, At("tool1").x, 2);
		Assert.Equal(1.8f, At("tool1").y, 2);
		// Index 0 is still true after a miss and false once that nail is hit.
		Assert.True(s3_build.step1Nails[0]);
		Hammer(firstNails[0]);
		Assert.Equal(0.6f, Get("nail1").transform.localScale.x, 3);
		Assert.False(s3_build.step1Nails[0]);
	}
}

public class PaintingTests : Play
{
	public PaintingTests() { Run("level 4"); }

	/// <summary>
	/// Tests read the button's enabled flag directly, since the host's click reads the same flag.
	/// </summary>
	static bool Enabled(string button) { return Get(button).GetComponent<tk2dButton>().enabled; }

	[Fact]
	public void AColourThenTheFourTapsLeaveBoat2InThatColourAndNextIn()
	{
		// "boat 2" chooses the yellow boat; 3.2 s lets the panel come in before the taps.
		Run("click paint boat 2", "wait 3.2");
		for (int i = 1; i < 5; i++)
			Run("click tap" + i + " tap " + i, "wait 2");
		Run("wait 1");
		Assert.Equal("yellow boat", Sprite("Boat2").spriteName);
		Assert.Equal(1f, Sprite("Boat2").color.a);
		Assert.Equal(3.94f, At("next").x, 2);
		Assert.True(Enabled("paint"));
		Assert.False(Enabled("tap1"));
	}

	[Fact]
	public void TapsWaitForThePanelPulseAndFadeBoat2OnceARound()
	{
		// A tap before any colour is chosen prints a disabled message and leaves Boat2 opaque.
		Assert.Contains("disabled", Run("click tap1 tap 1", "wait 2"));
		Assert.Equal(1f, Sprite("Boat2").color.a);
		Run("click paint boat 3");
		Assert.Contains("disabled", Run("click paint boat 1"));
		Assert.Equal(3, GameManager.Instance.paint);
		Run("wait 3.2");
		Assert.True(Enabled("tap1"));
		Run("click tap1 tap 1", "wait 2");
		// tap1's scale is saved after its own click stops its pulse; tap2 is still pulsing and
		// must change.
		float paused = Get("tap1").transform.localScale.x;
		float pulsing = Get("tap2").transform.localScale.x;
		Run("click tap1 tap 1", "wait 0.2");
		Assert.Equal(0.75f, Sprite("Boat2").color.a, 2);
		Assert.Equal(paused, Get("tap1").transform.localScale.x);
		Assert.NotEqual(pulsing, Get("tap2").transform.localScale.x);
	}
}

public class DecoratingTests : Play
{
	public DecoratingTests()
	{
		// The counters persist on the shared instance, so they are zeroed before the level reads
		// them.
		GameManager.Instance.baloon = GameManager.Instance.star = GameManager.Instance.tatoo = 0;
		Run("level 5");
	}

	[Fact]
	public void TheThreeButtonsShowBalloonStarAndStickerAndNextSlidesIn()
	{
		Run("click balloon change 1", "click star change 2", "click sticker change 3", "wait 1");
		Assert.Equal("1", Sprite("t1").spriteName);
		Assert.Equal("1 1", Sprite("t2").spriteName);
		Assert.Equal("1 2", Sprite("t3").spriteName);
		Assert.True(Get("t1").activeSelf && Get("t2").activeSelf && Get("t3").activeSelf);
		Assert.Equal(3.94f, At("next").x, 2);
	}

	[Fact]
	public void ACounterGoesFromSixToZeroAndHidesItsDecoration()
	{
		// Six clicks take the star counter to 6; the seventh wraps it to 0 and hides t2.
		for (int i = 0; i < 6; i++)
			Run("click star change 2");
		Assert.Equal("6 1", Sprite("t2").spriteName);
		Run("click star change 2");
		Assert.Equal(0, GameManager.Instance.star);
		Assert.False(Get("t2").activeSelf);
	}
}

public class FinalTests : Play
{
	[Fact]
	public void TheBoatShowsWhatWasChosenAndReplayAndHomeLoadTheirLevels()
	{
		GameManager.Instance.baloon = GameManager.Instance.star = GameManager.Instance.tatoo = 0;
		// Choices from levels 4 and 5 must carry into level 6: "boat 4" gives the green boat and
		// sticker 3 gives "1 2".
		Run("level 4", "click paint boat 4", "level 5", "click sticker change 3", "click next next", "wait 7");
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal("green boat", Sprite("Boat1").spriteName);
		Assert.Equal("1 2", Sprite("t3").spriteName);
		Assert.True(Get("t3").activeSelf);
		Assert.False(Get("t1").activeSelf);
		Assert.True(At("tk2dCamera").x > 0);
		Run("click replay replay");
		Assert.Equal(1, Application.loadedLevel);
		Run("level 6", "click home home");
		Assert.Equal(0, Application.loadedLevel);
	}
}
