/// <summary>
/// The signed-in account: name, the sign and time the sign-in gave, the server entered last and
/// the player bound last (QuickLogin enters both again).
/// </summary>
public class AccountData
{
    public string Account { get; set; }
    public string Sign { get; set; }
    public ulong TimeStamp { get; set; }
    public int LoginType { get; set; }
    public ServerInfo CurSrvInfo { get; set; }
    public string CurPlayerId { get; set; }
}
