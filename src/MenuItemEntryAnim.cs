/// <summary>
/// Moves its item to _EndPos when its screen enters.
/// </summary>
public class MenuItemEntryAnim : MenuItemAnim {
}
