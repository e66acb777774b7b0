// The start: plays Unity's part for one level. Arguments, all optional: the enemy car's tag, the
// player car's tag, the player car's speed and the number of collisions.
using UnityEngine;
using static System.Console;

string enemyTag = args.Length > 0 ? args[0] : "AiCar2";
string playerTag = args.Length > 1 ? args[1] : "PlayerCar3";
float speed = args.Length > 2 ? float.Parse (args[2]) : 10;
int collisions = args.Length > 3 ? int.Parse (args[3]) : 5;

LevelManager level = Scene.Controller ();
PlayerDetectHit player = Scene.PlayerCar (playerTag, speed);
DetectHit enemy = Scene.EnemyCar (enemyTag);
Scene.Start ();
for (int i = 1; i <= collisions; i++) {
	Scene.Collide (enemy.gameObject, player.gameObject);
	WriteLine ($"collision {i}: enemy health {enemy.carHealth:0.##}, player health {player.Playerhealth:0.##}, bar {player.heathbar.fillAmount:0.##}, Objectives {level.Objectives}");
}
string panel = level.LevelComplete.activeSelf ? "level complete" : level.LevelFailed.activeSelf ? "level failed" : "none";
WriteLine ($"GameStatus {GameManager.Instance.GameStatus}, panel {panel}");

for (int i = 0; i < 3; i++) {
	player.ChangeCam ();
	WriteLine ("camera " + System.Array.FindIndex (player.Cam, cam => cam.activeSelf));
}

GameObject timed = new GameObject ("Timed");
timed.AddComponent<DestoryTime> ();
timed.SendMessage ("Start");
GameObject.Tick (1f);
WriteLine ("after 1 s, in the scene: " + GameObject.scene.Contains (timed));
GameObject.Tick (.5f);
WriteLine ("after 1.5 s, in the scene: " + GameObject.scene.Contains (timed));
