/*
 * Drives the main menu. On wake it hides the banner ad, turns background ads on and shows or hides
 * buttons by build type. It then either shows only the settings button with the saved volume
 * applied, or sets the help and sound icons and the sign-in buttons from saved state. Once the
 * screen has settled, selections start a game or tutorial, toggle help and sound, open other
 * screens, or send sign-in, sign-out, purchase, score, achievement or quit requests. Sign-in
 * results return through GooglePlus.
 */
using UnityEngine;

public class MyHomeScreenManager : GUIItemsManager {
	
	public AudioClip buttonPressClip;
	public GameObject tempCube;
	
	
	public InAppReceiver _inAppReceiver;
	
	public GameObject _RemoveAds;
	public GameObject _RemoveAchivements;
	public GameObject _RemoveLeaderBoards;
	public GameObject _RemoveIAP;
	
	[SerializeField]
	private	GUITexture _HelpImage;
	[SerializeField]
	private	Texture2D[] _ImageArr;
	[SerializeField]
	private	GUITexture _SoundImage;
	[SerializeField]
	private	Texture2D[] _SoundImageArr;
	
	
	public GameObject _ReturnToMenu;
	
	public GameObject _SettingsBtn;
	public GameObject[] _mCustomBtns;
	
	
	public Texture txtrSignIn;
	public Texture TextrSignOut;
	
	public GameObject _SignIn;
	public GameObject _SignOut;
	
	private bool flgOnetime = false;
	
	public MyHomeScreenManager()
	{
	}
	
	
	void Awake()
	{
		Init();
		// Hidden before CustomType runs, so only the CustomWithQuit build, which turns it back on
		// there, shows the return-to-menu button.
		_ReturnToMenu.SetActive(false);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		
		CustomType();
		// The FreeWithAlphonso build replaces every custom button with the settings button and
		// applies only the saved volume, without setting any icon or checking sign-in.
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
		{
			for(int i=0;i<_mCustomBtns.Length; i++)
			{
				_mCustomBtns[i].SetActive(false);
			}
			_SettingsBtn.SetActive(true);
			
			if( PlayerPrefs.GetInt("CubeSounds") == 0)
				AudioListener.volume = 1;
			
			else if(PlayerPrefs.GetInt("CubeSounds") == 1)
				AudioListener.volume = 0;
			
		}
		else
		{
			
			_SettingsBtn.SetActive(false);
			
			int help = PlayerPrefs.GetInt("Help");
			if(help == 1 ){
				_HelpImage.texture = _ImageArr[1];
			}
			else{
				_HelpImage.texture = _ImageArr[0];
			}
			
			if( PlayerPrefs.GetInt("CubeSounds") == 0)
			{
				_SoundImage.texture = _SoundImageArr[0];
				AudioListener.volume = 1;
			}
			else if(PlayerPrefs.GetInt("CubeSounds") == 1)
			
			{
				_SoundImage.texture = _SoundImageArr[1];
				AudioListener.volume = 0;
			}
			CheckGoogleSignedIn();
		}
	}
	
	
	
	// Use this for initialization
	void Start () {
		
		_inAppReceiver = GameObject.Find("InAppReceiver").GetComponent<InAppReceiver>();
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit)
		{
			// In the CustomWithQuit build the settings button and the end points of its entry and
			// exit animations all get the same position, so both animations finish where the
			// button is placed.
			_SettingsBtn.transform.position = new Vector3(0.9f,0.9f,0.1f);
			_SettingsBtn.GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(0.9f,0.9f,0.1f);
			_SettingsBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.9f,0.9f,0.1f);
		}
		
	}
	
	/// <summary>
	/// Free and FreeWithAlphonso show the ad-removal button until CB_Runner_RemoveAds is saved as
	/// 1; the other listed types hide it, each hiding a different set of the other buttons on top.
	/// </summary>
	void CustomType()
	{
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
		case eEXTERNAL_Build_Type.Free:
			if(PlayerPrefs.GetInt("CB_Runner_RemoveAds") == 1)
			{
				_RemoveAds.gameObject.SetActive(false);
			}
			else
			{
				_RemoveAds.gameObject.SetActive(true);
			}
			break;
		case eEXTERNAL_Build_Type.Premium:
			_RemoveAds.gameObject.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.Custom:
			_RemoveAds.gameObject.SetActive(false);
			_RemoveAchivements.gameObject.SetActive(false);
			_RemoveLeaderBoards.gameObject.SetActive(false);
			_RemoveIAP.gameObject.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.CustomWithQuit:
			_ReturnToMenu.SetActive(true);
			_RemoveAds.gameObject.SetActive(false);
			_RemoveAchivements.gameObject.SetActive(false);
			_RemoveLeaderBoards.gameObject.SetActive(false);
			_RemoveIAP.gameObject.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.CustomWithIAP:
			_RemoveAds.gameObject.SetActive(false);
			_RemoveAchivements.gameObject.SetActive(false);
			_RemoveLeaderBoards.gameObject.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.FreeWithOutIAP:
			_RemoveAds.gameObject.SetActive(false);
			_RemoveIAP.gameObject.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.FreeWithAlphonso:
			if(PlayerPrefs.GetInt("CB_Runner_RemoveAds") == 1)
			{
				_RemoveAds.gameObject.SetActive(false);
			}
			else
			{
				_RemoveAds.gameObject.SetActive(true);
			}
			break;
		}
		
		
		
		
	}
	
	void CheckGoogleSignedIn()
	{
		// The _SignIn object is the one shown while the user is signed in, and _SignOut the one
		// shown while signed out.
		if(ExternalInterfaceHandler.Instance.IsUserSignedIn)
		{
			_SignIn.SetActive(true);
			_SignOut.SetActive(false);
		}
		else
		{
			_SignIn.SetActive(false);
			_SignOut.SetActive(true);
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "MenuItem2")
			{
				_screenManager.LoadScreen("GUI_PauseScreen");
			}else if(item.name == "MenuItem1")
			{
				_screenManager.LoadScreen("GUI_HomeScreen");
			}
			else if(item.name == "PlayButton" || item.name == "TapToStartImage")
			{
				// Help set to 1 skips the tutorial: level state, obstacles and surface are
				// re-initialised, the time panel and all its child texts and textures are shown,
				// and the play overlay is loaded.
				if(PlayerPrefs.GetInt("Help")==1){
					StatusOfGame.instance.Init();
					GameManager.instance._ObstacleCreation.Init();
					GameManager.instance._SurfaceMovement.Init();
					GameObject _timeGUI = GameManager.instance._GameTimeBG;
					_timeGUI.guiTexture.enabled = true;
					for(int i = 0; i<_timeGUI.transform.childCount; i++)
					{
						GUIText _Text = _timeGUI.transform.GetChild(i).guiText;
						GUITexture _Tex = _timeGUI.transform.GetChild(i).guiTexture;
						if(_Text != null)
							_Text.enabled = true;
						if(_Tex != null)
							_Tex.enabled = true;
					}
					
					
					_screenManager.LoadScreen("AlphaBg");
					AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
				}else{
					_screenManager.LoadScreen("Tutorial1");
					Instantiate(tempCube, tempCube.transform.position, tempCube.transform.rotation);
				}
			}
			else if(item.name == "HelpButton"){
				// Toggles the saved help flag between 0 and 1, with the icon index always matching
				// the new value.
				if(PlayerPrefs.GetInt("Help")==1){
					PlayerPrefs.SetInt("Help",0);
					_HelpImage.texture = _ImageArr[0];
				}else{
					PlayerPrefs.SetInt("Help",1);
					_HelpImage.texture = _ImageArr[1];
				}
			}
			else if(item.name == "SoundButton" )
			{
				// Each press flips CubeSounds, the icon and the listener volume together; any
				// stored value other than 0 or 1 makes the press do nothing.
				if( PlayerPrefs.GetInt("CubeSounds") == 0)
				{
					_SoundImage.texture = _SoundImageArr[1];
					AudioListener.volume = 0;
					PlayerPrefs.SetInt("CubeSounds",1);
				}
				else if(PlayerPrefs.GetInt("CubeSounds") == 1)
				
				{
					_SoundImage.texture = _SoundImageArr[0];
					AudioListener.volume = 1;
					PlayerPrefs.SetInt("CubeSounds",0);
				}
			}
			else if(item.name == "SignOut")
			{
				// The SignOut item sends a sign-in request and the SignIn item a sign-out request,
				// matching which button is shown in each state; both pass "1" as the id and report
				// back to GooglePlus.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, "1", GooglePlus);
			}
			else if(item.name == "SignIn")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignOut, "1", GooglePlus);
			}
			else if(item.name == "AddLife")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", _inAppReceiver.UpdateReceivedStatus);
				// Only the two log lines are limited to iPhone and Android; the purchase request
				// above is sent on every platform.
				if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
				{
					Debug.Log("<-----Add Lifes Before Request------>");
					Debug.Log("<-----Add Lifes After Request------>");
				}
			}
			else if(item.name == "RemoveAds")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", _inAppReceiver.UpdateReceivedStatus);
			}
			else if(item.name == "Acheivments")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, string.Empty, ExternalCallBack);
			}
			else if(item.name == "StatsButton"){
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, ExternalCallBack);
			}
			else if(item.name == "SettingsButton")
			{
				_screenManager.LoadScreen("SettingsScreen");
			}
			else if(item.name == "ReturnToMenu")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
			}
		}
	}
	
	/// <summary>
	/// After a successful sign-in, id "1" shows the signed-in button and "0" the signed-out one,
	/// while a failed sign-in shows the signed-out button. Sign-out mirrors this, and a failed
	/// sign-out keeps the signed-in button; other request types only print a message.
	/// </summary>
	void GooglePlus(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		switch(reqType)
		{
		case eEXTERNAL_REQ_TYPE.SignIn:
			if(receivedStatus == "true")
			{
				switch(requestedId)
				{
				case "1":
					_SignIn.SetActive(true);
					_SignOut.SetActive(false);
					break;
				case "0":
					_SignIn.SetActive(false);
					_SignOut.SetActive(true);
					break;
				}
			}
			else
			{
				_SignIn.SetActive(false);
				_SignOut.SetActive(true);
			}
			break;
		case eEXTERNAL_REQ_TYPE.SignOut:
			if(receivedStatus == "true")
			{
				switch(requestedId)
				{
				case "1":
					_SignIn.SetActive(false);
					_SignOut.SetActive(true);
					break;
				case "0":
					_SignIn.SetActive(true);
					_SignOut.SetActive(false);
					break;
				}
			}
			else
			{	
				_SignIn.SetActive(true);
				_SignOut.SetActive(false);
			}
			break;
		default:
			print("Invalid String");
			break;
		}
	}
	
	/// <summary>
	/// The back button on this screen asks the external side to quit the application, the same
	/// request the return-to-menu item sends.
	/// </summary>
	public override void OnBackButtonEvent() 
	{ 
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
	}
	
	void ExternalCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Debug.Log("Google Signed : " + ExternalInterfaceHandler.Instance.IsUserSignedIn);
	}
}
