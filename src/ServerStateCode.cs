/// <summary>
/// State of a game server as the server list gives it.
/// </summary>
public enum ServerStateCode
{
    SERVER_STATE_MAINTAIN = 0,
    SERVER_STATE_NORMAL = 1,
    SERVER_STATE_BUSY = 2,
    SERVER_STATE_FULL = 3,
}
