/*
 * Reports disk space to the MPQ update layer by forwarding each path query to PlatformMgr.
 */
using UnityEngine;

using MPQ;

public class GameUpdateDriver : MPQDirver
{
    public GameUpdateDriver()
    {
    }

    public override long GetAvaliableSpace(string path)
    {
        return PlatformMgr.GetFreeSpace(path);
    }

    public override long GetTotalSpace(string path)
    {
        return PlatformMgr.GetHardDiskSpace(path);
    }
}
