/// <summary>
/// A button on a screen.
/// </summary>
public class GUIItemButton : GUIItem {
}
