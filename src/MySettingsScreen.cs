/*
 * Runs a settings screen as a GUIItemsManager. Awake hides banner ads, turns off background
 * full-screen ads, hides the sign-in objects, sets up the mic opt-out buttons or hides the custom
 * buttons depending on build type, and restores the help and sound toggles from PlayerPrefs.
 * Clicks reach OnSelectedEvent and act only while the manager state is Settled. The help and sound
 * buttons flip the "Help" and "CubeSounds" keys and swap textures to match. Sign-in and mic
 * requests answer later through GooglePlus and MicCallback, and Update re-reads the mic state
 * every 30 frames.
 */
using UnityEngine;

public class MySettingsScreen : GUIItemsManager {

	public AudioClip buttonPressClip;

	[SerializeField]
	private GUITexture _HelpImage;
	[SerializeField]
	private Texture2D[] _ImageArr;

	[SerializeField]
	private GUITexture _SoundImage;
	[SerializeField]
	private Texture2D[] _SoundImageArr;

	public Texture txtrSignIn;
	public Texture TextrSignOut;

	public GameObject _SignIn;
	public GameObject _SignOut;
	public GameObject _OptOutOn;
	public GameObject _OptOutoff;
	public GameObject OptOutBG;
	public GameObject OptOutText;
	public GameObject[] _mCustomButtons;
	public GameObject[] _mFreeButtons;
	
	/// <summary>
	/// Frame counter for the mic polling in Update, reset to 0 once it reaches 30.
	/// </summary>
	int MicStatusCount = 0;
	int Signincount = 0;

	void Awake()
	{
		Init();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;

		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP)
		{
			_SignIn.SetActive(false);
			_SignOut.SetActive(false);
		}
		else
		{
			_SignIn.SetActive(false);
			_SignOut.SetActive(false);
		}
		
		if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso) 
		{
			SetMicButtonStatus();
		}
		else
		{
			for (int i = 0; i < _mCustomButtons.Length; i++) 
			{
				_mCustomButtons [i].SetActive (false);
			}
		}

		// GetInt returns 0 for a missing key, so on first run the help image uses texture 0.
		int value = PlayerPrefs.GetInt("Help");
		if (value == 1) {
						_HelpImage.texture = _ImageArr[1];
					}
					else {
						_HelpImage.texture = _ImageArr[0];
					}

		// A stored value other than 0 or 1 leaves both the texture and AudioListener.volume
		// unchanged.
		if (PlayerPrefs.GetInt("CubeSounds") == 0) {
					_SoundImage.texture = _SoundImageArr[0];
					AudioListener.volume = 1f;
				}
				else if (PlayerPrefs.GetInt("CubeSounds") == 1) {
					_SoundImage.texture = _SoundImageArr[1];
					AudioListener.volume = 0f;
				}

	}

	void Start () {

	}

        public override void OnSelectedEvent(GUIItem item)
	{
		// Any click that arrives while the manager is not Settled is dropped.
		if (this.meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			if( item.name == "HomeButton" )
				_screenManager.LoadScreen( "MyMainPage" );	
			else if( item.name == "HelpButton" ) {
				if (PlayerPrefs.GetInt("Help") == 1) {
					PlayerPrefs.SetInt("Help", 0);
					_HelpImage.texture = _ImageArr[0];
				}
				else {
					PlayerPrefs.SetInt("Help", 1);
					_HelpImage.texture = _ImageArr[1];
				}
			}
			else if (item.name == "SoundButton") {
				// A value of 0 mutes and stores 1, and a value of 1 unmutes and stores 0, so each
				// press toggles.
				if (PlayerPrefs.GetInt("CubeSounds") == 0) {
					_SoundImage.texture = _SoundImageArr[1];
					AudioListener.volume = 0f;
					PlayerPrefs.SetInt("CubeSounds", 1);
				}
				else if (PlayerPrefs.GetInt("CubeSounds") == 1) {
					_SoundImage.texture = _SoundImageArr[0];
					AudioListener.volume = 1f;
					PlayerPrefs.SetInt("CubeSounds", 0);

				}
			}
			else if(item.name == "SignOut")
			{
				// The reply reaches GooglePlus with the request type, the id "1" and a status
				// string.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, "1", GooglePlus);
			}
			else if(item.name == "SignIn")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignOut, "1", GooglePlus);
			}
			else if(item.name == "OptOutOn")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);
			}
			else if(item.name == "OptOutOff")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
			}
			else if (item.name == "PrivacyPolicy") {
				Application.OpenURL("http://gamestudio.example/privacy-policy/");
			}
		}
	}
	
	void CheckGoogleSignedIn() 
	{
		bool isSignIn = ExternalInterfaceHandler.Instance.IsUserSignedIn;

		Debug.Log("SignInStatus--" + isSignIn);
		if (isSignIn) {
			_SignIn.SetActive(true);
			_SignOut.SetActive(false);
		} else {
			_SignIn.SetActive(false);
			_SignOut.SetActive(true);
		}
	}

	/// <summary>
	/// Picks which of _SignIn and _SignOut is active from the reply. For SignIn with status "true"
	/// and id "1", _SignIn shows. Any status other than "true" shows _SignOut. SignOut mirrors
	/// this. A "true" status with an id other than "0" or "1" changes nothing.
	/// </summary>
	void GooglePlus( eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus ) 
	{
		switch( reqType ) {
			case eEXTERNAL_REQ_TYPE.SignIn : 

				if( receivedStatus == "true" ) {
					switch( requestedId ) {
						case "1" :
							_SignIn.SetActive(true);
							_SignOut.SetActive(false);
							break;

						case "0" :
							_SignIn.SetActive(false);
							_SignOut.SetActive(true);
							break;
					}
				} else {
					_SignIn.SetActive(false);
					_SignOut.SetActive(true);
				}

				break;

			case eEXTERNAL_REQ_TYPE.SignOut : 

				if( receivedStatus == "true" ) {
					switch( requestedId ) {
						case "1" :
							_SignIn.SetActive(false);
							_SignOut.SetActive(true);
							break;

						case "0" :
							_SignIn.SetActive(true);
							_SignOut.SetActive(false);
							break;
					}
				} else {
					_SignIn.SetActive(true);
					_SignOut.SetActive(false);
				}

				break;
				
			default:
				print ("Invalid String");
				break;
		}
	}
	
	/// <summary>
	/// Ignores the reply contents and reads IsMicOn again.
	/// </summary>
	void MicCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		SetMicButtonStatus();
	}
	
	/// <summary>
	/// When the mic is on, the OptOutOff object shows so it can be turned off. Otherwise OptOutOn
	/// shows.
	/// </summary>
	void SetMicButtonStatus()
	{
		bool MicStatus = ExternalInterfaceHandler.Instance.IsMicOn;

		if (MicStatus) 
		{
			_OptOutoff.gameObject.SetActive(true);
			_OptOutOn.gameObject.SetActive(false);
		} 
		else 
		{
			_OptOutoff.gameObject.SetActive(false);
			_OptOutOn.gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso) 
		{
			MicStatusCount++;

			// At 60 frames per second this check runs about twice a second.
			if( MicStatusCount >= 30 ) 
			{
				SetMicButtonStatus();
				MicStatusCount = 0;
			}
				
		}
		
		// Escape acts like HomeButton, and it too works only while Settled.
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			if( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
				_screenManager.LoadScreen( "MyMainPage" );	
		}
	}
}
