using UnityEngine;
using System.Runtime.InteropServices;

public class GamePlugin 
{

	[DllImport("__Internal")]
	private static extern void _postScore(float score);
	
	[DllImport("__Internal")]
	private static extern void _login();
	
	[DllImport("__Internal")]
	private static extern void showScore();
	
	[DllImport("__Internal")]
	private static extern void _purchaseLifes();
	
	[DllImport("__Internal")]
	private static extern void _showAdds();
	
	[DllImport("__Internal")]
	private static extern void _hideAdds();

	public static void Login()
	{
		// Only iPhone, where the native functions are linked in, calls the native sign-in; every
		// other platform returns without doing anything, so no native library is needed there.
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		_login();

	}

	/// <summary>
	/// Always answers false, so callers treat ad removal as never bought.
	/// </summary>
	public static bool CheckRemoveAdsPurchase()
	{

		return (false);
	}
	
	public static void PostScore(float score)
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		_postScore(score);
	}

	public static void ShowLeaderBoard()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		showScore();
	}
	
	public static void PurchaseLifes()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		_purchaseLifes();
	}

	public static void showAdds()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		_showAdds();
	}
	public static void hideAdds()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		_hideAdds();
	}
}
