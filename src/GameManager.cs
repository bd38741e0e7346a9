using UnityEngine;

/// <summary>
/// Holds the scene's game parts for the screens, and the revive flags of the current game.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance;

	public ObstacleCreation _ObstacleCreation;
	public SurfaceMovement _SurfaceMovement;
	public GameObject _GameTimeBG;
	public SoundManager _SoundManager;

	public bool isReviveUsed;
	public bool isVideoClick;

	void Awake()
	{
		instance = this;
	}
}
