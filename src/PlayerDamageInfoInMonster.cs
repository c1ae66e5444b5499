/// <summary>
/// Per-player damage record holding Damage plus identifying fields such as PlayerUUID, UnitLv,
/// ProType, guild, server and state values.
/// </summary>
public class PlayerDamageInfoInMonster
{

    public int Damage;
    public string PlayerUUID;
    public int UnitLv;
    public int ProType;
    public int VIPLv;
    public int TitleID;
    public int CampID;
    public string GuildID;
    public string GuildName;
    public int ServerID;
    public string name;
    public int SPState;
    public int StateLv;
    public int Testament;
}
