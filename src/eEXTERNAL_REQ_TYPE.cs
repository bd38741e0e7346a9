/// <summary>
/// The requests that the game sends to the phone side.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Show_Video_Ads,
	SignIn,
	SignOut,
	InAppConsumable,
	InAppNonConsumable,
	Show_Score,
	Show_Achievement,
	Submit_Achievement,
	ShareScore,
	MicStatus,
	ApplicationQuit
}
