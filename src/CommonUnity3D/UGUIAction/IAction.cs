namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// Something a node runs over frames: started once, updated each frame until IsEnd, then stopped.
    /// </summary>
    public interface IAction
    {
        void onStart(IActionCompment unit);
        void onUpdate(IActionCompment unit, float deltaTime);
        void onStop(IActionCompment unit, bool finished);
        bool IsEnd();
        string GetActionType();
    }
}
