using UnityEngine;

/// <summary>
/// On the player: reports what it runs into to StatusOfGame.
/// </summary>
public class PlayerHit : MonoBehaviour {

	void OnTriggerEnter(Collider hit)
	{
		StatusOfGame.instance.OnPlayerHit(hit.gameObject);
	}
}
