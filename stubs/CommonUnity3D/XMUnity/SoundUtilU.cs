// Stand-in for the CommonUnity3D XMUnity sound interface that the game's sound manager fills in.
namespace CommonUnity3D.XMUnity.SoundUtilU
{
    public interface XMUnitySound
    {
        void PlaySound(string name);
        void PlaySound(string name, bool loadABAsync, bool loadAssetAsync) => PlaySound(name);
    }
}
