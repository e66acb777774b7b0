/*
 * Tracks damage on an enemy car. Each collision subtracts health based on the tags of this object
 * and of the object it hit, and spawns sparks while the car still runs. Once health reaches zero,
 * StopCar disables the car's driving and physics, spawns an explosion and reports the kill to the
 * LevelManager that Start looks up by tag.
 */
using UnityEngine;

public class DetectHit : MonoBehaviour {
	public float carHealth;
	public GameObject MainObj;
	public GameObject Explosion;
	public LevelManager levelScript;
	private float HealtVal;
	private bool isStop;
	public GameObject SparkParticle;

	// Use this for initialization
	void Start () {
		// An object tagged GameController with a LevelManager must exist, because StopCar calls
		// into levelScript.
		levelScript = GameObject.FindGameObjectWithTag ("GameController").GetComponent<LevelManager> ();
		HealtVal = carHealth;
	}

	// Update is called once per frame
	void Update () {
	
	}


	void OnCollisionEnter (Collision col)
	{
		Debug.Log ("carll l " + col.gameObject.name);
		// A player car moving slower than speed 1 causes no damage and no sparks. Other objects
		// skip this check.
		if (col.gameObject.tag == "PlayerCar" || col.gameObject.tag == "PlayerCar2" || col.gameObject.tag == "PlayerCar3" || col.gameObject.tag == "PlayerCar4") {			
			RCC_CarControllerV3 carController = col.gameObject.GetComponent<RCC_CarControllerV3>();
			if (carController.speed < 1) {				
				return;
			}
		}


		// Stronger player tags deal more damage, and higher AiCar numbers take less. For example,
		// AiCar4 hit by PlayerCar loses 0.02 here.
		if (gameObject.tag == "AiCar" && col.gameObject.tag == "PlayerCar") {
			carHealth -= .3f;

		} else if (gameObject.tag == "AiCar" && col.gameObject.tag == "PlayerCar2") {
			carHealth -= 1f;

		} else if (gameObject.tag == "AiCar" && col.gameObject.tag == "PlayerCar3") {
			carHealth -= 4f;

		} else if (gameObject.tag == "AiCar" && col.gameObject.tag == "PlayerCar4") {
			carHealth -= 5f;

		}


		if (gameObject.tag == "AiCar2" && col.gameObject.tag == "PlayerCar") {
			carHealth -= .2f;

		} else if (gameObject.tag == "AiCar2" && col.gameObject.tag == "PlayerCar2") {
			carHealth -= 0.5f;

		} else if (gameObject.tag == "AiCar2" && col.gameObject.tag == "PlayerCar3") {
			carHealth -= 3f;

		} else if (gameObject.tag == "AiCar2" && col.gameObject.tag == "PlayerCar4") {
			carHealth -= 5f;

		}


		if (gameObject.tag == "AiCar3" && col.gameObject.tag == "PlayerCar") {
			carHealth -= .1f;

		} else if (gameObject.tag == "AiCar3" && col.gameObject.tag == "PlayerCar2") {
			carHealth -= .2f;

		} else if (gameObject.tag == "AiCar3" && col.gameObject.tag == "PlayerCar3") {
			carHealth -= 1f;

		} else if (gameObject.tag == "AiCar3" && col.gameObject.tag == "PlayerCar4") {
			carHealth -= 5f;

		}


		if (gameObject.tag == "AiCar4" && col.gameObject.tag == "PlayerCar") {
			carHealth -= .02f;

		} else if (gameObject.tag == "AiCar4" && col.gameObject.tag == "PlayerCar2") {
			carHealth -= .5f;

		} else if (gameObject.tag == "AiCar4" && col.gameObject.tag == "PlayerCar3") {
			carHealth -= 1f;

		} else if (gameObject.tag == "AiCar4" && col.gameObject.tag == "PlayerCar4") {
			carHealth -= 2.5f;

		}
		// Every hit on a tagged AI car also costs a flat 0.2, even from walls, so AiCar4 hit by
		// PlayerCar loses 0.22 in total.
		if (gameObject.tag == "AiCar" || gameObject.tag == "AiCar2" || gameObject.tag == "AiCar3" || gameObject.tag == "AiCar4") {
			carHealth -= .2f;
		}


		if (!isStop) {
			Instantiate (SparkParticle, col.transform.position, transform.rotation);
		}


		if (carHealth <= 0) {
			StopCar ();

		}

	}
	void StopCar ()
	{
		// isStop makes this body run at most once, even if further hits keep health at or below
		// zero.
		if (!isStop) {
			isStop = true;
			MainObj.GetComponent<RCC_AICarController> ().enabled = false;
			MainObj.GetComponent<RCC_CarControllerV3> ().enabled = false;
			MainObj.GetComponent<Rigidbody> ().isKinematic = true;
			RCC_AIWaypointsContainer waypointsContainer = MainObj.GetComponent<RCC_AIWaypointsContainer> ();
			if (waypointsContainer != null) {
				waypointsContainer.enabled = false;
				Destroy (waypointsContainer);
			}
			levelScript.BlastEnemyCar ();
			Instantiate (Explosion, transform.position, transform.rotation);
			Explosion.SetActive (true);

			// The objective count is lowered before OnLevelCheck so that the check sees the new
			// value.
			levelScript.Objectives--;
			levelScript.OnLevelCheck ();
			levelScript.partiEmit ();
			// Clearing the tag makes later collisions skip every damage branch.
			gameObject.tag = "Untagged";
		}
	}

	void OnTriggerEnter ()
	{
	}
}
