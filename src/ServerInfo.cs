/// <summary>
/// One entry of the server list: where to connect and how many roles the account has there.
/// </summary>
public class ServerInfo
{
    public int ZoneId { get; set; }
    public int ServerId { get; set; }
    public int LogicId { get; set; }
    public string ServerName { get; set; }
    public string ServerIp { get; set; }
    public int ServerPort { get; set; }
    public ServerStateCode ServerState { get; set; }
    public int RoleCount { get; set; }
}
