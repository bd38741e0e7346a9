/// <summary>
/// The phase of a screen: its items moving in, settled and taking taps, or moving out.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Leaving
}
