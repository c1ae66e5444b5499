// Stand-in for the Unity engine: static batching used when a battle map is loaded (nothing is drawn, so nothing is merged).
namespace UnityEngine
{
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
    }
}
