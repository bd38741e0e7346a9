/*
 * Turns background full-screen ads off on start and, once the screen has settled, opens the pause
 * or home screen when the matching menu item is chosen.
 */
using UnityEngine;

public class MyAlphaBg : GUIItemsManager {

	public MyAlphaBg()
	{
	}
	// Use this for initialization
	void Start () {
		Init();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
	}

public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
		Debug.Log("----- In Derived class event handle : " + item.name);
			if(item.name == "MenuItem2")
			{
				_screenManager.LoadScreen("GUI_PauseScreen");
			}else if(item.name == "MenuItem1")
			{
				_screenManager.LoadScreen("GUI_HomeScreen");
			}
		}
	}
}
