// Stand-in for the MPQ package library: the driver the game fills in for disk questions.
namespace MPQ
{
    public abstract class MPQDirver
    {
        public abstract long GetAvaliableSpace(string path);
        public abstract long GetTotalSpace(string path);
    }
}
