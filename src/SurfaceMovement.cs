using UnityEngine;

/// <summary>
/// The running surface, with the points where a player who fell in a hole comes back.
/// </summary>
public class SurfaceMovement : MonoBehaviour {

	public Transform[] resetPoints;

	private Vector3 mStartPosition;

	void Awake()
	{
		mStartPosition = transform.position;
	}

	/// <summary>
	/// Puts the surface back where it started.
	/// </summary>
	public void Init()
	{
		transform.position = mStartPosition;
	}
}
