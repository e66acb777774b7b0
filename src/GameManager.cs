public class GameManager {
	// The one instance, there without any scene.
	public static readonly GameManager Instance = new GameManager ();
	public string GameStatus;
}
