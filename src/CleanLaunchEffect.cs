/*
 * Mirrors LaunchEffect and LaunchSpell as plain field bags. CleanLaunchEffect copies every field
 * of a LaunchEffect in its constructor and rebuilds a new LaunchEffect from them in
 * ToLaunchEffect. The two lists of nine assignments must therefore be kept in step when a field is
 * added. CleanLaunchSpell only copies one way, from a LaunchSpell.
 */
using System;
using CommonAI.Zone;


public class CleanLaunchEffect
{
    public string Name;

    public bool BindBody;//effect bind body            
    public string BindPartName;//bind effect to special part
    public float ScaleToBodySize;
    public string SoundName;
    public int EarthQuakeMS;
    public float EarthQuakeXYZ;
    public string CameraAnimation;
    public int EffectTimeMS;

    public CleanLaunchEffect(LaunchEffect effect)
    {
        this.Name = effect.Name;
        this.BindBody = effect.BindBody;
        this.BindPartName = effect.BindPartName;
        this.ScaleToBodySize = effect.ScaleToBodySize;
        this.SoundName = effect.SoundName;            
        this.EarthQuakeMS = effect.EarthQuakeMS;
        this.EarthQuakeXYZ = effect.EarthQuakeXYZ;
        this.CameraAnimation = effect.CameraAnimation;
        this.EffectTimeMS = effect.EffectTimeMS;
    }

    /// <summary>
    /// Builds a new LaunchEffect on each call, so callers such as SingleCell.PlayEffect never share
    /// an instance with this object. Reference-typed fields are assigned, not cloned.
    /// </summary>
    public LaunchEffect ToLaunchEffect()
    {
        LaunchEffect effect = new LaunchEffect();
        effect.Name = this.Name;
        effect.BindBody = this.BindBody;
        effect.BindPartName = this.BindPartName;
        effect.ScaleToBodySize = this.ScaleToBodySize;
        effect.SoundName = this.SoundName;
        effect.EarthQuakeMS = this.EarthQuakeMS;
        effect.EarthQuakeXYZ = this.EarthQuakeXYZ;
        effect.CameraAnimation = this.CameraAnimation;
        effect.EffectTimeMS = this.EffectTimeMS;
        return effect;
    }
}

public class CleanLaunchSpell
{
    public int SpellID;
    public float LaunchPercent;
    public byte PType;
    /// <summary>
    /// Launch how much spells, used for PType Count mode
    /// </summary>
    public int Count;
    /// <summary>
    /// launch angle, Random or Count mode.
    /// </summary>
    public float Angle;
    public float StartAngle;
    public bool LaunchByOrginUnit;
    public bool FromUnitBody;
    public float LaunchSpellHeight;
    public float LaunchSpellRadius;
    public int ChainLevel;
    public CleanLaunchSpell(LaunchSpell spell)
    {
        this.SpellID = spell.SpellID;
        this.LaunchPercent = spell.LaunchPercent;
        // The PType enum is narrowed to a byte by an unchecked cast, so only its low eight bits
        // are kept; there is no conversion back to LaunchSpell here.
        this.PType = (byte)spell.PType;
        this.Count = spell.Count;
        this.Angle = spell.Angle;
        this.StartAngle = spell.StartAngle;
        this.LaunchByOrginUnit = spell.LaunchByOrginUnit;
        this.FromUnitBody = spell.FromUnitBody;
        this.LaunchSpellHeight = spell.LaunchSpellHeight;
        this.LaunchSpellRadius = spell.LaunchSpellRadius;
        this.ChainLevel = spell.ChainLevel;
    }
}
