using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game's scripts: builds a level from its scene list, steps
/// frames and feeds the pointer on typed commands, and prints each event of the log as it happens.
/// </summary>
public class Host
{
	readonly TextWriter output;
	Vector3 pointer;
	bool down;

	public Host (TextWriter output)
	{
		this.output = output;
		Engine.sceneBuilder = SceneList.Build;
		Engine.logged = entry => output.WriteLine (entry);
	}

	public void Start (int level)
	{
		Engine.Start (level);
	}

	/// <summary>
	/// wait SECONDS | click NAME | press NAME | move X Y | release | look NAME
	/// </summary>
	public void Run (string command)
	{
		string[] words = command.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#")) {
			return;
		}
		// Of objects of the same name, one that can be pressed comes first.
		GameObject named = Engine.Objects ().Where (o => words.Length > 1 && o.name == words [1])
			.OrderBy (o => o.GetComponent<BoxCollider2D> () == null && o.GetComponent<BoxCollider> () == null).FirstOrDefault ();
		if ((words [0] == "click" || words [0] == "press" || words [0] == "look") && named == null) {
			output.WriteLine ("no object " + string.Join (" ", words.Skip (1)));
			return;
		}
		switch (words [0]) {
		case "wait":
			Engine.Run (SceneList.Number (words [1]));
			return;
		case "click":
			Point (Middle (named), true);
			Point (pointer, false);
			return;
		case "press":
			Point (Middle (named), true);
			return;
		case "move":
			Point (new Vector3 (SceneList.Number (words [1]), SceneList.Number (words [2]), 0), down);
			return;
		case "release":
			Point (pointer, false);
			return;
		case "look":
			output.WriteLine (Look (named));
			return;
		}
		output.WriteLine ("unknown command " + words [0] + "; commands: wait SECONDS, click NAME, press NAME, move X Y, release, look NAME");
	}

	void Point (Vector3 position, bool pressed)
	{
		pointer = position;
		down = pressed;
		Engine.Pointer (position, pressed);
	}

	static Vector3 Middle (GameObject target)
	{
		Vector3 center;
		Vector2 half;
		Component collider = (Component)target.GetComponent<BoxCollider2D> () ?? target.GetComponent<BoxCollider> ();
		if (collider == null) {
			return target.transform.position;
		}
		Engine.Box (collider, out center, out half);
		return center;
	}

	static string Look (GameObject target)
	{
		Transform transform = target.transform;
		var sprite = target.GetComponent<tk2dSprite> ();
		var renderer = target.GetComponent<Renderer> ();
		string spriteName = sprite == null || sprite.spriteId < 0 || sprite.spriteId >= sprite.names.Length ? "-" : sprite.names [sprite.spriteId];
		return target.name + ": position " + transform.position + " rotation " + transform.eulerAngles.z.ToString ("0.##") + " scale " + transform.lossyScale
			+ " parent " + (transform.parent == null ? "-" : transform.parent.name) + " sprite " + spriteName
			+ " alpha " + (sprite == null ? "-" : sprite.color.a.ToString ("0.###"))
			+ " order " + (renderer == null ? "-" : renderer.sortingOrder + (renderer.enabled ? "" : " (renderer off)"))
			+ " components " + string.Join (" ", target.GetComponents<Component> ().Select (c => c.GetType ().Name));
	}
}
