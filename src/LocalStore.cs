/*
 * Lazily created singleton wrapper over PlayerPrefs for int, float and string values. Null or
 * empty keys are rejected: saves return false without writing, and getters return the caller's
 * default. Missing keys also yield the default. BGM, EFFECT and QUALITY use the same strings as
 * GameSetting, so writes here change entries GameSetting reads, though GameSetting keeps serving
 * any value it has already cached.
 */
using UnityEngine;

public class LocalStore
{
    public const string BGM = "gs_music";
	public const string EFFECT = "gs_effect";
    public const string QUALITY = "gs_quality";

    private LocalStore()
    {
    }

    private static LocalStore _instance = null;
    public static LocalStore Instance()
    {
        // Created on the first call and reused afterwards.
        _instance = (_instance == null) ? new LocalStore() : _instance;
        return _instance;
    }

    public bool SaveIntWithKey(string KEY, int VAULE)
    {   
        if (KEY == null || KEY.Equals(string.Empty))
        {
            return false;
        }
         
        PlayerPrefs.SetInt(KEY, VAULE);
        
        return true;
    }

    /// <summary>
    /// 从本地配置文件中获取数据，不存在或情况异常则返回默认值.
    /// </summary>
    /// <param name="KEY">KEY.</param>
    /// <returns></returns>
    public int GetIntForKey(string KEY, int DEFAULT)
    {
        if (KEY == null || KEY.Equals(string.Empty))
        {
            return DEFAULT;
        }
        return PlayerPrefs.GetInt(KEY, DEFAULT);
    }

    public bool SaveFloatWithKey(string KEY, float VAULE)
    {   
        if (KEY == null || KEY.Equals(string.Empty))
        {
            return false;
        }
         
        PlayerPrefs.SetFloat(KEY, VAULE);
        
        return true;
    }

    /// <summary>
    /// 从本地配置文件中获取数据，不存在或情况异常则返回默认值.
    /// </summary>
    /// <param name="KEY">KEY.</param>
    /// <returns></returns>
    public float GetFloatForKey(string KEY, float DEFAULT)
    {
        if (KEY == null || KEY.Equals(string.Empty))
        {
            return DEFAULT;
        }
        return PlayerPrefs.GetFloat(KEY, DEFAULT);
    }

    public bool SaveStringWithKey(string KEY, string VAULE)
    {   
        // Also rejects a null value; an empty string is stored normally.
        if (KEY == null || KEY.Equals(string.Empty) || VAULE == null)
        {
            return false;
        }
         
        PlayerPrefs.SetString(KEY, VAULE);
        
        return true;
    }

    /// <summary>
    /// 从本地配置文件中获取数据，不存在或情况异常则返回默认值.
    /// </summary>
    /// <param name="KEY">KEY.</param>
    /// <returns></returns>
    public string GetStringForKey(string KEY, string DEFAULT)
    {
        if (KEY == null || KEY.Equals(string.Empty))
        {
            return DEFAULT;
        }
        return PlayerPrefs.GetString(KEY, DEFAULT);
    }
}
