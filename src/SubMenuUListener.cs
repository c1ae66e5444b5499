/// <summary>
/// Told when a menu opens or closes anywhere under the menu roots.
/// </summary>
public interface SubMenuUListener
{
    void OnSubMenuAdd(MenuBaseU menu);

    void OnSubMenuRemove(MenuBaseU menu);
}
