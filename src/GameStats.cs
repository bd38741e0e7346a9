using UnityEngine;

/// <summary>
/// The running game's time, score and lives picked up, and the lives owned, saved as "Lifes".
/// </summary>
public class GameStats : MonoBehaviour {

	public static GameStats instance;

	public float gameTime;
	public int _myScore;
	public int _inGameLife;
	public int life;

	public GUIText gameTimeText;
	public GUIText lifeText;

	void Awake()
	{
		instance = this;
		life = PlayerPrefs.GetInt("Lifes");
		lifeText.text = life.ToString();
	}

	void Update()
	{
		if(StatusOfGame.instance.stateOfGame == StatusOfGame.gameState.RUNNING)
		{
			gameTime += Time.deltaTime;
			gameTimeText.text = ((int)gameTime).ToString();
		}
	}

	/// <summary>
	/// Adds lives to those owned, saves and shows them.
	/// </summary>
	public void AddLifes(int count)
	{
		life += count;
		PlayerPrefs.SetInt("Lifes", life);
		lifeText.text = life.ToString();
	}
}
