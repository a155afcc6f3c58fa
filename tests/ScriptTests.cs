using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the engine stand-in's state is static, so these run one after another in one class
public class ScriptTests
{
	// level 4 as the scene joins Timer and GameController, after its first frame
	static Timer Level () {
		// ControlManager.reached is static and would carry over from an earlier test, so it is
		// reset with the level. The zero-length frame runs Start, where GameController hands Timer
		// its 120 s.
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
		// Rounding keeps the frame count whole even when seconds × 10 is not exact in float, so
		// 109.8 gives 1098 frames.
		for (int i = 0; i < Mathf.RoundToInt(seconds * 10); i++) Engine.Frame(0.1f);
	}

	static GameObject At (float x, float y, float z) {
		GameObject g = new GameObject("point");
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static string Shown () {
		return GameObject.Find("TimerText").GetComponent<Text>().text;
	}

	class GameOverCount : MonoBehaviour {
		public int received;
		void GameOverMessage (int reason) { received++; }
	}

	[Fact]
	public void CountdownEndsTheLevelOnceWhenItsTimeIsUp () {
		GameOverCount count = Level().gameObject.AddComponent<GameOverCount>();
		Run(10);
		Assert.Equal("110", Shown());
		Assert.Equal(10, PlayerPrefs.GetInt("Seconds"));
		// After 119.8 s in all the time is not yet up. The next 0.3 s passes the 120 s budget, and
		// the further 130 s must not send a second message.
		Run(109.8f);
		Assert.False(GameController.IsGameOver);
		Run(0.3f);
		Assert.True(GameController.IsGameOver);
		Run(130);
		Assert.Equal(1, count.received);
	}

	[Fact]
	public void TimerControlsMoveOrHoldTheElapsedTime () {
		Timer timer = Level();
		Run(10);
		timer.pause();
		Run(5);
		Assert.Equal("110", Shown());
		Assert.Equal(10, timer.GetElapsedTime());
		Assert.Equal(10, timer.GetElapsedSeconds(), 1);
		timer.resume();
		// Increment(3) and Decrement(1) take elapsed time from 10 to 8, so Increment removes
		// elapsed time. Increment(14) would then go below 0 and is expected to stop at 0.
		timer.Increment(3);
		timer.Decrement(1);
		Assert.Equal(8, timer.GetElapsedSeconds(), 1);
		timer.Increment(14);
		Assert.Equal(0, timer.GetElapsedSeconds(), 1);
		Run(1);
		timer.Decrement(17);
		Assert.Equal(0, timer.GetElapsedSeconds(), 1);
	}

	[Fact]
	public void CountdownStopsOnceTheGoalIsReached () {
		Level();
		Run(10);
		// Once reached is set, the countdown stays at 110 and the level never ends, even past its
		// 120 s budget.
		ControlManager.reached = true;
		Run(130);
		Assert.Equal("110", Shown());
		Assert.False(GameController.IsGameOver);
	}

	[Fact]
	public void TrafficVisitsItsWaypointsInOrderAndWraps () {
		Application.LoadLevel(4);
		Traffic car = At(0, 0, 0).AddComponent<Traffic>();
		car.gameObject.AddComponent<NavMeshAgent>();
		car.Targets = new[] { At(0, 0, 10), At(10, 0, 10) };
		List<GameObject> visited = new List<GameObject>();
		for (int i = 0; i < 60; i++) {
			Engine.Frame(0.1f);
			// temp is logged only when it changes, so visited lists the targets in the order they
			// were taken.
			if (visited.Count == 0 || car.temp != visited[visited.Count - 1]) visited.Add(car.temp);
		}
		Assert.Equal(new[] { car.Targets[0], car.Targets[1], car.Targets[0] }, visited.GetRange(0, 3));
	}

	[Fact]
	public void TrailerCentreOfMassFollowsCenterMass () {
		Application.LoadLevel(4);
		Trailer trailer = At(0, 0, 0).AddComponent<Trailer>();
		Rigidbody body = trailer.gameObject.AddComponent<Rigidbody>();
		trailer.center_mass = new Vector3(0, -1, -2);
		Engine.Frame(0.1f);
		// The second frame checks that a later change is copied across too, not just the first
		// value.
		trailer.center_mass = new Vector3(1, 0, 0);
		Engine.Frame(0.1f);
		Assert.Equal(trailer.center_mass, body.centerOfMass);
	}

	static wheelRotation Truck (string material) {
		Application.LoadLevel(4);
		new GameObject("body").AddComponent<Renderer>().materials = new[] { new Material { name = "Glass" }, new Material { name = material } };
		wheelRotation wheels = At(0, 0, 0).AddComponent<wheelRotation>();
		wheels.transform.localScale = new Vector3(2, 3, 4);
		wheels.gameObject.AddComponent<Rigidbody>();
		wheels.Wheel = wheels.gameObject.AddComponent<WheelCollider>();
		wheels.Wheel.rpm = 10;
		wheels.Wheels = new[] { wheels.transform };
		wheels.COM = At(1, 0.5f, -1).transform;
		return wheels;
	}

	[Fact]
	public void TruckTakesItsCentreOfMassPaintAndWheelSpin () {
		wheelRotation wheels = Truck("TruckII_Texture");
		Engine.Frame(0.5f);
		// Scale (2, 3, 4) times the marker at (1, 0.5, -1) gives (2, 1.5, -4).
		Assert.Equal(new Vector3(2, 1.5f, -4), wheels.rigidbody.centerOfMass);
		Assert.Equal("TruckPaint1", GameObject.Find("body").renderer.materials[1].mainTexture.name);
		Assert.Equal(60, wheels.transform.eulerAngles.x);
		// LoadLevel does not clear PlayerPrefs, so this value reaches the next truck and turns its
		// paint to TruckPaint2.
		PlayerPrefs.SetInt("CurrentTexture", 1);
		wheels = Truck("TruckII_Texture");
		Engine.Frame(0);
		Assert.Equal("TruckPaint2", wheels.GiveCurrentMaterial().mainTexture.name);
		Assert.Null(Truck("Chrome").GiveCurrentMaterial());
	}

	[Fact]
	public void IntroCameraMovesAlongItsPathLookingAheadAndStopsAtTheEnd () {
		Application.LoadLevel(4);
		cameraAnimate fly = At(0, 0, 0).AddComponent<cameraAnimate>();
		fly.path = fly.gameObject.AddComponent<iTweenPath>();
		fly.path.pathName = "Intro";
		fly.path.nodes = new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 10, 0) };
		// SetItweenPath is called directly, without frames, so the camera advances per call. After
		// 500 calls it sits at the middle node, facing up toward the last one.
		for (int i = 0; i < 500; i++) fly.SetItweenPath();
		Assert.True(Vector3.Distance(new Vector3(10, 0, 0), fly.transform.position) < 0.1f);
		Assert.True(Vector3.Distance(new Vector3(0, 1, 0), fly.transform.forward) < 0.1f);
		for (int i = 0; i < 600; i++) fly.SetItweenPath();
		Vector3 end = fly.transform.position;
		fly.SetItweenPath();
		Assert.Equal(end, fly.transform.position);
		Assert.True(Vector3.Distance(new Vector3(10, 10, 0), end) < 0.1f);
	}

	[Fact]
	public void UtilsMapsTheLayoutOntoTheScreenAndReadsTheBackKey () {
		Screen.width = 1920;
		Screen.height = 1080;
		// 400 becomes 960 at width 1920 and 120 becomes 270 at height 1080, the ratios of 1920 /
		// 800 and 1080 / 480. The new screen size stays set after this test.
		Assert.Equal(960f, Utils.percX(400));
		Assert.Equal(960f, Utils.getX(400));
		Assert.Equal(270f, Utils.percY(120));
		Assert.Equal(270f, Utils.getY(120));
		Input.keysDown.Add(KeyCode.Escape);
		Assert.True(new Utils().isBackKeyPressed());
		Input.keysDown.Clear();
		Assert.False(new Utils().isBackKeyPressed());
	}
}
