using System.Collections.Generic;

/// <summary>
/// UI tags by the menu key the scripts use ("GameUITeamMain" ...). The Lua hook
/// GlobalHooks.Key2Tag(key) gives the tag when the script defines it; otherwise each new key gets
/// the next number from 10000, the same for the whole run.
/// </summary>
public static class UITAG
{
    private static readonly Dictionary<string, int> mTags = new Dictionary<string, int>();

    public static int Key2Tag(string key)
    {
        LuaScriptMgr lua = LuaScriptMgr.Instance;
        if (lua != null && lua.IsFuncExists("GlobalHooks.Key2Tag"))
        {
            object[] ret = lua.CallLuaFunction("GlobalHooks.Key2Tag", key);
            if (ret != null && ret.Length > 0 && ret[0] != null)
            {
                return (int)System.Convert.ToInt64(ret[0]);
            }
        }
        if (!mTags.TryGetValue(key, out int tag))
        {
            tag = 10000 + mTags.Count;
            mTags.Add(key, tag);
        }
        return tag;
    }
}
