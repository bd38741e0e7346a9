using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The one screen manager of the scene: loads screens by prefab name, sends the current one out, and
/// moves the items of screens that are entering or leaving.
/// </summary>
public class GUIScreenManager : MonoBehaviour {

	public static GUIScreenManager instance;

	public GUIItemsManager currentScreen;
	private List<GUIItemsManager> mMovingScreens = new List<GUIItemsManager>();

	void Awake()
	{
		instance = this;
	}

	public void LoadScreen(string name)
	{
		if(currentScreen != null)
			currentScreen.Leave();
		GameObject screen = (GameObject)Instantiate(Resources.Load(name));
		currentScreen = screen.GetComponent<GUIItemsManager>();
	}

	public void Animate(GUIItemsManager screen)
	{
		if(!mMovingScreens.Contains(screen))
			mMovingScreens.Add(screen);
	}

	void Update()
	{
		foreach(GUIItemsManager screen in mMovingScreens.ToArray())
		{
			if(screen == null || screen.StepAnims(Time.deltaTime))
				mMovingScreens.Remove(screen);
		}
	}
}
