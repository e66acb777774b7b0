/*
 * Drives the car scripts through Scene's messages and checks their effects on health, objectives,
 * components and panels. Each test builds cars on a fresh level, calls Scene.Start, then Collide.
 * Between hits it changes the player's controller speed or the enemy's tag to choose the damage
 * case. Timed removal is checked by moving the stub clock on with Tick.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is static: these run one at a time, each on a scene of its own.
public class CarCombatTests {
	readonly LevelManager level;

	public CarCombatTests () {
		// xUnit makes a new instance for each test, so this resets the static scene and status
		// that an earlier test left.
		GameObject.scene.Clear ();
		GameManager.Instance.GameStatus = null;
		level = Scene.Controller ();
	}

	[Fact]
	public void DestoryTimeRemovesItsObjectAfterOneAndAHalfSeconds () {
		GameObject timed = new GameObject ("Timed");
		timed.AddComponent<DestoryTime> ();
		timed.SendMessage ("Start");
		GameObject.Tick (1f);
		Assert.Contains (timed, GameObject.scene);
		GameObject.Tick (.5f);
		Assert.DoesNotContain (timed, GameObject.scene);
	}

	[Fact]
	public void EnemyCarTakesDamageByTagAndIsWreckedOnce () {
		DetectHit enemy = Scene.EnemyCar ("AiCar2");
		PlayerDetectHit player = Scene.PlayerCar ("PlayerCar3", 10);
		GameObject car = enemy.gameObject;
		Scene.Start ();
		Scene.Collide (car, player.gameObject);
		// From 10, one hit by the player car at speed 10 leaves 6.8.
		Assert.Equal (6.8f, enemy.carHealth, 4);
		// One Spark is the inactive one that EnemyCar made, and the other appears on the hit.
		Assert.Equal (2, GameObject.scene.Count (o => o.name == "Spark"));
		player.GetComponent<RCC_CarControllerV3> ().speed = .9f;
		Scene.Collide (car, player.gameObject);
		Assert.Equal (6.8f, enemy.carHealth, 4);
		// Anything that is not a player car still costs the flat 0.2.
		Scene.Collide (car, new GameObject ("Wall"));
		Assert.Equal (6.6f, enemy.carHealth, 4);
		player.GetComponent<RCC_CarControllerV3> ().speed = 1;
		// At speed 1, two more hits leave the car unwrecked, and the third wrecks it.
		Scene.Collide (car, player.gameObject);
		Scene.Collide (car, player.gameObject);
		Assert.Equal (1, level.Objectives);
		Scene.Collide (car, player.gameObject);
		Assert.False (car.GetComponent<RCC_AICarController> ().enabled);
		Assert.False (car.GetComponent<RCC_CarControllerV3> ().enabled);
		Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		Assert.Null (car.GetComponent<RCC_AIWaypointsContainer> ());
		Assert.True (level.GetComponent<AudioSource> ().isPlaying);
		Assert.True (level.Particle.activeSelf);
		Assert.True (level.LevelComplete.activeSelf);
		Assert.Equal ("Untagged", car.tag);
		// After the wreck, further hits change neither health nor the objective count.
		float wrecked = enemy.carHealth;
		Scene.Collide (car, player.gameObject);
		Assert.Equal (wrecked, enemy.carHealth);
		Assert.Equal (0, level.Objectives);
	}

	[Fact]
	public void EnemyCarWithoutWaypointsContainerIsStillWrecked () {
		DetectHit enemy = Scene.EnemyCar ("AiCar4");
		// Destroy with no delay runs Tick(0) at once, so the container is gone before Start.
		Object.Destroy (enemy.GetComponent<RCC_AIWaypointsContainer> ());
		enemy.carHealth = .1f;
		Scene.Start ();
		Scene.Collide (enemy.gameObject, new GameObject ("Wall"));
		Assert.Equal (0, level.Objectives);
		Assert.True (level.LevelComplete.activeSelf);
	}

	[Fact]
	public void PlayerCarTakesDamageBelowSpeed22AndLosesTheLevelAtZero () {
		PlayerDetectHit player = Scene.PlayerCar ("PlayerCar3", 10);
		GameObject enemy = Scene.EnemyCar ("AiCar3").gameObject;
		GameObject car = player.gameObject;
		// A player car need not carry AI waypoints.
		Object.Destroy (car.GetComponent<RCC_AIWaypointsContainer> ());
		Scene.Start ();
		Scene.Collide (enemy, car);
		// One point comes off 10, and the bar follows at 0.9.
		Assert.Equal (9f, player.Playerhealth);
		Assert.Equal (.9f, player.heathbar.fillAmount, 4);
		// At speed 22 the hit costs nothing, since damage applies only below 22.
		player.GetComponent<RCC_CarControllerV3> ().speed = 22;
		Scene.Collide (enemy, car);
		Assert.Equal (9f, player.Playerhealth);
		player.GetComponent<RCC_CarControllerV3> ().speed = 21;
		// Under this tag, two hits at speed 21 take the remaining 9 health to zero, and the first
		// leaves the status unset.
		enemy.tag = "AiCar4";
		Scene.Collide (enemy, car);
		Assert.Null (GameManager.Instance.GameStatus);
		Scene.Collide (enemy, car);
		Assert.Equal (0f, player.heathbar.fillAmount);
		Assert.True (car.GetComponent<AudioSource> ().isPlaying);
		Assert.False (car.GetComponent<RCC_CarControllerV3> ().enabled);
		Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal ("Loose", GameManager.Instance.GameStatus);
		Assert.True (level.LevelFailed.activeSelf);
		Assert.False (level.LevelComplete.activeSelf);
		Assert.Equal ("Untagged", car.tag);
	}

	[Fact]
	public void LevelCheckShowsNoPanelWhileObjectivesRemain () {
		// Objectives is still 1 from Scene.Controller and no loss is set, so neither panel shows.
		level.OnLevelCheck ();
		Assert.False (level.LevelComplete.activeSelf);
		Assert.False (level.LevelFailed.activeSelf);
	}

	[Fact]
	public void ChangeCamShowsCam1ThenCam2ThenCam0 () {
		PlayerDetectHit player = Scene.PlayerCar ("PlayerCar", 0);
		// Each string lists Cam0, Cam1 and Cam2 in order, with 1 for active and 0 for inactive.
		foreach (string views in new [] { "010", "001", "100" }) {
			player.ChangeCam ();
			Assert.Equal (views, string.Concat (player.Cam.Select (cam => cam.activeSelf ? 1 : 0)));
		}
	}
}
