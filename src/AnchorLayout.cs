/// <summary>
/// Screen edges a HUD part sticks to (combinable): HudManagerU.InitAnchorWithNode moves the part
/// with those edges when the screen is wider or taller than the design size.
/// </summary>
public enum AnchorLayout
{
    None = 0,
    Top = 1,
    Left = 2,
    Bottom = 4,
    Right = 8,
}
