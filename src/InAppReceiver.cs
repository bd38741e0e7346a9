using UnityEngine;

/// <summary>
/// Takes the answers of purchases: a pack of lives, or the removal of ads.
/// </summary>
public class InAppReceiver : MonoBehaviour {

	public int _LifePack = 5;

	public void UpdateReceivedStatus(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		if(receivedStatus != "true")
		{
			Debug.Log(reqType + " " + requestedId + ": the purchase did not go through");
			return;
		}
		if(reqType == eEXTERNAL_REQ_TYPE.InAppConsumable)
		{
			GameStats.instance.AddLifes(_LifePack);
		}
		else if(reqType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
		{
			CallBackAdsRemove callBack = GetComponent<CallBackAdsRemove>();
			callBack.SetButton(GameObject.Find("RemoveAds"));
			callBack.CallBackRemoveAds();
		}
	}
}
