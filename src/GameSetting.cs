/*
 * Integer game settings cached in memory and backed by PlayerPrefs. GetValue serves from the
 * cache; on a miss, init seeds a default into PlayerPrefs if the key is absent, then caches the
 * stored value. Quality-related keys take defaults from QualityManager, ALL_MUTE defaults to 0,
 * and any other key to 1. SetValue always updates the cache but writes to PlayerPrefs only for
 * keys registered with AddDiskKey, so unregistered changes are lost next session. Several key
 * strings match LocalStore's, so both classes read and write the same PlayerPrefs entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSetting
{
    public const string MUSIC = "gs_music";
    public const string SOUND = "gs_sound";
    public const string BLOOD = "gs_blood";
    public const string ALL_MUTE = "gs_all_mute";
    public const string TITLE_OTHERS = "gs_title_others";
    public const string TITLE_SELF = "gs_title_self";
    public const string MAPS = "gs_maps";
    public const string LIGHT = "gs_light";
    public const string PARTICLE = "gs_Particle";
    public const string EFFECT = "gs_effect";
    public const string QUALITY = "gs_quality";
    public const string FX = "gs_fx";
    public const string SKILL_FX = "gs_skill_fx";
    public const string VISUAL_RANGE = "gs_visual_range";
    public const string ROLE_NUM = "gs_role_num";
    public const string GUILD="gs_guild";
    public const string NAME="gs_name";

	private static Dictionary<string,int> dict = new Dictionary<string, int>();
    private static Dictionary<string, int> diskKeys = new Dictionary<string, int>();
	private static bool inited = false;

	public static int GetValue(string key)
	{
        int value = 0;
        if (dict.TryGetValue(key, out value))
        {
            return value;
        }
        // After init the key is always cached, so the indexer below cannot throw.
        init(key);
		return dict[key];
	}

    public static void AddDiskKey(string key)
    {
        // The value is only a marker; registering the same key again is harmless.
        diskKeys[key] = 1;
    }

	public static void SetValue( string key, int value )
	{
		dict[key] = value;
        // Example: after AddDiskKey(SOUND), SetValue(SOUND, 0) persists 0; without registration,
        // only the cache changes.
        if(diskKeys.ContainsKey(key))
		    PlayerPrefs.SetInt(key, value);
	}

    private static void init(string key)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            switch (key)
            {
                case MAPS:
                    if (!PlayerPrefs.HasKey(MAPS))
                    {
                        PlayerPrefs.SetInt(MAPS, QualityManager.Instance.TextureLv);
                    }
                    break;
                case LIGHT:
                    if (!PlayerPrefs.HasKey(LIGHT))
                    {
                        PlayerPrefs.SetInt(LIGHT, QualityManager.Instance.ShadowLv);
                    }
                    break;
                case PARTICLE:
                    if (!PlayerPrefs.HasKey(PARTICLE))
                    {
                        PlayerPrefs.SetInt(PARTICLE, QualityManager.Instance.EffectLv);
                    }
                    break;
                case EFFECT:
                    if (!PlayerPrefs.HasKey(EFFECT))
                    {
                        PlayerPrefs.SetInt(EFFECT, QualityManager.Instance.SceneEffectLv);
                    }
                    break;
                case QUALITY:
                    if (!PlayerPrefs.HasKey(QUALITY))
                    {
                        PlayerPrefs.SetInt(QUALITY, QualityManager.GetDefalutQualityLv());
                    }
                    break;
                case FX:
                    if (!PlayerPrefs.HasKey(FX))
                    {
                        PlayerPrefs.SetInt(FX, QualityManager.GetDefalutFxLv());
                    }
                    break;
                case SKILL_FX:
                    if (!PlayerPrefs.HasKey(SKILL_FX))
                    {
                        PlayerPrefs.SetInt(SKILL_FX, QualityManager.GetDefalutSkillFxLv());
                    }
                    break;
                case ALL_MUTE:
                    if (!PlayerPrefs.HasKey(ALL_MUTE))
                    {
                        PlayerPrefs.SetInt(ALL_MUTE, 0);
                    }
                    break;
                default:
                    // Every key without its own case, such as MUSIC, SOUND or NAME, defaults to 1.
                    PlayerPrefs.SetInt(key, 1);
                    break;
            }
        }
        // Seeded defaults are written to PlayerPrefs even for keys never registered with
        // AddDiskKey.
        dict[key] = PlayerPrefs.GetInt(key);
    }
}
