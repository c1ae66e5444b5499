/// <summary>Material states a MaterialManager can hold on a unit's model.</summary>
public enum StateMaterial
{
    NORMAL = 0,
    COVER,
    HIDDING,
}
