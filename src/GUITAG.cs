/// <summary>
/// Tags of the menus the C# side builds itself.
/// </summary>
public enum GUITAG
{
    menuroot = -1,
}
