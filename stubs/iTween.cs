// small replacement for the iTween asset, which no registry serves: only the path members that
// cameraAnimate calls, with straight lines between the nodes
using System;
using UnityEngine;

public class iTweenPath : MonoBehaviour {
	public string pathName = "";
	public Vector3[] nodes;

	// the nodes of the loaded level's path of that name
	public static Vector3[] GetPath (string requestedName) {
		foreach (iTweenPath p in GameObject.All<iTweenPath>())
			if (p.pathName == requestedName) return p.nodes;
		return null;
	}
}

public class iTween {
	// the point that fraction along the path: 0 its first node, 1 its last
	public static Vector3 PointOnPath (Vector3[] path, float percent) {
		int sections = path.Length - 1;
		int i = Math.Min((int)(percent * sections), sections - 1);
		return path[i] + (path[i + 1] - path[i]) * (percent * sections - i);
	}

	public static void PutOnPath (GameObject target, Vector3[] path, float percent) {
		target.transform.position = PointOnPath(path, percent);
	}
}
