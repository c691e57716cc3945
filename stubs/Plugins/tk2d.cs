// Stand-in for the 2D Toolkit asset: tk2dSprite, tk2dClippedSprite, tk2dTextMesh and
// tk2dSpriteCollectionData with the members the game's scripts use. Nothing is drawn: each keeps
// the colour, sprite, clip rect or text it is given.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public string[] spriteNames = new string[0];

	/// <summary>The index of the sprite with that name, or -1.</summary>
	public int GetSpriteIdByName(string name) => Array.IndexOf(spriteNames, name);
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public int SortingOrder;
	public int spriteId;
	public tk2dSpriteCollectionData Collection;

	public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Rect ClipRect = new Rect(0f, 0f, 1f, 1f);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}
