/*
 * Serves the pause menu. Awake requests a full-screen ad, restores the mute state from
 * PlayerPrefs, lowers the background music and turns background ads and the bottom banner on;
 * Start hides the game-time panel and hides the achievement and leaderboard buttons on custom
 * builds. Taps are handled only once the manager is settled and are chosen by item name. Resume,
 * Restart and the back button each load "AlphaBg", raise the music and re-show the time panel, so
 * they rely on Start having found timePanel first.
 */
using UnityEngine;

/// <summary>
/// Pause menu: resume, restart, home, sound toggle, and score and achievement views.
/// </summary>
public class MyPauseScreen : GUIItemsManager 
{
    public GameObject _RemoveAchivements;
    public GameObject _RemoveLeaderBoards;
    public GameObject _HomeBtn;
    private bool mbCheckAd=false;
    /// <summary>
    /// Only OnBackButtonEvent clears this; the Resume button leaves it set.
    /// </summary>
    private bool mbpause = true;
    /// <summary>
    /// Found by path in Start and null before then; its first two children must each carry a
    /// GUIText.
    /// </summary>
    private GameObject timePanel;
    public AudioClip buttonPressClip;
    private SoundManager _mSoundManager;

    [SerializeField]
    private GUITexture _SoundImage;

    [SerializeField]
    private GUIItemButton _SoundBtn;

    /// <summary>
    /// Needs at least two textures: index 0 for sound on, index 1 for muted.
    /// </summary>
    [SerializeField]
    private Texture2D[] _SoundImageArr;
    // Use this for initialization
    private void Awake()
    {
        // Passes no callback, so the ad result is not observed here.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2",null);

        // Sound state is stored as an int "CubeSounds": 0 is on and 1 is muted, with the texture
        // index matching.
        if(PlayerPrefs.GetInt("CubeSounds") == 0)
        {
            _SoundImage.texture = _SoundImageArr[0];
            AudioListener.volume = 1;
        }
        else if(PlayerPrefs.GetInt("CubeSounds") == 1)
        {
            // A stored value other than 0 or 1 changes neither texture nor volume; an unset key
            // reads as 0, so sound starts on.
            _SoundImage.texture = _SoundImageArr[1];
            AudioListener.volume = 0;
        }

        _mSoundManager = GameObject.Find("BackGroundSound").GetComponent<SoundManager>();
        // Lowered here and raised again by SetHighVolume on Resume, Restart and back; Home does
        // not raise it.
        _mSoundManager.SetSlowVolume();

        // Unlike the in-game screen, this one allows background full-screen ads.
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
    }
	void  Start ()
	{
		Init();
        mbpause = true;
        // The time panel is hidden while paused and re-enabled on resume or restart.
        timePanel = GameObject.Find("/GAMEMANAGER/GameTimeBG");
        // If either child index is missing or lacks a GUIText, these lines throw and CustomType is
        // never reached.
        timePanel.guiTexture.enabled = false;
        timePanel.transform.GetChild(0).guiText.enabled = false;
        timePanel.transform.GetChild(1).guiText.enabled = false;

        CustomType();
	}	

    /// <summary>
    /// Custom build types hide the achievement and leaderboard buttons; others keep them.
    /// </summary>
    private void CustomType()
    {
        // Free, Premium, FreeWithOutIAP and any other value leave both buttons as placed in the
        // scene.
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Free:
                break;
            case eEXTERNAL_Build_Type.Premium:
                break;
            case eEXTERNAL_Build_Type.Custom:
                _RemoveAchivements.gameObject.SetActive(false);
                _RemoveLeaderBoards.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.CustomWithQuit:
                _RemoveAchivements.gameObject.SetActive(false);
                _RemoveLeaderBoards.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.CustomWithIAP:
                _RemoveAchivements.gameObject.SetActive(false);
                _RemoveLeaderBoards.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.FreeWithOutIAP:
                break;
            default:
                break;
        }
    }
	
    public override void OnSelectedEvent(GUIItem item)
    {
        // Taps that arrive while the screen is still animating are dropped, not queued.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            #region Pause
            if (item.name == "MenuItem2")
            {
                _screenManager.LoadScreen("GUI_PauseScreen");
            }

            else if (item.name == "MenuItem1")
            {
                _screenManager.LoadScreen("GUI_HomeScreen");
            }
            else if (item.name == "ResumeButton")
            {
                _screenManager.LoadScreen("AlphaBg");
                StatusOfGame.instance.OnGameResume();
                AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
                 // Raised after OnGameResume, matching the slow volume set in Awake.
                 _mSoundManager.SetHighVolume();


                // Player position is reset only if resuming left the game in RUNNING.
                if (StatusOfGame.instance.stateOfGame == StatusOfGame.gameState.RUNNING)
                {
                    StatusOfGame.instance.resetPlayerOnResume();
                }

                timePanel.guiTexture.enabled = true;
                timePanel.transform.GetChild(0).guiText.enabled = true;
                timePanel.transform.GetChild(1).guiText.enabled = true;
            }
            else if (item.name == "Restart")
            {
                // Destroy player object
                Destroy(GameObject.Find("Player(Clone)"));
                // Destroy removes the player at the end of the frame, so the old player still
                // exists while these Init calls run.
                StatusOfGame.instance.Init();
                GameObject.Find("LEVELMANAGER/ObstacleManager").GetComponent<ObstacleCreation>().Init();
                GameObject.Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>().Init();

                // Unlike Home, Restart does not set stateOfGame here; only the Init calls above
                // can change it.
                GameStats.instance.gameTime = 0;
                GameStats.instance._myScore = 0;
                GameStats.instance._inGameLife = 0;
                GameStats.instance.gameTimeText.text = "0";
                

                timePanel.guiTexture.enabled = true;
                timePanel.transform.GetChild(0).guiText.enabled = true;
                timePanel.transform.GetChild(1).guiText.enabled = true;

                _screenManager.LoadScreen("AlphaBg");
                AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
                 _mSoundManager.SetHighVolume();

            }
            else if (item.name == "SoundButton")
            {
                // Same 0/1 toggle as Awake; with any other stored value the button changes
                // nothing.
                if (PlayerPrefs.GetInt("CubeSounds") == 0)
                {
                    _SoundImage.texture = _SoundImageArr[1];
                    AudioListener.volume = 0;
                    PlayerPrefs.SetInt("CubeSounds",1);
                }
                else if (PlayerPrefs.GetInt("CubeSounds") == 1)
                {
                    _SoundImage.texture = _SoundImageArr[0];
                    AudioListener.volume = 1;
                    PlayerPrefs.SetInt("CubeSounds",0);
                }
            }
            else if (item.name == "StatsButton")
            {
                // ExternalCallBack is empty, so whatever the score view reports back is ignored.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, ExternalCallBack);
            }
            else if (item.name == "Acheivment")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, string.Empty, ExternalCallBack);
            }
            else if (item.name == "HomeButton")
            {
                // Home sets the state to IDLE and zeroes the run stats before loading the main
                // page.
                StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.IDLE;
                // Unlike Restart, this path neither re-inits the managers nor re-shows the time
                // panel or raises the music.
                GameStats.instance.gameTime = 0;
                GameStats.instance._myScore = 0;
                GameStats.instance._inGameLife = 0;
                GameStats.instance.gameTimeText.text = "0";
                _screenManager.LoadScreen("MyMainPage");
            }
            #endregion

        }
    }

    /// <summary>
    /// Runs the Resume button's steps but guarded by mbpause, so a second back press does nothing.
    /// </summary>
    public override void OnBackButtonEvent()
    {
        // mbpause lets back resume only once per screen instance.
        if (mbpause == true)
        {
            mbpause = false;
            _screenManager.LoadScreen("AlphaBg");
            StatusOfGame.instance.OnGameResume();
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
             _mSoundManager.SetHighVolume();

            // The state is checked after OnGameResume, so the player is reset only when the resume
            // actually left the game running.
            if (StatusOfGame.instance.stateOfGame == StatusOfGame.gameState.RUNNING)
            {
                StatusOfGame.instance.resetPlayerOnResume();
            }

            timePanel.guiTexture.enabled = true;
            timePanel.transform.GetChild(0).guiText.enabled = true;
            timePanel.transform.GetChild(1).guiText.enabled = true;
        }
    }

    public override void OnExitAnimationCompleted()
    {

    }

    /// <summary>
    /// Receives both score and achievement replies; with an empty body, neither status affects the
    /// screen.
    /// </summary>
    private void ExternalCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {

    }
}
