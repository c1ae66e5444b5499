/// <summary>Profession of a role; None when the player data has none set.</summary>
public enum RoleType
{
    None = 0,
}
