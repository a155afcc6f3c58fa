/*
 * Sets up a camera holding Timer, GameController and an intro path, a painted truck with wheels
 * and a centre-of-mass marker, a trailer and a waypoint car. The loop then steps 0.1 s frames,
 * moves the camera along its path by hand once per frame, and prints each object's state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// the host's part: builds level 4 as its scene would hold it, then runs frames until game over
class Program
{
	static GameObject At (string name, float x, float y, float z) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static void Main () {
		// This call comes first because it empties the object list and resets the clock. It also
		// makes GameController pick entry 0 of TimerPerlevel, a 120 s budget.
		Application.LoadLevel(4);
		PlayerPrefs.SetInt("CurrentTexture", 1);
		Text text = new GameObject("TimerText").AddComponent<Text>();

		GameObject cam = new GameObject("Main Camera");
		Timer timer = cam.AddComponent<Timer>();
		cam.AddComponent<GameController>();
		iTweenPath intro = cam.AddComponent<iTweenPath>();
		intro.pathName = "Intro";
		intro.nodes = new[] { new Vector3(0, 10, -20), new Vector3(40, 10, -20), new Vector3(40, 10, 40) };
		cameraAnimate fly = cam.AddComponent<cameraAnimate>();
		fly.path = intro;

		// The second material must be named TruckII_Texture. The tests show that another name
		// makes GiveCurrentMaterial return null, and the printout reads its mainTexture.
		new GameObject("body").AddComponent<Renderer>().materials = new[] { new Material { name = "Glass" }, new Material { name = "TruckII_Texture" } };
		GameObject truck = new GameObject("truck");
		truck.transform.localScale = new Vector3(2, 2, 2);
		Rigidbody truckBody = truck.AddComponent<Rigidbody>();
		wheelRotation wheels = truck.AddComponent<wheelRotation>();
		wheels.Wheel = truck.AddComponent<WheelCollider>();
		wheels.Wheel.rpm = 25;
		wheels.Wheels = new[] { new GameObject("front wheel").transform, new GameObject("rear wheel").transform };
		// The tests scale this marker by the truck's localScale, so with a scale of 2 the centre
		// of mass becomes (0, -1, 0.6).
		wheels.COM = At("COM", 0, -0.5f, 0.3f).transform;

		GameObject trailer = new GameObject("trailer");
		Rigidbody trailerBody = trailer.AddComponent<Rigidbody>();
		trailer.AddComponent<Trailer>().center_mass = new Vector3(0, -1, -2);

		GameObject car = new GameObject("car");
		car.AddComponent<NavMeshAgent>();
		car.AddComponent<Traffic>().Targets = new[] { At("waypoint 1", 0, 0, 40), At("waypoint 2", 40, 0, 40), At("waypoint 3", 40, 0, 0) };

		for (int frame = 0; !GameController.IsGameOver; frame++) {
			// The zero first step runs every Start before time moves. After that, frame n falls at
			// about n × 0.1 s, so frame 300 is 30 s.
			Engine.Frame(frame == 0 ? 0 : 0.1f);
			fly.SetItweenPath();
			// a pause menu open from 30 s to 50 s
			if (frame == 300) timer.pause();
			// Holding the timer for 20 s moves game over from about 120 s to about 140 s.
			if (frame == 500) timer.resume();
			if (frame % 100 == 1 || GameController.IsGameOver)
				Console.WriteLine("{0,3:F0} s: countdown {1}, camera {2}, car {3}, wheel {4}, paint {5}, truck COM {6}, trailer COM {7}",
					Time.timeSinceLevelLoad, text.text, cam.transform.position, car.transform.position, wheels.Wheels[0].eulerAngles,
					wheels.GiveCurrentMaterial().mainTexture.name, truckBody.centerOfMass, trailerBody.centerOfMass);
		}
	}
}
