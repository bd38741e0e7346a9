/// <summary>
/// The editions of the game; each shows its own set of buttons.
/// </summary>
public enum eEXTERNAL_Build_Type
{
	Free,
	Premium,
	Custom,
	CustomWithQuit,
	CustomWithIAP,
	FreeWithOutIAP,
	FreeWithAlphonso
}
