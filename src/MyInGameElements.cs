/*
 * Drives the in-game HUD menu. On Awake it switches off full background ads and requests a bottom
 * banner ad. The back button and an application pause both open PauseScreen and pause the game,
 * but only while the game state is RUNNING. Item selections are routed by object name to screen
 * loads or sound toggles.
 */
using UnityEngine;

public class MyInGameElements : GUIItemsManager 
{
	private bool mbCheckAd=false;
    public AudioClip buttonPressClip;
	// Use this for initialization
	void  Start ()
	{
		Init();
	}

    private void Awake()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
    }
	
	public override void OnBackButtonEvent()
    {
        // Without the RUNNING check, a back press while already paused or resetting would stack
        // another PauseScreen load.
        if (StatusOfGame.instance.stateOfGame == StatusOfGame.gameState.RUNNING)
        {
            _screenManager.LoadScreen("PauseScreen");
            StatusOfGame.instance.OnGamePause();
        }
    }

    void OnApplicationPause()
    {
        if (StatusOfGame.instance.stateOfGame == StatusOfGame.gameState.RUNNING)
        {
            _screenManager.LoadScreen("PauseScreen");
            StatusOfGame.instance.OnGamePause();
        }
    }
	
    public override void OnSelectedEvent(GUIItem item)
    {
        // Selections are ignored unless the manager state is Settled.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "MenuItem2")
            {
                _screenManager.LoadScreen("GUI_PauseScreen");
            }

            else if (item.name == "MenuItem1")
            {
                _screenManager.LoadScreen("GUI_HomeScreen");
            }

            else if (item.name == "PauseButton")
            {
                // Same pause path as the back button, plus a click sound played at the world
                // origin.
                _screenManager.LoadScreen("PauseScreen");
                StatusOfGame.instance.OnGamePause();
                AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
            }

            else if (item.name == "Off")
            {
                // The flag is inverted: "Off" stores 1 (muted) and "On" stores 0 (audible).
                PlayerPrefs.SetInt("CubeSounds",1);
                AudioListener.volume = 0;
            }

            else if (item.name == "On")
            {
                PlayerPrefs.SetInt("CubeSounds", 0);
                AudioListener.volume = 1;
            }
        }
    }
    public override void OnExitAnimationCompleted()
    {

    }
}
