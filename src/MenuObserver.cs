/// <summary>
/// Watches menus of one UI tag (or all of them) entering and leaving the screen.
/// </summary>
public interface MenuObserver
{
    void OnMenuEnter(int uiTag);

    void OnMenuExit(int uiTag);
}
