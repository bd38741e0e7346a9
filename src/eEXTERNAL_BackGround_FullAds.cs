/// <summary>
/// Whether coming back from the background shows a full-screen ad.
/// </summary>
public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
	Deactivate
}
