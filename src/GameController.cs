using UnityEngine;

public class GameController : MonoBehaviour {
	// seconds allowed per level, entry 0 for scene 4
	public static int[] TimerPerlevel = { 120, 150, 180 };
	public static bool IsGameOver;

	void Start () {
		IsGameOver = false;
		// the timer ends the level once its budget has passed
		GetComponent<Timer> ().SetTimeDuration (TimerPerlevel [Application.loadedLevel - 4]);
	}

	// sent by Timer when the time is up
	public void GameOverMessage (int reason) {
		IsGameOver = true;
	}
}
