using UnityEngine;

/// <summary>
/// Moves its item from where it stands to _EndPos over _Duration seconds.
/// </summary>
public class MenuItemAnim : MonoBehaviour {

	public Vector3 _EndPos;
	public float _Duration = 0.25f;

	private Vector3 mStartPos;
	private float mTime;

	public void Begin()
	{
		mStartPos = transform.position;
		mTime = 0;
	}

	/// <summary>
	/// Moves the item on by deltaTime and answers whether it has arrived.
	/// </summary>
	public bool Step(float deltaTime)
	{
		mTime = System.Math.Min(mTime + deltaTime, _Duration);
		transform.position = Vector3.Lerp(mStartPos, _EndPos, _Duration > 0 ? mTime / _Duration : 1);
		return mTime >= _Duration;
	}
}
