using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One floating battle number: shows its value with the prefix of its type, plays its tweens and
/// animations, and is parked (hidden) by Destroy so BattleNumberManagerU can reuse it.
/// </summary>
public class BattleNumber : MonoBehaviour
{
    public uTools.uTweener[] tweens = new uTools.uTweener[0];
    public Animation[] animes = new Animation[0];
    public Text label;

    public int Number { get; private set; }
    public BattleNumberType Type { get; private set; }

    private static Dictionary<BattleNumberType, string> s_Prefix;

    /// <summary>
    /// Builds the text prefix of each type once: "-" for damage, "+" for HP and MP, the type name
    /// for the word notices.
    /// </summary>
    public static void InitEnumDict()
    {
        if (s_Prefix != null)
        {
            return;
        }
        s_Prefix = new Dictionary<BattleNumberType, string>();
        foreach (BattleNumberType type in System.Enum.GetValues(typeof(BattleNumberType)))
        {
            string name = type.ToString();
            if (name.EndsWith("DAMAGE"))
            {
                s_Prefix[type] = "-";
            }
            else if (name.EndsWith("_HP") || name.EndsWith("_MP"))
            {
                s_Prefix[type] = "+";
            }
            else
            {
                s_Prefix[type] = name;
            }
        }
    }

    public void Init(int num, BattleNumberType type)
    {
        InitEnumDict();
        Number = num;
        Type = type;
        gameObject.SetActive(true);
        if (label != null)
        {
            string prefix = s_Prefix[type];
            label.text = prefix.Length <= 1 ? prefix + System.Math.Abs(num) : prefix;
        }
    }

    /// <summary>Parks the number once its tweens and animations have played out.</summary>
    void Update()
    {
        foreach (uTools.uTweener t in tweens) if (t != null && t.enabled) return;
        foreach (Animation a in animes) if (a != null && a.isPlaying) return;
        Destroy();
    }

    /// <summary>Hides the number and hands it back to the cache, keyed by its prefab name.</summary>
    public void Destroy()
    {
        if (!gameObject.activeSelf) return;
        gameObject.SetActive(false);
        BattleNumberManagerU.ObjectCache.Add(name, transform);
    }
}
