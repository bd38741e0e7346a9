using UnityEngine;

/// <summary>
/// The state of the round: starts it with a new player, pauses and resumes it, puts the player back
/// after a revive, stops it on a hit and ends it at game over.
/// </summary>
public class StatusOfGame : MonoBehaviour {

	public enum gameState
	{
		IDLE,
		RUNNING,
		PAUSED,
		DEAD,
		RESET_PLAYER
	}

	public static StatusOfGame instance;

	public gameState stateOfGame = gameState.IDLE;
	public GameObject other;
	public Vector3 playerCreatePosition;
	public GameObject onResetDestroy;
	public float deathTime;

	public GameObject _PlayerPrefab;
	public Transform _StartPoint;
	// Seconds between a revive and the player's return.
	public float _ResetDelay = 1;

	private gameState mPausedState;
	private GameObject mPlayer;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Starts a round: a new player at the start point, RUNNING.
	/// </summary>
	public void Init()
	{
		Destroy(mPlayer);
		playerCreatePosition = _StartPoint.position;
		mPlayer = (GameObject)Instantiate(_PlayerPrefab, playerCreatePosition, _StartPoint.rotation);
		stateOfGame = gameState.RUNNING;
	}

	public void OnGamePause()
	{
		mPausedState = stateOfGame;
		stateOfGame = gameState.PAUSED;
	}

	public void OnGameResume()
	{
		stateOfGame = mPausedState;
	}

	/// <summary>
	/// Sends the player through the reset step at the place where it stands.
	/// </summary>
	public void resetPlayerOnResume()
	{
		playerCreatePosition = mPlayer.transform.position;
		deathTime = Time.timeSinceLevelLoad;
		stateOfGame = gameState.RESET_PLAYER;
	}

	/// <summary>
	/// The player ran into hitObject: while running, the round stops and the revive screen opens.
	/// </summary>
	public void OnPlayerHit(GameObject hitObject)
	{
		if(stateOfGame != gameState.RUNNING)
			return;
		other = hitObject;
		Destroy(mPlayer);
		stateOfGame = gameState.DEAD;
		GUIScreenManager.instance.LoadScreen("LifeScreen");
	}

	/// <summary>
	/// Ends the round: one more attempt, the longest time kept, and the game-over screen.
	/// </summary>
	public void onGameOver()
	{
		stateOfGame = gameState.IDLE;
		PlayerPrefs.SetInt("Attempts", PlayerPrefs.GetInt("Attempts") + 1);
		if(GameStats.instance.gameTime > PlayerPrefs.GetFloat("BestTime"))
			PlayerPrefs.SetFloat("BestTime", GameStats.instance.gameTime);
		GUIScreenManager.instance.LoadScreen("GameOverScreen");
	}

	void Update()
	{
		if(stateOfGame == gameState.RESET_PLAYER && Time.timeSinceLevelLoad >= deathTime + _ResetDelay)
		{
			Destroy(onResetDestroy);
			onResetDestroy = null;
			Destroy(mPlayer);
			mPlayer = (GameObject)Instantiate(_PlayerPrefab, playerCreatePosition, Quaternion.identity);
			stateOfGame = gameState.RUNNING;
		}
	}
}
