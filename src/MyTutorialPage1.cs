/*
 * Tutorial page that either skips to the next tutorial screen or starts gameplay. Taps count only
 * once the manager has settled, and the back button works once after the entry animation. Starting
 * gameplay resets game state and the timer, removes leftover objects, shows the timer panel, loads
 * the AlphaBg screen and stores the Help preference.
 */
using System;
using UnityEngine;

public class MyTutorialPage1 : GUIItemsManager
{
	public AudioClip buttonPressClip;

	private SoundManager _mSoundManager;

	private bool mbTutorial;

	private void Start()
	{
		base.Init();
	}

	private void Awake()
	{
		// Needs an object named BackGroundSound with a SoundManager, because GamePlay later calls
		// SetHighVolume on it.
		this._mSoundManager = GameObject.Find("BackGroundSound").GetComponent<SoundManager>();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Taps during any other manager state are ignored.
		if (base.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "3_Skip")
			{
				this._screenManager.LoadScreen("Tutorial2");
				AudioSource.PlayClipAtPoint(this.buttonPressClip, Vector3.zero);
			}
			else if (item.name == "3_Ok")
			{
				this.GamePlay();
			}
		}
	}

	private void GamePlay()
	{
		GameObject tempPlayer = GameObject.Find("TempPlayer(Clone)");
		if (tempPlayer != null)
		{
			UnityEngine.Object.Destroy(tempPlayer);
		}
		StatusOfGame.instance.Init();
		GameObject.Find("LEVELMANAGER/ObstacleManager").GetComponent<ObstacleCreation>().Init();
		GameObject.Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>().Init();
		GameStats.instance.gameTime = 0f;
		GameStats.instance.gameTimeText.text = "0";
		GameObject timePanel = GameObject.Find("/GAMEMANAGER/GameTimeBG");
		
		// The panel must exist; the loop below enables every child's text and texture where
		// present.
		timePanel.guiTexture.enabled = true;
		for (int i = 0; i < timePanel.transform.childCount; i++)
		{
			GUIText guiText = timePanel.transform.GetChild(i).guiText;
			if (guiText != null)
			{
				guiText.enabled = true;
			}
			GUITexture guiTexture = timePanel.transform.GetChild(i).guiTexture;
			if (guiTexture != null)
			{
				guiTexture.enabled = true;
			}
		}
		this._screenManager.LoadScreen("AlphaBg");
		AudioSource.PlayClipAtPoint(this.buttonPressClip, Vector3.zero);
		PlayerPrefs.SetInt("Help", 1);
		timePanel.guiTexture.enabled = true;
		// Relies on the panel having at least two children, each carrying a GUIText.
		timePanel.transform.GetChild(0).guiText.enabled = true;
		timePanel.transform.GetChild(1).guiText.enabled = true;
		this._mSoundManager.SetHighVolume();
		GameObject gapFillerLanes = GameObject.Find("_FillTheGapLanes(Clone)");
		if (gapFillerLanes != null)
		{
			UnityEngine.Object.Destroy(gapFillerLanes);
		}
	}

	public override void OnBackButtonEvent()
	{
		// Set only by the entry animation and cleared here, so each entry accepts one back press.
		if (this.mbTutorial)
		{
			this.mbTutorial = false;
			// The same page handles Tutorial1 and other clones; only Tutorial1 goes on to
			// Tutorial2.
			if (base.transform.name.Equals("Tutorial1(Clone)"))
			{
				this._screenManager.LoadScreen("Tutorial2");
				AudioSource.PlayClipAtPoint(this.buttonPressClip, Vector3.zero);
			}
			else
			{
				this.GamePlay();
			}
		}
	}

	public override void OnEntryAnimationCompleted()
	{
		this.mbTutorial = true;
	}
}
