// Stand-in for the Zeus update library (plain stand-in: there are no packages to mount; the local file system is used as it is).
using System;

namespace Zeus.Update
{
    public static class Util
    {
        public static bool LocalMPQFileSystemReady { get; private set; }

        /// Mounts the local package file system and calls back with its error text (empty: none).
        public static void InitLoclMPQFileSystem(Action<string> callback)
        {
            LocalMPQFileSystemReady = true;
            callback?.Invoke(string.Empty);
        }
    }
}
