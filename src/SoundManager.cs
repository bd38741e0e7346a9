using UnityEngine;

/// <summary>
/// The background music: lowered behind the menus that stop the game, given back when it goes on.
/// </summary>
public class SoundManager : MonoBehaviour {

	public float _SlowVolume = 0.3f;

	private AudioSource mSource;
	private float mHighVolume;

	void Awake()
	{
		mSource = GetComponent<AudioSource>();
		mHighVolume = mSource.volume;
	}

	public void SetSlowVolume()
	{
		mSource.volume = _SlowVolume;
	}

	public void SetHighVolume()
	{
		mSource.volume = mHighVolume;
	}
}
