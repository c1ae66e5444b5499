/// <summary>
/// Resource roots filled by ProjectSetting.Init: PathRoot is the game editor folder with a trailing
/// slash, PathXML its data folder, PathLUA the scene scripts, PathURL a file:// URL of the folder.
/// </summary>
public static class BundlePath
{
    public static string PathRoot;
    public static string PathXML;
    public static string PathLUA;
    public static string PathURL;
}
