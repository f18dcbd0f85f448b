// Stand-in for 2D Toolkit's sprite: a colour, a flip, and a current sprite out of the sprite's own
// list of names. Nothing is drawn; it brings a MeshRenderer for the sorting order.
using System;
using UnityEngine;

[RequireComponent (typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
	public bool FlipY;
	public string[] names = new string[0];
	public int spriteId;

	/// <summary>The sprite's index in the list of names, or -1 when it has no such sprite.</summary>
	public int GetSpriteIdByName (string spriteName)
	{
		return Array.IndexOf (names, spriteName);
	}

	public void SetSprite (int id)
	{
		spriteId = id;
	}
}
