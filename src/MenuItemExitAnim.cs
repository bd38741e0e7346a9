/// <summary>
/// Moves its item to _EndPos when its screen leaves.
/// </summary>
public class MenuItemExitAnim : MenuItemAnim {
}
