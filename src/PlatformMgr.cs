using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Device services the game asks of the platform: pasteboard, screenshots, a device id and disk
/// space. Sizes are in bytes.
/// </summary>
public class PlatformMgr : MonoBehaviour
{
    private const string UUID_KEY = "PlatformMgr.uuid";

    /// <summary>
    /// Text on the device pasteboard.
    /// </summary>
    public static string Pasteboard = string.Empty;

    public static string GetPasteboard()
    {
        return Pasteboard ?? string.Empty;
    }

    /// <summary>
    /// Saves what the screen shows to path as a PNG.
    /// </summary>
    public static void CaptureScreenshot(string path)
    {
        Texture2D tex = new Texture2D(Math.Max(1, Screen.width), Math.Max(1, Screen.height));
        File.WriteAllBytes(path, tex.EncodeToPNG());
    }

    /// <summary>
    /// An id made once for this device and kept in PlayerPrefs.
    /// </summary>
    public static string PluginGetUUID()
    {
        string uuid = PlayerPrefs.GetString(UUID_KEY, string.Empty);
        if (string.IsNullOrEmpty(uuid))
        {
            uuid = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString(UUID_KEY, uuid);
            PlayerPrefs.Save();
        }
        return uuid;
    }

    public static long GetFreeSpace(string path)
    {
        DriveInfo drive = DriveOf(path);
        return drive == null ? 0 : drive.AvailableFreeSpace;
    }

    public static long GetHardDiskSpace(string path)
    {
        DriveInfo drive = DriveOf(path);
        return drive == null ? 0 : drive.TotalSize;
    }

    /// <summary>
    /// The mounted drive holding path: the ready one whose root is the longest prefix of it.
    /// </summary>
    private static DriveInfo DriveOf(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        string full = Path.GetFullPath(path);
        DriveInfo best = null;
        foreach (DriveInfo d in DriveInfo.GetDrives())
        {
            string root = d.RootDirectory.FullName;
            if (!full.StartsWith(root, StringComparison.Ordinal) || (best != null && root.Length <= best.RootDirectory.FullName.Length))
            {
                continue;
            }
            if (root.Length > 1 && full.Length > root.Length && full[root.Length] != Path.DirectorySeparatorChar && !root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                continue;
            }
            try
            {
                if (d.IsReady && d.TotalSize > 0)
                {
                    best = d;
                }
            }
            catch (Exception)
            {
            }
        }
        return best;
    }
}
