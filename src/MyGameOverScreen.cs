/*
 * Drives the game-over screen. On wake it requests a full-screen ad and a bottom banner, applies
 * the saved sound setting and clears the revive flag. On start it hides the time panel, grants
 * once-only life achievements and hides buttons the build type lacks. Once the screen has settled,
 * a selection does one of four things: it replays the game, through the tutorial or straight into
 * play depending on the saved help flag; toggles sound or help; sends a score, achievement,
 * purchase or share request; or resets the stats and returns to the main page.
 */
using UnityEngine;

public class MyGameOverScreen : GUIItemsManager {
	
	bool mbCheckAd;
	
	public AudioClip buttonPressClip;
	public GameObject tempCube;
	
	private GameObject timePanel;
	private SoundManager _mSoundManager;
	
	
	public InAppReceiver _inAppReceiver;
	
	public GameObject _RemoveAds;
	public GameObject _RemoveAchivements;
	public GameObject _RemoveLeaderBoards;
	public GameObject _RemoveShare;
	
	/// <summary>
	/// Set when the entry animation finishes, so the back button does nothing before then; the back
	/// button clears it again, so the main page loads only once per arrival.
	/// </summary>
	private bool mbGameOver = false;
	
	[SerializeField]
	private	GUITexture _SoundImage;
	[SerializeField]
	private	Texture2D[] _SoundImageArr;
	
	public MyGameOverScreen()
	{
	}
	
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
		// CubeSounds 0 means sound on (icon 0, full volume) and 1 means muted (icon 1, silent);
		// any other stored value leaves both the icon and the volume untouched.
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
		
		_mSoundManager = GameManager.instance._SoundManager;
		
		
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
		
		GameManager.instance.isReviveUsed = false;
	}
	
	// Use this for initialization
	void Start () {
		Init();
		
		_inAppReceiver = GameObject.Find("InAppReceiver").GetComponent<InAppReceiver>();
		
		timePanel = GameManager.instance._GameTimeBG;
		
		// The time panel's background and its first two child texts stay hidden while this screen
		// is up; the direct replay path turns the same three back on.
		timePanel.guiTexture.enabled = false;
		timePanel.transform.GetChild(0).guiText.enabled = false;
		timePanel.transform.GetChild(1).guiText.enabled = false;
		
		// A milestone fires only when the final life count equals it exactly and its saved flag is
		// still 0, and the flag is then set to 1; for example, ending with 25 lives submits only
		// achievement "13", and only once.
		if(GameStats.instance._inGameLife == 10 && PlayerPrefs.GetInt("SingleGame_10_Lives") == 0 )
		{
			AcheivmentManager.instance.SubmitAcheivment("12");
			PlayerPrefs.SetInt("SingleGame_10_Lives", 1);
		}
		
		if(GameStats.instance._inGameLife == 25 && PlayerPrefs.GetInt("SingleGame_25_Lives") == 0)
		{
			AcheivmentManager.instance.SubmitAcheivment("13");
			PlayerPrefs.SetInt("SingleGame_25_Lives", 1);
		}
		
		if(GameStats.instance._inGameLife == 100 && PlayerPrefs.GetInt("SingleGame_100_Lives") == 0)
		{
			AcheivmentManager.instance.SubmitAcheivment("14");
			PlayerPrefs.SetInt("SingleGame_100_Lives", 1);
		}
		
		
		// Runs CustomType through Invoke rather than calling it directly, so the buttons are
		// hidden after Start has returned.
		Invoke("CustomType",0);
		
	}
	
	/// <summary>
	/// Premium and FreeWithOutIAP hide only the ad-removal button, the three custom types also hide
	/// achievements, leaderboards and share, and Free or any unlisted type hides nothing.
	/// </summary>
	void CustomType()
	{
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
		case eEXTERNAL_Build_Type.Free:
			break;
			
		case eEXTERNAL_Build_Type.Premium:
			_RemoveAds.gameObject.SetActive(false);
			break;
			
		case eEXTERNAL_Build_Type.Custom:
			_RemoveAds.gameObject.SetActive(false);
			_RemoveAchivements.gameObject.SetActive(false);
			_RemoveLeaderBoards.gameObject.SetActive(false);
			_RemoveShare.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.CustomWithQuit:
			_RemoveAds.gameObject.SetActive(false);
			_RemoveAchivements.gameObject.SetActive(false);
			_RemoveLeaderBoards.gameObject.SetActive(false);
			_RemoveShare.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.CustomWithIAP:
			_RemoveAds.gameObject.SetActive(false);
			_RemoveAchivements.gameObject.SetActive(false);
			_RemoveLeaderBoards.gameObject.SetActive(false);
			_RemoveShare.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.FreeWithOutIAP:
			_RemoveAds.gameObject.SetActive(false);
			break;
			
		}
	}
	
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "5_PlayAgain" || item.name == "6_PlayAgainImage")
			{
				// Help set to 1 skips the tutorial: level, obstacles and surface are
				// re-initialised, leftover stones destroyed, stats zeroed, and the play overlay
				// loaded with the time panel shown again and the volume raised.
				if(PlayerPrefs.GetInt("Help")==1){
					StatusOfGame.instance.Init();
					GameManager.instance._ObstacleCreation.Init();
					GameManager.instance._SurfaceMovement.Init();
					GameObject[] _Objects = GameObject.FindGameObjectsWithTag("stone");
					foreach(GameObject go in _Objects)
					{
						Destroy(go);
					}
					Destroy(GameObject.Find("create_stone(Clone)"));
					GameStats.instance.gameTime = 0;
					GameStats.instance._myScore = 0;
					GameStats.instance._inGameLife = 0;
					GameStats.instance.gameTimeText.text = "0";
					
					
					
					_screenManager.LoadScreen("AlphaBg");
					AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
					
					timePanel.guiTexture.enabled = true;
					timePanel.transform.GetChild(0).guiText.enabled = true;
					timePanel.transform.GetChild(1).guiText.enabled = true;
					_mSoundManager.SetHighVolume();
					//If Auto Attempt is used Destroy
					GameObject gapFillerLanes = GameObject.Find("_FillTheGapLanes(Clone)");
					if(gapFillerLanes != null)
						Destroy(gapFillerLanes);
				}else{
					// Otherwise the tutorial loads with a fresh copy of the template cube, the
					// surface re-initialised, the camera put back at x 0, obstacles cleared, and
					// the time GUI with every child text and texture hidden.
					_screenManager.LoadScreen("Tutorial1");
					Instantiate(tempCube, tempCube.transform.position, tempCube.transform.rotation);
					Transform _CamTransform = GameObject.Find("Main Camera").transform;
					//surface
					GameObject.Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>().Init();
					//camera
					_CamTransform.localPosition = new Vector3(0,_CamTransform.localPosition.y,_CamTransform.localPosition.z);
					//cubes
					GameObject.Find("LEVELMANAGER/ObstacleManager").GetComponent<ObstacleCreation>().cleanObstacles();
					GameObject _timeGUI = GameObject.Find("/GAMEMANAGER/GameTimeBG");
					//info
					_timeGUI.guiTexture.enabled = false;
					for(int i = 0; i<_timeGUI.transform.childCount; i++)
					{
						GUIText _Text = _timeGUI.transform.GetChild(i).guiText;
						GUITexture _Tex = _timeGUI.transform.GetChild(i).guiTexture;
						if(_Text != null)
							_Text.enabled = false;
						if(_Tex != null)
							_Tex.enabled = false;
					}
				}
			}
			else if(item.name == "SoundButton")
			{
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
			else if(item.name == "HelpOn"){
				// HelpOn stores 0, which sends the next replay through the tutorial, while HelpOff
				// stores 1, which skips it.
				PlayerPrefs.SetInt("Help",0);
			}
			else if(item.name == "HelpOff"){
				PlayerPrefs.SetInt("Help",1);
			}
			else if(item.name == "8_StatsButton"){
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, ExternalCallBack);
			}
			else if(item.name == "RemoveAds")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", _inAppReceiver.UpdateReceivedStatus);
			}
			else if(item.name == "Acheivments")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, string.Empty, ExternalCallBack);
			}
			else if(item.name == "ShareButton")
			{
				// The best time is stored as a float and truncated before sharing, so 42.9 is sent
				// as "42".
				int highScore = (int)PlayerPrefs.GetFloat("BestTime");
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ShareScore, string.Empty + highScore, null);
			}
			else if(item.name == "HomeButton"){
				// Returns the game to idle and zeroes time, score, lives and the time text before
				// opening the main page, the same reset the back button performs.
				StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.IDLE;
				GameStats.instance.gameTime = 0;
				GameStats.instance._myScore = 0;
				GameStats.instance._inGameLife = 0;
				GameStats.instance.gameTimeText.text = "0";
				_screenManager.LoadScreen("MyMainPage");
			}
		}
	}
	public override void OnExitAnimationCompleted(){
		
	}
	public override void OnBackButtonEvent() 
	{ 
		if(mbGameOver){
			mbGameOver = false;
			StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.IDLE;
			GameStats.instance.gameTime = 0;
			GameStats.instance._myScore = 0;
			GameStats.instance._inGameLife = 0;
			GameStats.instance.gameTimeText.text = "0";
			_screenManager.LoadScreen("MyMainPage");
		}
		
	}
	
	public override void OnEntryAnimationCompleted()
	{
		mbGameOver = true;
	}
	void ExternalCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
	}
}
