/// <summary>
/// Tags of the login menus made in C#.
/// </summary>
public enum MenuTag
{
    DELETE_HERO = 9001,
}
