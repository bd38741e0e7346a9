using UnityEngine;

/// <summary>
/// Base of every screen: plays the entry and exit animations of its items, passes taps and the back
/// key to the screen, and reaches the screen manager through _screenManager.
/// </summary>
public class GUIItemsManager : MonoBehaviour {

	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Entering;
	protected GUIScreenManager _screenManager;

	private MenuItemAnim[] mAnims = new MenuItemAnim[0];

	/// <summary>
	/// Starts the entry: every MenuItemEntryAnim under the screen moves its item to its end point.
	/// </summary>
	public void Init()
	{
		_screenManager = GUIScreenManager.instance;
		PlayAnims(GetComponentsInChildren<MenuItemEntryAnim>(true), eGUI_ITEMS_MANAGER_STATE.Entering);
	}

	/// <summary>
	/// Starts the exit; the screen is destroyed once its MenuItemExitAnims have arrived.
	/// </summary>
	public void Leave()
	{
		PlayAnims(GetComponentsInChildren<MenuItemExitAnim>(true), eGUI_ITEMS_MANAGER_STATE.Leaving);
	}

	private void PlayAnims(MenuItemAnim[] anims, eGUI_ITEMS_MANAGER_STATE state)
	{
		meState = state;
		mAnims = anims;
		foreach(MenuItemAnim anim in anims)
			anim.Begin();
		if(!StepAnims(0))
			GUIScreenManager.instance.Animate(this);
	}

	/// <summary>
	/// Moves the items on; when all have arrived it ends the phase and answers true.
	/// </summary>
	public bool StepAnims(float deltaTime)
	{
		bool arrived = true;
		foreach(MenuItemAnim anim in mAnims)
			arrived = anim.Step(deltaTime) && arrived;
		if(!arrived)
			return false;
		if(meState == eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
		else if(meState == eGUI_ITEMS_MANAGER_STATE.Leaving)
		{
			OnExitAnimationCompleted();
			Destroy(gameObject);
		}
		return true;
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
			OnBackButtonEvent();
	}

	public virtual void OnSelectedEvent(GUIItem item) { }
	public virtual void OnBackButtonEvent() { }
	public virtual void OnEntryAnimationCompleted() { }
	public virtual void OnExitAnimationCompleted() { }
}
