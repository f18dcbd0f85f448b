// Small replacement for iTween's path component: a named list of nodes placed in the scene.
using System.Linq;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath (string requestedName)
	{
		var found = FindObjectsOfType<iTweenPath> ().FirstOrDefault (p => p.pathName == requestedName);
		return found == null ? null : found.nodes;
	}
}
