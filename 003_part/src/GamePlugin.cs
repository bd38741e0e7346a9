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
		// Only Android calls the native sign-in; every other platform returns without doing
		// anything, so no native library is needed there.
		if(Application.platform==RuntimePlatform.Android)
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
		if(Application.platform==RuntimePlatform.Android)
		_postScore(score);
	}

	public static void ShowLeaderBoard()
	{
		if(Application.platform==RuntimePlatform.Android)
		showScore();
	}
	
	public static void PurchaseLifes()
	{
		if(Application.platform==RuntimePlatform.Android)
		_purchaseLifes();
	}

	public static void showAdds()
	{
		if(Application.platform==RuntimePlatform.Android)
		_showAdds();
	}
	public static void hideAdds()
	{
		if(Application.platform==RuntimePlatform.Android)
		_hideAdds();
	}
}
