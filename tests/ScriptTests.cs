using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the engine stand-in's state is static, so these run one after another in one class
public class ScriptTests
{
	// level 4 as the scene joins Timer and GameController, after its first frame
	static Timer Level () {
		Application.LoadLevel(4);
		ControlManager.reached = false;
		new GameObject("TimerText").AddComponent<Text>();
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<GameController>();
		Timer timer = cam.AddComponent<Timer>();
		Engine.Frame(0);
		return timer;
	}

	static void Run (float seconds) {
		for (int i = 0; i < Mathf.RoundToInt(seconds * 10); i++) Engine.Frame(0.1f);
	}

	static string Shown () {
		return GameObject.Find("TimerText").GetComponent<Text>().text;
	}

	[Fact]
	public void CountdownEndsTheLevelWhenItsTimeIsUp () {
		Level();
		Run(10);
		Assert.Equal("110", Shown());
		Assert.Equal(10, PlayerPrefs.GetInt("Seconds"));
		Run(109.8f);
		Assert.False(GameController.IsGameOver);
		Run(0.3f);
		Assert.True(GameController.IsGameOver);
	}
}
