/*
 * Forwards every message from the cells to one Lua function and returns whatever that function
 * returns. SPELL_REMOVED and REQUEST_SPELL_TARGET match the strings SingleActionLaunchSpell sends.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// BattleCommandCore for Single 
/// </summary>
public class SingleWorld
{
    public const string CREATE_SPELL = "Spell.Create";
    public const string REMOVE_UNIT = "Unit.Remove";
    public const string SPELL_REMOVED = "Spell.Removed";
    public const string REQUEST_SPELL_TARGET = "Spell.Request.Target";
    public const string ATTACK_PROP = "AttckProp";
    public const string REQUEST_SKILL_TARGET = "Skill.Target";
    public const string CANCEL_SKILL = "Skill.Cancel";
    public SingleWorld(LuaFunction msgCb)
    {
        mMessageCallBack = msgCb;        
    }
    private LuaFunction mMessageCallBack;

    /// <summary>
    /// The finalizer releases the Lua function when the world is collected.
    /// </summary>
    ~SingleWorld()
    {
        mMessageCallBack.Dispose();
    }

    public object[] PushMessage(string msgName, SingleCell cell, Dictionary<string, object> parms)
    {
        return mMessageCallBack.Call(msgName, cell, parms);
    }
}
