// The scene's part, played here in Unity's place: the objects a level holds, and the messages the
// engine sends them.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a level's objects into the shared GameObject.scene and delivers the engine's messages to
/// them. Controller makes the level manager with one objective and inactive result panels.
/// PlayerCar and EnemyCar both start from Car, which adds the controller with the given speed, a
/// Rigidbody and a waypoints container, and then they attach their hit script. Every object must
/// exist before Start, which reaches only what the scene holds at that moment.
/// </summary>
public static class Scene {
	public static LevelManager Controller () {
		GameObject controller = new GameObject ("LevelManager") { tag = "GameController" };
		controller.AddComponent<AudioSource> ();
		LevelManager level = controller.AddComponent<LevelManager> ();
		level.Objectives = 1;
		level.LevelComplete = Inactive ("LevelComplete");
		level.LevelFailed = Inactive ("LevelFailed");
		level.Particle = Inactive ("Particle");
		return level;
	}

	public static PlayerDetectHit PlayerCar (string tag, float speed) {
		GameObject car = Car ("PlayerCar", tag, speed);
		car.AddComponent<AudioSource> ();
		PlayerDetectHit hit = car.AddComponent<PlayerDetectHit> ();
		hit.Playerhealth = 10;
		hit.heathbar = new GameObject ("HealthBar").AddComponent<Image> ();
		hit.Explosion = Inactive ("Explosion");
		// Only Cam0 starts active, so the tests expect the first ChangeCam to show Cam1.
		hit.Cam = new [] { new GameObject ("Cam0"), Inactive ("Cam1"), Inactive ("Cam2") };
		return hit;
	}

	public static DetectHit EnemyCar (string tag) {
		GameObject car = Car ("EnemyCar", tag, 0);
		car.AddComponent<RCC_AICarController> ();
		DetectHit hit = car.AddComponent<DetectHit> ();
		hit.carHealth = 10;
		hit.MainObj = car;
		hit.Explosion = Inactive ("Explosion");
		hit.SparkParticle = Inactive ("Spark");
		return hit;
	}

	static GameObject Car (string name, string tag, float speed) {
		GameObject car = new GameObject (name) { tag = tag };
		car.AddComponent<RCC_CarControllerV3> ().speed = speed;
		car.AddComponent<Rigidbody> ();
		car.AddComponent<RCC_AIWaypointsContainer> ();
		return car;
	}

	static GameObject Inactive (string name) {
		GameObject obj = new GameObject (name);
		obj.SetActive (false);
		return obj;
	}

	public static void Start () {
		// The loop runs over a copy because a Start handler that creates objects would otherwise
		// change the list mid-loop and throw.
		foreach (GameObject obj in GameObject.scene.ToArray ()) {
			obj.SendMessage ("Start");
		}
	}

	// As Unity does, each of the two gets OnCollisionEnter with the other.
	public static void Collide (GameObject a, GameObject b) {
		a.SendMessage ("OnCollisionEnter", new Collision { gameObject = b });
		b.SendMessage ("OnCollisionEnter", new Collision { gameObject = a });
	}
}
