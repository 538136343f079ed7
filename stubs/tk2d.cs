// A plain stand-in for 2D Toolkit: sprites are names in a collection of blank sprites, nothing
// is drawn, and a button only carries the enabled flag that the host's click reads.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The names of a collection's sprites; a sprite's id is its place in the list.</summary>
public class tk2dSpriteCollectionData
{
	public List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name) { return spriteNames.IndexOf(name); }
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;
	public tk2dSpriteCollectionData Collection;
	/// <summary>The name of the sprite shown, kept so the host can print it.</summary>
	public string spriteName;

	public void SetSprite(int spriteId)
	{
		if (spriteId < 0 || spriteId >= Collection.spriteNames.Count)
			Debug.Log("tk2dSprite: no sprite with id " + spriteId + " on " + name);
		else
			spriteName = Collection.spriteNames[spriteId];
	}
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect;
}

public class tk2dButton : MonoBehaviour
{
}

/// <summary>There are no animations here: playing and stopping change nothing.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public void Play() { }
	public void Stop() { }
}

namespace tk2dRuntime.TileMap
{
	/// <summary>Drag1 imports this namespace and uses none of its types; this only lets the import resolve.</summary>
	internal class Placeholder { }
}
