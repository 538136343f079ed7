using UnityEngine;
using Xunit;

public class EffectTests : Play
{
	static float Probe(GameObject moved, string probe)
	{
		switch (probe)
		{
			case "alpha": return moved.GetComponent<tk2dSprite>().color.a;
			case "x": return moved.transform.position.x;
			case "y": return moved.transform.position.y;
			case "angle": return moved.transform.rotation.eulerAngles.z;
			case "scale x": return moved.transform.localScale.x;
			default: return moved.transform.localScale.y;
		}
	}

	/// <summary>
	/// Each effect is added to the cutting level's Arrow, which nothing else moves. After that many
	/// seconds the probe reads the last value (unless NaN), and on the way it reached at least the
	/// peak. BlinkEffect's times are random: dark for 1 to 3 s, then lit.
	/// </summary>
	[Theory]
	[InlineData("BlinkEffect", "alpha", 0.9f, 0f, 0f)]
	[InlineData("BlinkEffect", "alpha", 3.05f, float.NaN, 1f)]
	[InlineData("LeftArrowEffect", "x", 1f, -3.547102f, -3.347102f)]
	[InlineData("DownArrowEffect", "y", 1f, 1.259103f, 1.459103f)]
	[InlineData("LoopRotate", "angle", 2f, 270f, 0f)]
	[InlineData("LoopRotate1", "angle", 2f, 180f, 0f)]
	[InlineData("Rotation", "angle", 1f, 165f, 0f)]
	[InlineData("ScaleBtnEffect", "scale x", 1f, 1f, 1.1f)]
	[InlineData("jelly_effect", "scale y", 2.6f, 1.1f, 1f)]
	[InlineData("jelly_effect2", "scale x", 3.9f, 1.16f, 1.16f)]
	public void EachLoopingEffectMovesItsObjectAsItsCommentSays(string effect, string probe, float seconds, float last, float peak)
	{
		Run("level 1", "add Arrow " + effect);
		var arrow = GameObject.Find("Arrow");
		float highest = float.MinValue;
		// One frame starts the effect, then its tween runs.
		for (int frame = 0; frame <= seconds / Engine.deltaTime + 0.5f; frame++)
		{
			Engine.Frame();
			highest = System.Math.Max(highest, Probe(arrow, probe));
		}
		if (!float.IsNaN(last))
			Assert.Equal(last, Probe(arrow, probe), 0.01f);
		Assert.True(highest >= peak - 0.001f, effect + " peaked at " + highest);
	}
}
