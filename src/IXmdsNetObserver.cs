using Pomelo.DotNetClient;

/// <summary>
/// Told by XmdsNetManage when the gate or game connection changes state.
/// </summary>
public interface IXmdsNetObserver
{
    void OnNetStateChanged(XmdsNetManage.SocketType type, NetWorkState state);
}
