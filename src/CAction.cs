using UnityEngine;

/// <summary>
/// An action that runs over a duration once runAction is called, and then is done.
/// </summary>
public class CAction : MonoBehaviour {

	public bool isDone;

	protected float mDuration;
	protected bool mbRunning;
	private float mElapsed;

	public virtual void runAction()
	{
		mElapsed = 0;
		isDone = false;
		mbRunning = true;
	}

	/// <summary>
	/// Called each frame while running, with the part of the duration gone, 0 to 1.
	/// </summary>
	protected virtual void step(float progress) { }

	void Update()
	{
		if(!mbRunning)
			return;
		mElapsed += Time.deltaTime;
		float progress = mDuration > 0 ? Mathf.InverseLerp(0, mDuration, mElapsed) : 1;
		step(progress);
		if(progress >= 1)
		{
			mbRunning = false;
			isDone = true;
		}
	}
}
