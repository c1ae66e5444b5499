// Stand-in for the CommonUnity3D XMUnity debug panel (plain stand-in: no panel is drawn; the buttons are methods a caller may call).
using UnityEngine;

namespace CommonUnity3D.XMUnity.DebugUtil
{
    public class XMUnityDebug : MonoBehaviour
    {
        public interface IDebugCameraInterface
        {
            void DoNear();
            void DoFar();
            void DoSub_H();
            void DoAdd_H();
            void DoSub_RX();
            void DoAdd_RX();
            void DoSub_RY();
            void DoAdd_RY();
            void ShowBodySize(bool flag);
            void ShowGuard(bool flag);
            void ShowAttack(bool flag);
        }

        public IDebugCameraInterface CameraInterface { get; private set; }
        public void SetInterface(IDebugCameraInterface i) => CameraInterface = i;
    }
}

namespace CommonUnity3D.XMUnity.DebugUtil
{
    /// Counts frames per second over each half second.
    public class FPSMono : MonoBehaviour
    {
        public float FPS { get; private set; }
        float m_time;
        int m_frames;

        void Update()
        {
            m_frames++;
            m_time += Time.unscaledDeltaTime;
            if (m_time < 0.5f) return;
            FPS = m_frames / m_time;
            m_frames = 0;
            m_time = 0;
        }
    }
}
