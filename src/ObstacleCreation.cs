using UnityEngine;

/// <summary>
/// The round's obstacles: each round starts without the stones of the last.
/// </summary>
public class ObstacleCreation : MonoBehaviour {

	public void Init()
	{
		cleanObstacles();
	}

	public void cleanObstacles()
	{
		foreach(GameObject stone in GameObject.FindGameObjectsWithTag("stone"))
			Destroy(stone);
	}
}
