// Stand-in for the CommonUI sound manager base: the last manager made is the shared one; the game's subclass plays the sounds.
using CommonUnity3D.XMUnity.SoundUtilU;

namespace CommonUI.Sound
{
    public abstract class SoundManager : XMUnitySound
    {
        static SoundManager s_instance;

        protected SoundManager()
        {
            s_instance = this;
        }

        public static SoundManager GetInstance() => s_instance;
        public static void Dispose() => s_instance = null;

        public abstract void PlaySound(string name);
        public abstract void PlaySoundByKey(string key);
        public abstract string GetDefaultBtnSound();

        /// Without a 3D player of its own the base plays the sound where the listener is.
        public virtual void Play3DSound(string name, float x, float y, float z) => PlaySound(name);
    }
}
