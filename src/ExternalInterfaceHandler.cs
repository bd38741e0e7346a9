using UnityEngine;

/// <summary>
/// The bridge to the phone side: passes requests on and hands each answer to its callback, and shows
/// a full-screen ad when the game comes back from the background while that is on.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour {

	public delegate void ResponseCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	public static ExternalInterfaceHandler Instance;

	public eEXTERNAL_Build_Type BuildType;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;

	public bool IsUserSignedIn { get { return PhoneSide.isUserSignedIn; } }
	public bool IsMicOn { get { return PhoneSide.isMicOn; } }

	void Awake()
	{
		Instance = this;
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ResponseCallBack callBack)
	{
		string receivedStatus = PhoneSide.Request(reqType.ToString(), requestedId);
		if(callBack != null)
			callBack(reqType, requestedId, receivedStatus);
	}

	void OnApplicationPause(bool paused)
	{
		if(!paused && ExternalBackGroundAds == eEXTERNAL_BackGround_FullAds.Activate)
			SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "1", null);
	}
}
