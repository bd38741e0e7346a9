/*
 * Drives the revive pop-up shown after the player dies. Start shows the remaining lives and hides
 * the video-ad option for Custom builds or right after a video was used. It also awards each
 * lives-count achievement once. "No" ends the game, and "Yes" spends a life to respawn. The video
 * button spends a life through VideoCallback, and the purchase button goes to the platform store
 * or InAppLifeManager. RestartGame uses StatusOfGame.other to choose the respawn position, sets
 * RESET_PLAYER and loads AlphaBg.
 */
using UnityEngine;

public class MyLifeScreen : GUIItemsManager 
{
    /// <summary>
    /// Set in Awake, so the most recently awakened pop-up is the one exposed.
    /// </summary>
    public static MyLifeScreen instance;

    private bool mbCheckAd = false;
    public GameObject other;
    private Transform myTransform;
    public GUIText lifeText;
    public GUIText wantToUseText;
    public GameObject _YesBtn;
    public GameObject _VideoAdBtn;
    private SurfaceMovement moveSurface;
    private SoundManager _mSoundManager;

    public InAppReceiver _inAppReceiver;
    /// <summary>
    /// Becomes true only in OnEntryAnimationCompleted and is read by OnBackButtonEvent.
    /// </summary>
    private bool mbLifePopUp;
	// Use this for initialization
    private void Awake()
    {
        instance = this;
        // If either object is missing, Find returns null and GetComponent throws a
        // NullReferenceException.
        moveSurface = GameObject.Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>();
        _mSoundManager = GameObject.Find("BackGroundSound").GetComponent<SoundManager>();

        // Background music stays lowered while the pop-up is open; RestartGame restores it with
        // SetHighVolume.
        _mSoundManager.SetSlowVolume();
    }

    void  Start ()
	{ 
		Init();
        _inAppReceiver = GameObject.Find("InAppReceiver").GetComponent<InAppReceiver>();
		// Pass the event to the Manager
		myTransform = transform;
		// This is the object whose collider RestartGame inspects to choose where the player
		// respawns.
		other = StatusOfGame.instance.other;
		lifeText.text  = "You Have "+ GameStats.instance.life.ToString () + " Number Of Lives";

		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom || 
		   ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit ||
		   GameManager.instance.isVideoClick )
		{
			_VideoAdBtn.SetActive(false);
			// With the video button hidden, Yes moves to x 0.5 and keeps its y and z.
			_YesBtn.transform.position = new Vector3(0.5f,_YesBtn.transform.position.y,_YesBtn.transform.position.z);

		}
		// Reset immediately after it is read, so the hiding applies to this showing only.
		GameManager.instance.isVideoClick = false;

		// A milestone counts only when life equals it exactly, for example 26 lives triggers
		// nothing. The PlayerPrefs key keeps each achievement from being submitted twice.
		if(GameStats.instance.life  == 25 && PlayerPrefs.GetInt("25_Lives") == 0)
		{
			AcheivmentManager.instance.SubmitAcheivment("9");
			PlayerPrefs.SetInt("25_Lives",1);
		}
		if(GameStats.instance.life  == 100 && PlayerPrefs.GetInt("100_Lives") == 0)
		{
			AcheivmentManager.instance.SubmitAcheivment("10");
			PlayerPrefs.SetInt("100_Lives",1);
		}
		if(GameStats.instance.life  == 200 && PlayerPrefs.GetInt("200_Lives") == 0)
		{
			AcheivmentManager.instance.SubmitAcheivment("11");
			PlayerPrefs.SetInt("200_Lives",1);
		}


        // With zero lives the prompt is cleared, and Yes then falls into the purchase request in
        // RestartGame.
        if (GameStats.instance.life == 0)
        {
            wantToUseText.text = string.Empty;
        }
	}

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            #region Pause
            if (item.name == "8_No")
            {
                StatusOfGame.instance.onGameOver();
            }

            else if (item.name == "4_Yes")
            {
                RestartGame();
                
            }
			else if(item.name == "5_VideoAd")
			{
				// The id "1" sent here is the only id VideoCallback accepts.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads,"1",VideoCallback);
			}
			else if( item.name == "7_PurchaseButton" )
			{
                // On iPhone the purchase goes through the external consumable request, with
                // InAppReceiver taking the result. Other platforms use InAppLifeManager.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", _inAppReceiver.UpdateReceivedStatus);
                }
                else
                {
                    GameObject.Find("InAppLifeManager").GetComponent<InAppLifeManager>().SetPlayerLifes();
                }
			}
			#endregion
        }
    }

    public override void OnBackButtonEvent()
    {
        // The flag is cleared first, so a second back press cannot call onGameOver again.
        if (mbLifePopUp == true)
        {
            mbLifePopUp = false;
            StatusOfGame.instance.onGameOver();
        }
    }

    public void RestartGame()
    {
        GameManager.instance.isReviveUsed = true;
        // Destroy fil the gaps
        // Trac1.. Section1 FilltheGaps in the scene
        GameObject _tempFillTheGapLane1 = GameObject.Find("/Track1Origin2/1_FillTheGaps");
        if(_tempFillTheGapLane1 != null)
            Destroy(_tempFillTheGapLane1);

        // Track2 to Track3 MiddelSection FilltheGaps in the scene
        GameObject _tempFillTheGapLane2 = GameObject.Find("/Track2Origin/2_FillTheGaps");
        if(_tempFillTheGapLane2 != null)
            Destroy(_tempFillTheGapLane2);


        // When no lives are left, no respawn happens; a consumable purchase is requested instead.
        if (GameStats.instance.life > 0)
        {
            GameStats.instance.life--;
            // The stored count is decremented only while positive, so it never goes below zero.
            if(PlayerPrefs.GetInt("Lifes") > 0)
                PlayerPrefs.SetInt("Lifes",PlayerPrefs.GetInt("Lifes") - 1);
            GameStats.instance.lifeText.text = GameStats.instance.life.ToString();

            // For a hole, the player respawns at the nearer of the two reset points. For example,
            // distances 3 and 7 pick resetPoints[0], and a tie picks resetPoints[1]. The hole
            // collider's z is then moved to the respawn z.
            if (other.collider.name == "Hole")
            {
                float _Distance1 = Vector3.Distance(moveSurface.resetPoints[0].position, myTransform.position);
                float _Distance2 = Vector3.Distance(moveSurface.resetPoints[1].position, myTransform.position);
                if (_Distance1 < _Distance2)
                {
                    StatusOfGame.instance.playerCreatePosition = moveSurface.resetPoints[0].position;
                }
                else
                {
                    StatusOfGame.instance.playerCreatePosition = moveSurface.resetPoints[1].position;
                }
                other.collider.transform.position = new Vector3(other.collider.transform.position.x, other.collider.transform.position.y, StatusOfGame.instance.playerCreatePosition.z);

                GameObject gapFillerLanes = GameObject.Find("_FillTheGapLanes(Clone)");

                if (gapFillerLanes != null)
                    Destroy(gapFillerLanes);
            }
            else
            {
                // Otherwise the player respawns at this pop-up's x, the previous y and the
                // obstacle's z. The obstacle, or its whole parent when that parent is tagged
                // EnemyParent, is handed over for destruction on reset.
                StatusOfGame.instance.playerCreatePosition = new Vector3(myTransform.position.x, StatusOfGame.instance.playerCreatePosition.y, other.collider.transform.position.z);

                if (other.collider.transform.parent.tag != "EnemyParent")
                    StatusOfGame.instance.onResetDestroy = other.collider.gameObject;
                else
                    StatusOfGame.instance.onResetDestroy = other.collider.transform.parent.gameObject;
            }
            
            StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.RESET_PLAYER;
            // Records the moment of death relative to level load for the reset handling in
            // StatusOfGame.
            StatusOfGame.instance.deathTime = Time.timeSinceLevelLoad;

            _screenManager.LoadScreen("AlphaBg");
             _mSoundManager.SetHighVolume();

            // This second lookup also covers the non-hole branch, which does not remove the
            // gap-filler clone itself.
            GameObject _tempFillTheGap = GameObject.Find("_FillTheGapLanes(Clone)");

            if(_tempFillTheGap != null)
                Destroy(_tempFillTheGap );
        }
        else
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",_inAppReceiver.UpdateReceivedStatus);
        }
        
    }

	private void VideoCallback(eEXTERNAL_REQ_TYPE reqType,string requestedId, string receivedStatus)
	{
		switch(reqType)
		{
		case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
			// A reward follows only when the status is exactly "true" and the id is "1"; every
			// other case only logs.
			if(receivedStatus == "true")
			{
				switch(requestedId)
				{
				case "1":
					VideoAdsFunction();
					break;
				default:
					Debug.Log(requestedId + "ID is wrong");
					break;
				}
			}
			else
			{
				Debug.Log("Video was not watched fully");
			}
			break;
		default:
			Debug.Log(reqType + " Wrong request type");
			break;
		}
		
	}

	void VideoAdsFunction()
	{
		// InAppLifeManager's video reward runs before RestartGame, which then applies its usual
		// life > 0 check.
		GameObject.Find("InAppLifeManager").GetComponent<InAppLifeManager>().SetPlayerLifesForVideoAds();
		RestartGame();
	}

    public void RestartForVideoAd()
    {

    }

    public override void OnExitAnimationCompleted()
    {

    }

    public override void OnEntryAnimationCompleted()
    {
        // Only after the entry animation has finished does the back button end the game.
        mbLifePopUp = true;
    }
}
