/*
 * Counts the enemy cars left and shows the outcome: OnLevelCheck shows LevelFailed when GameStatus
 * is "Loose", otherwise LevelComplete once Objectives is at most zero, so a loss wins.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	// Enemy cars left to wreck.
	public int Objectives;
	public GameObject LevelComplete;
	public GameObject LevelFailed;
	public GameObject Particle;

	public void BlastEnemyCar () {
		GetComponent<AudioSource> ().Play ();
	}

	public void partiEmit () {
		Particle.SetActive (true);
	}

	// Called after each wreck.
	public void OnLevelCheck () {
		if (GameManager.Instance.GameStatus == "Loose") {
			LevelFailed.SetActive (true);
		} else if (Objectives <= 0) {
			LevelComplete.SetActive (true);
		}
	}
}
