/*
 * Reads a level's text list one line at a time, making a GameObject for each line and applying
 * each following word to that object or, after a +Type word, to that component. A dictionary maps
 * each name to its object, so parent= and object-valued fields can point at other lines. Object
 * references are held back as actions and run once the whole file is read, so they may name lines
 * further down; every other setting is applied at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a level's scene from its list, scenes/N.txt. One object a line: its name, then its own
/// settings (parent=NAME pos=X,Y scale=X,Y rot=Z tag=TAG, and prefab for an object kept out of
/// the scene, to be copied), then components as +TypeName, each followed by field=value settings.
/// A value is a number, true or false, a word, X,Y[,Z] for a vector, R,G,B,A for a colour,
/// a,b,c for a list of words, X,Y;X,Y for a list of points, or an object's name.
/// </summary>
public static class SceneList
{
	public static void Build (int level)
	{
		var made = new Dictionary<string, GameObject> ();
		var references = new List<Action> ();
		string file = Path.Combine (AppContext.BaseDirectory, "scenes", level + ".txt");
		foreach (string line in File.ReadAllLines (file)) {
			string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words [0].StartsWith ("#")) {
				continue;
			}
			// A repeated name replaces the earlier entry, so any later reference by that name
			// reaches the last object made.
			var gameObject = made [words [0]] = new GameObject (words [0]);
			object settings = gameObject;
			foreach (string word in words.Skip (1)) {
				if (word.StartsWith ("+")) {
					Type type = Find (word.Substring (1));
					// A component already on the object is reused rather than added twice;
					// field=value words go to it until the next +Type word.
					settings = gameObject.GetComponent (type) ?? gameObject.AddComponent (type);
				} else if (word == "prefab") {
					Engine.Prefab (gameObject);
				} else {
					// Splits at the first '=' only, so a value may itself contain one.
					string[] pair = word.Split (new[] { '=' }, 2);
					Set (settings, pair [0], pair [1], made, references);
				}
			}
		}
		// Fills in the deferred object references now that every line's object exists.
		references.ForEach (set => set ());
	}

	static Type Find (string name)
	{
		// Looks in the GameManager assembly first, then in iTween's assembly under the bare name
		// and with the UnityEngine. prefix; if none of these finds the type, it throws an error
		// that names the component.
		return typeof(GameManager).Assembly.GetType (name) ?? typeof(iTween).Assembly.GetType (name)
			?? typeof(iTween).Assembly.GetType ("UnityEngine." + name) ?? throw new InvalidDataException ("no component " + name);
	}

	static void Set (object target, string key, string value, Dictionary<string, GameObject> made, List<Action> references)
	{
		var gameObject = target as GameObject;
		if (gameObject != null) {
			switch (key) {
			case "parent":
				// The parent setter keeps the world position, so the local position from an
				// earlier pos= is saved and put back; parent= must name an object from an earlier
				// line.
				Vector3 local = gameObject.transform.localPosition;
				gameObject.transform.parent = made [value].transform;
				gameObject.transform.localPosition = local;
				return;
			case "pos":
				gameObject.transform.localPosition = (Vector3)Parse (typeof(Vector3), value);
				return;
			case "scale":
				gameObject.transform.localScale = (Vector3)Parse (typeof(Vector3), value);
				return;
			case "rot":
				gameObject.transform.localRotation = Quaternion.Euler (0, 0, Number (value));
				return;
			case "tag":
				gameObject.tag = value;
				return;
			}
			throw new InvalidDataException ("no setting " + key + " for " + gameObject.name);
		}
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
		FieldInfo field = target.GetType ().GetField (key, flags);
		PropertyInfo property = target.GetType ().GetProperty (key, flags);
		// Only public instance members can be set, and a field of that name takes precedence over
		// a property.
		Type type = field != null ? field.FieldType : property != null ? property.PropertyType : throw new InvalidDataException ("no field " + key + " in " + target.GetType ().Name);
		Action set = () => {
			object parsed = type == typeof(GameObject) ? made [value] : Parse (type, value);
			if (field != null) {
				field.SetValue (target, parsed);
			} else {
				property.SetValue (target, parsed);
			}
		};
		if (type == typeof(GameObject)) {
			references.Add (set);
		} else {
			set ();
		}
	}

	internal static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static object Parse (Type type, string value)
	{
		string[] parts = value.Split (',');
		// Number parses with the invariant culture, so a dot is the decimal point whatever the
		// system locale.
		Func<int, float> n = i => Number (parts [i]);
		if (type == typeof(string)) {
			return value;
		}
		if (type == typeof(string[])) {
			return parts;
		}
		if (type == typeof(Vector3[])) {
			// Points are split at ';' and each is read as a Vector3, so 0,0;1,2 gives two points
			// with z 0.
			return value.Split (';').Select (point => (Vector3)Parse (typeof(Vector3), point)).ToArray ();
		}
		if (type == typeof(bool)) {
			return bool.Parse (value);
		}
		if (type == typeof(int)) {
			// An int is read as a float and cut toward zero, so 2.7 gives 2.
			return (int)n (0);
		}
		if (type == typeof(float)) {
			return n (0);
		}
		if (type == typeof(Vector2)) {
			return new Vector2 (n (0), n (1));
		}
		if (type == typeof(Vector3)) {
			// Two parts are enough, as in pos=1.5,-2, where z becomes 0.
			return new Vector3 (n (0), n (1), parts.Length > 2 ? n (2) : 0);
		}
		if (type == typeof(Color)) {
			return new Color (n (0), n (1), n (2), n (3));
		}
		throw new InvalidDataException ("no value of type " + type.Name);
	}
}
