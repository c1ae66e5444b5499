using UnityEngine;

/// <summary>
/// Graphics quality levels (0 low, 1 middle, 2 high). Setting QualityLv sets every detail level to
/// it; GameSetting takes its first values for the graphics keys from here.
/// </summary>
public class QualityManager : MonoBehaviour
{
    public const int LOW = 0;
    public const int HIGH = 2;

    public static QualityManager Instance { get; private set; }

    private int mQualityLv = -1;

    public bool EnableFx = true;
    public bool EnableSkillFx = true;
    public int EffectLv = HIGH;
    public int ShadowLv = HIGH;
    public int TextureLv = HIGH;
    public int SceneEffectLv = HIGH;

    public int QualityLv
    {
        get { return mQualityLv; }
        set
        {
            mQualityLv = Mathf.Clamp(value, LOW, HIGH);
            EffectLv = ShadowLv = TextureLv = SceneEffectLv = mQualityLv;
        }
    }

    void Awake()
    {
        Instance = this;
        QualityLv = GetDefalutQualityLv();
    }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    public static int GetDefalutQualityLv()
    {
        return HIGH;
    }

    /// <summary>Effects are on (1) by default.</summary>
    public static int GetDefalutFxLv()
    {
        return 1;
    }

    public static int GetDefalutSkillFxLv()
    {
        return 1;
    }

    /// <summary>Hides a prefab whose effect level is above the current EffectLv, or any when effects are off.</summary>
    public void ProcessPrefab(GameObject prefab, int level)
    {
        if (prefab != null && (!EnableFx || level > EffectLv))
            prefab.SetActive(false);
    }
}
