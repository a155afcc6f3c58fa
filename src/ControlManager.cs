using UnityEngine;

public class ControlManager : MonoBehaviour {
	// set true once the truck has reached its goal
	public static bool reached;
}
