using UnityEngine;

/// <summary>
/// Gets the player lives: bought from the phone side, or one for a watched video.
/// </summary>
public class InAppLifeManager : MonoBehaviour {

	public void SetPlayerLifes()
	{
		InAppReceiver receiver = GameObject.Find("InAppReceiver").GetComponent<InAppReceiver>();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", receiver.UpdateReceivedStatus);
	}

	public void SetPlayerLifesForVideoAds()
	{
		GameStats.instance.AddLifes(1);
		GameManager.instance.isVideoClick = true;
	}
}
