// Stand-in for the Lua runtime that the generated *Wrap.cs bindings call (LuaScriptMgr), on the KeraLua
// package (Lua 5.4): real Lua states, class tables with methods, field getters and setters and base
// classes, C# objects pushed as userdata, and luaL_error raised as a real Lua error.
using System;
using System.Collections.Generic;
using System.IO;
using KeraLua;
using LuaInterface;

public class LuaMethod
{
    public string name;
    public LuaCSFunction func;

    public LuaMethod(string name, LuaCSFunction func)
    {
        this.name = name;
        this.func = func;
    }
}

public class LuaField
{
    public string name;
    public LuaCSFunction getter;
    public LuaCSFunction setter;

    public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter)
    {
        this.name = name;
        this.getter = getter;
        this.setter = setter;
    }
}

public class LuaScriptMgr
{
    const string Boot = @"
local ERR = ...
local rawequal, rawget, rawset, select, error, tostring = rawequal, rawget, rawset, select, error, tostring
local M = {}
local function check(...)
    if rawequal((...), ERR) then error(select(2, ...), 0) end
    return ...
end
function M.wrap(f) return function(...) return check(f(...)) end end
function M.index(cls)
    return function(obj, k)
        local c = cls
        repeat
            local v = rawget(c, k)
            if v ~= nil then return v end
            local g = rawget(c, '__gets')
            g = g and g[k]
            if g then return g(obj, k) end
            c = rawget(c, '__base')
        until c == nil
        return nil
    end
end
function M.newindex(cls, static)
    return function(obj, k, v)
        local c = cls
        repeat
            local s = rawget(c, '__sets')
            s = s and s[k]
            if s then s(obj, k, v) return end
            c = rawget(c, '__base')
        until c == nil
        if static then rawset(obj, k, v) return end
        error('field or property ' .. tostring(k) .. ' does not exist or is read-only', 2)
    end
end
return M
";

    public static LuaScriptMgr Instance;

    static readonly Dictionary<IntPtr, LuaScriptMgr> states = new Dictionary<IntPtr, LuaScriptMgr>();
    static readonly HashSet<Lua> closed = new HashSet<Lua>();

    public Lua lua;
    public IntPtr L => lua.Handle;

    readonly List<object> objects = new List<object>();
    readonly Stack<int> freeSlots = new Stack<int>();
    readonly Dictionary<IntPtr, int> liveUserData = new Dictionary<IntPtr, int>();
    readonly Dictionary<object, int> backMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
    readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
    readonly Dictionary<Type, int> metaCache = new Dictionary<Type, int>();
    readonly List<KeyValuePair<int, Type>> pendingBases = new List<KeyValuePair<int, Type>>();
    readonly List<KeraLua.LuaFunction> keepAlive = new List<KeraLua.LuaFunction>();
    int errRef, helpersRef, cacheRef, objectMetaRef, tracebackRef;
    KeraLua.LuaFunction gcFunction;

    public LuaScriptMgr()
    {
        lua = new Lua();
        lua.OpenLibs();
        luaThread = Environment.CurrentManagedThreadId;
        states[lua.Handle] = this;
        Instance = this;

        lua.NewTable();
        errRef = lua.Ref(LuaRegistry.Index);
        if (lua.LoadString(Boot, "=boot") != LuaStatus.OK)
            throw new LuaScriptException(lua.ToString(-1));
        lua.RawGetInteger(LuaRegistry.Index, errRef);
        lua.Call(1, 1);
        helpersRef = lua.Ref(LuaRegistry.Index);

        lua.NewTable();
        lua.NewTable();
        lua.PushString("v");
        lua.SetField(-2, "__mode");
        lua.SetMetaTable(-2);
        cacheRef = lua.Ref(LuaRegistry.Index);

        lua.GetGlobal("debug");
        lua.GetField(-1, "traceback");
        tracebackRef = lua.Ref(LuaRegistry.Index);
        lua.Pop(1);

        gcFunction = CollectUserData;
        lua.NewTable();
        SetMetaMethods(lua);
        objectMetaRef = lua.Ref(LuaRegistry.Index);

        PushCSFunction(lua.Handle, Print);
        lua.SetGlobal("print");
    }

    static LuaScriptMgr Of(IntPtr L)
    {
        Lua lua = Lua.FromIntPtr(L);
        if (lua != null && states.TryGetValue(lua.MainThread.Handle, out LuaScriptMgr mgr))
            return mgr;
        return Instance;
    }

    static readonly System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<Lua, int>> pendingUnrefs = new System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<Lua, int>>();
    static int luaThread = Environment.CurrentManagedThreadId;

    /// <summary>A reference kept past its state's end (the state closes with its Client) raises an error.</summary>
    internal static void CheckOpen(Lua lua)
    {
        if (closed.Contains(lua))
            throw new LuaScriptException("the Lua state of this reference is closed");
    }

    internal static void Unref(Lua lua, int reference)
    {
        pendingUnrefs.Enqueue(new KeyValuePair<Lua, int>(lua, reference));
        if (Environment.CurrentManagedThreadId == luaThread)
            ReleasePending();
    }

    internal static void ReleasePending()
    {
        while (pendingUnrefs.TryDequeue(out KeyValuePair<Lua, int> p))
            if (!closed.Contains(p.Key))
                p.Key.Unref(LuaRegistry.Index, p.Value);
    }

    internal static void PushTraceback(Lua lua)
    {
        lua.RawGetInteger(LuaRegistry.Index, Of(lua.Handle).tracebackRef);
    }

    public void Destroy()
    {
        states.Remove(lua.Handle);
        closed.Add(lua);
        lua.Close();
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// This print joins its arguments with tabs and writes them to the process console. The runtime
    /// this stub imitates sends Lua's print output to Unity's debug log instead.
    /// </summary>
    static int Print(IntPtr L)
    {
        Lua lua = Lua.FromIntPtr(L);
        int n = lua.GetTop();
        var parts = new string[n];
        for (int i = 1; i <= n; i++)
        {
            switch (lua.Type(i))
            {
                case LuaType.UserData: parts[i - 1] = GetLuaObject(L, i)?.ToString() ?? "null"; break;
                case LuaType.String:
                case LuaType.Number: parts[i - 1] = lua.ToString(i); break;
                case LuaType.Boolean: parts[i - 1] = lua.ToBoolean(i) ? "true" : "false"; break;
                case LuaType.Nil: parts[i - 1] = "nil"; break;
                default: parts[i - 1] = lua.TypeName(i) + ": 0x" + lua.ToPointer(i).ToString("x"); break;
            }
        }
        Console.WriteLine(string.Join("\t", parts));
        return 0;
    }

    // ---- running chunks and functions ----

    object[] Run(LuaStatus loaded)
    {
        if (loaded != LuaStatus.OK)
        {
            string message = lua.ToString(-1);
            lua.Pop(1);
            throw new LuaScriptException(message);
        }
        var function = new LuaInterface.LuaFunction(lua, -1);
        lua.Pop(1);
        object[] result = function.Call();
        function.Dispose();
        return result;
    }

    public object[] DoString(string chunk) => Run(lua.LoadString(chunk, "chunk"));

    public object[] DoFile(string fileName)
    {
        string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
        lua.GetGlobal("package");
        lua.GetField(-1, "path");
        string path = dir + "/?.lua;" + lua.ToString(-1);
        lua.Pop(1);
        lua.PushString(path);
        lua.SetField(-2, "path");
        lua.Pop(1);
        return Run(lua.LoadFile(fileName));
    }

    public LuaInterface.LuaFunction GetLuaFunction(string name)
    {
        PushPath(name);
        LuaInterface.LuaFunction function = lua.Type(-1) == LuaType.Function ? new LuaInterface.LuaFunction(lua, -1) : null;
        lua.Pop(1);
        return function;
    }

    void PushPath(string name)
    {
        lua.PushGlobalTable();
        foreach (string part in name.Split('.'))
        {
            if (lua.Type(-1) != LuaType.Table)
            {
                lua.Pop(1);
                lua.PushNil();
                return;
            }
            lua.PushString(part);
            lua.RawGet(-2);
            lua.Remove(-2);
        }
    }

    public bool IsFuncExists(string name)
    {
        PushPath(name);
        bool exists = lua.Type(-1) == LuaType.Function;
        lua.Pop(1);
        return exists;
    }

    public object[] CallLuaFunction(string name, params object[] args)
    {
        LuaInterface.LuaFunction function = GetLuaFunction(name);
        if (function == null)
            return null;
        object[] result = function.Call(args);
        function.Dispose();
        return result;
    }

    public void LuaGC()
    {
        lua.GarbageCollector(KeraLua.LuaGC.Collect, 0);
    }

    // ---- functions and classes ----

    static KeraLua.LuaFunction Trampoline(LuaCSFunction f)
    {
        return L =>
        {
            try
            {
                return f(L);
            }
            catch (Exception e)
            {
                while (e is System.Reflection.TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Lua lua = Lua.FromIntPtr(L);
                lua.CheckStack(2);
                lua.RawGetInteger(LuaRegistry.Index, Of(L).errRef);
                lua.PushString(e is LuaScriptException ? e.Message : e.GetType().Name + ": " + e.Message);
                return 2;
            }
        };
    }

    void PushHelper(Lua lua, string name)
    {
        lua.RawGetInteger(LuaRegistry.Index, helpersRef);
        lua.GetField(-1, name);
        lua.Remove(-2);
    }

    void CallHelper(Lua lua, int nargs)
    {
        if (lua.PCall(nargs, 1, 0) != LuaStatus.OK)
            throw new LuaScriptException(lua.ToString(-1));
    }

    /// <summary>Pushes a C# function as a Lua function whose errors are real Lua errors.</summary>
    public static void PushCSFunction(IntPtr L, LuaCSFunction f)
    {
        LuaScriptMgr mgr = Of(L);
        KeraLua.LuaFunction cf = Trampoline(f);
        mgr.keepAlive.Add(cf);
        Lua lua = LuaDLL.State(L);
        mgr.PushHelper(lua, "wrap");
        lua.PushCFunction(cf);
        mgr.CallHelper(lua, 1);
    }

    void SetMetaMethods(Lua lua)
    {
        lua.PushCFunction(gcFunction);
        lua.SetField(-2, "__gc");
        PushCSFunction(lua.Handle, ToStringMeta);
        lua.SetField(-2, "__tostring");
        PushCSFunction(lua.Handle, EqualMeta);
        lua.SetField(-2, "__eq");
        PushCSFunction(lua.Handle, CallMeta);
        lua.SetField(-2, "__call");
    }

    /// <summary>A C# delegate handed to Lua is called like a function.</summary>
    static int CallMeta(IntPtr L)
    {
        if (!(GetLuaObject(L, 1) is Delegate d))
        {
            LuaDLL.luaL_error(L, "attempt to call a " + TypeName(L, 1) + " value");
            return 0;
        }
        System.Reflection.ParameterInfo[] ps = d.Method.GetParameters();
        var args = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
            args[i] = GetNetObject(L, i + 2, ps[i].ParameterType);
        object ret = d.DynamicInvoke(args);
        if (d.Method.ReturnType == typeof(void))
            return 0;
        Push(L, ret);
        return 1;
    }

    static int ToStringMeta(IntPtr L)
    {
        object o = GetLuaObject(L, 1);
        LuaDLL.State(L).PushString(o == null ? "null" : o.ToString());
        return 1;
    }

    static int EqualMeta(IntPtr L)
    {
        object a = GetLuaObject(L, 1), b = GetLuaObject(L, 2);
        LuaDLL.State(L).PushBoolean(a == null ? b == null : a.Equals(b));
        return 1;
    }

    /// <summary>Pushes (creating if needed) the global table at a dotted path.</summary>
    static void PushLibTable(Lua lua, string libName)
    {
        lua.PushGlobalTable();
        foreach (string part in libName.Split('.'))
        {
            lua.PushString(part);
            lua.RawGet(-2);
            if (lua.Type(-1) != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushString(part);
                lua.PushCopy(-2);
                lua.RawSet(-4);
            }
            lua.Remove(-2);
        }
    }

    static void SetFunction(Lua lua, string name, LuaCSFunction f)
    {
        lua.PushString(name);
        PushCSFunction(lua.Handle, f);
        lua.RawSet(-3);
    }

    /// <summary>A table of static functions.</summary>
    public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
    {
        Lua lua = LuaDLL.State(L);
        PushLibTable(lua, libName);
        foreach (LuaMethod m in regs)
            SetFunction(lua, m.name, m.func);
        lua.Pop(1);
    }

    /// <summary>An enum: each getter is read as a field, IntToEnum and EnumToInt stay functions.</summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
    {
        var getters = new List<LuaField>();
        var methods = new List<LuaMethod>();
        foreach (LuaMethod m in regs)
        {
            if (m.name == "IntToEnum" || m.name == "EnumToInt" || m.name == "GetClassType")
                methods.Add(m);
            else
                getters.Add(new LuaField(m.name, m.func, null));
        }
        RegisterLib(L, libName, t, methods.ToArray(), getters.ToArray(), null);
    }

    /// <summary>A class: methods, field getters and setters, and its base class.</summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        LuaScriptMgr mgr = Of(L);
        Lua lua = mgr.lua;
        PushLibTable(lua, libName);
        int cls = lua.GetTop();
        mgr.SetMetaMethods(lua);
        foreach (LuaMethod m in regs)
            SetFunction(lua, m.name, m.func);

        lua.NewTable();
        lua.NewTable();
        foreach (LuaField f in fields ?? new LuaField[0])
        {
            if (f.getter != null)
            {
                PushCSFunction(L, f.getter);
                lua.SetField(-3, f.name);
            }
            if (f.setter != null)
            {
                PushCSFunction(L, f.setter);
                lua.SetField(-2, f.name);
            }
        }
        lua.SetField(cls, "__sets");
        lua.SetField(cls, "__gets");
        lua.PushString(libName);
        lua.SetField(cls, "__name");
        lua.PushString(t.AssemblyQualifiedName);
        lua.SetField(cls, "__type");

        mgr.PushHelper(lua, "index");
        lua.PushCopy(cls);
        mgr.CallHelper(lua, 1);
        lua.SetField(cls, "__index");
        mgr.PushHelper(lua, "newindex");
        lua.PushCopy(cls);
        lua.PushBoolean(false);
        mgr.CallHelper(lua, 2);
        lua.SetField(cls, "__newindex");

        lua.NewTable();
        mgr.PushHelper(lua, "index");
        lua.PushCopy(cls);
        mgr.CallHelper(lua, 1);
        lua.SetField(-2, "__index");
        mgr.PushHelper(lua, "newindex");
        lua.PushCopy(cls);
        lua.PushBoolean(true);
        mgr.CallHelper(lua, 2);
        lua.SetField(-2, "__newindex");
        lua.SetMetaTable(cls);

        lua.PushCopy(cls);
        int clsRef = lua.Ref(LuaRegistry.Index);
        mgr.classRefs[t] = clsRef;
        mgr.metaCache.Clear();
        if (baseType != null)
            mgr.pendingBases.Add(new KeyValuePair<int, Type>(clsRef, baseType));
        mgr.pendingBases.RemoveAll(p =>
        {
            if (!mgr.classRefs.TryGetValue(p.Value, out int baseRef))
                return false;
            lua.RawGetInteger(LuaRegistry.Index, p.Key);
            lua.RawGetInteger(LuaRegistry.Index, baseRef);
            lua.SetField(-2, "__base");
            lua.Pop(1);
            return true;
        });
        lua.SetTop(cls - 1);
    }

    // ---- objects ----

    int MetaRef(Type t)
    {
        if (metaCache.TryGetValue(t, out int meta))
            return meta;
        meta = objectMetaRef;
        for (Type k = t; k != null; k = k.BaseType)
            if (classRefs.TryGetValue(k, out int r))
            {
                meta = r;
                break;
            }
        metaCache[t] = meta;
        return meta;
    }

    void PushUserData(Lua lua, object o)
    {
        bool reference = !o.GetType().IsValueType;
        if (reference && backMap.TryGetValue(o, out int old))
        {
            lua.RawGetInteger(LuaRegistry.Index, cacheRef);
            lua.RawGetInteger(-1, old);
            lua.Remove(-2);
            if (lua.Type(-1) == LuaType.UserData)
                return;
            lua.Pop(1);
        }
        int slot;
        if (freeSlots.Count > 0)
        {
            slot = freeSlots.Pop();
            objects[slot] = o;
        }
        else
        {
            slot = objects.Count;
            objects.Add(o);
        }
        IntPtr block = lua.NewUserData(1);
        liveUserData[block] = slot;
        if (reference)
            backMap[o] = slot;
        lua.RawGetInteger(LuaRegistry.Index, MetaRef(o.GetType()));
        lua.SetMetaTable(-2);
        lua.RawGetInteger(LuaRegistry.Index, cacheRef);
        lua.PushCopy(-2);
        lua.RawSetInteger(-2, slot);
        lua.Pop(1);
    }

    static int CollectUserData(IntPtr L)
    {
        LuaScriptMgr mgr = Of(L);
        IntPtr block = LuaDLL.State(L).ToUserData(1);
        if (mgr != null && mgr.liveUserData.Remove(block, out int slot))
        {
            object o = mgr.objects[slot];
            if (o != null && mgr.backMap.TryGetValue(o, out int current) && current == slot)
                mgr.backMap.Remove(o);
            mgr.objects[slot] = null;
            mgr.freeSlots.Push(slot);
        }
        return 0;
    }

    bool TryGetSlot(Lua lua, int index, out int slot)
    {
        slot = -1;
        return lua.Type(index) == LuaType.UserData && liveUserData.TryGetValue(lua.ToUserData(index), out slot);
    }

    // ---- push ----

    public static void Push(IntPtr L, object o)
    {
        Lua lua = LuaDLL.State(L);
        switch (o)
        {
            case null: lua.PushNil(); break;
            case bool b: lua.PushBoolean(b); break;
            case string s: lua.PushString(s); break;
            // These integral values are pushed as Lua 5.4 integers, so math.type reports "integer"
            // and // divides as integers. A Lua runtime on LuaJIT, as the imitated runtime usually
            // is, has only double numbers.
            case int or uint or short or ushort or byte or sbyte or long or char: lua.PushInteger(Convert.ToInt64(o)); break;
            case float or double or decimal or ulong: lua.PushNumber(Convert.ToDouble(o)); break;
            case LuaBase lb: lb.PushSelf(L); break;
            case LuaCSFunction f: PushCSFunction(L, f); break;
            default: Of(L).PushUserData(lua, o); break;
        }
    }

    public static void PushObject(IntPtr L, object o) => Push(L, o);

    public static void PushValue(IntPtr L, object o) => Push(L, o);

    public static void PushVarObject(IntPtr L, object o) => Push(L, o);

    /// <summary>An array as a Lua table indexed 1..n.</summary>
    public static void PushArray(IntPtr L, Array array)
    {
        Lua lua = LuaDLL.State(L);
        if (array == null)
        {
            lua.PushNil();
            return;
        }
        lua.CreateTable(array.Length, 0);
        for (int i = 0; i < array.Length; i++)
        {
            Push(L, array.GetValue(i));
            lua.RawSetInteger(-2, i + 1);
        }
    }

    public static void SetValueObject(IntPtr L, int index, object o)
    {
        LuaScriptMgr mgr = Of(L);
        if (mgr.TryGetSlot(LuaDLL.State(L), index, out int slot))
            mgr.objects[slot] = o;
    }

    // ---- get ----

    static string TypeName(IntPtr L, int index) => LuaDLL.State(L).TypeName(index);

    static void ArgError(IntPtr L, int index, string expected)
    {
        LuaDLL.luaL_error(L, string.Format("bad argument #{0} ({1} expected, got {2})", index, expected, TypeName(L, index)));
    }

    /// <summary>The C# object a userdata holds, else null.</summary>
    public static object GetLuaObject(IntPtr L, int index)
    {
        LuaScriptMgr mgr = Of(L);
        if (mgr == null)
            return null;
        Lua lua = LuaDLL.State(L);
        return lua.Type(index) == LuaType.UserData && mgr.liveUserData.TryGetValue(lua.ToUserData(index), out int slot) ? mgr.objects[slot] : null;
    }

    /// <summary>Any Lua value as a C# value: numbers as double, tables and functions as references.</summary>
    public static object GetVarObject(IntPtr L, int index)
    {
        Lua lua = LuaDLL.State(L);
        switch (lua.Type(index))
        {
            case LuaType.Boolean: return lua.ToBoolean(index);
            case LuaType.Number: return lua.ToNumber(index);
            case LuaType.String: return lua.ToString(index, false);
            case LuaType.Table: return new LuaTable(lua, index);
            case LuaType.Function: return new LuaInterface.LuaFunction(lua, index);
            case LuaType.UserData: return GetLuaObject(L, index);
            default: return null;
        }
    }

    static object ConvertTo(IntPtr L, int index, object o, Type t)
    {
        if (o == null || t.IsInstanceOfType(o))
            return o;
        Type nullable = Nullable.GetUnderlyingType(t);
        if (nullable != null)
            t = nullable;
        if (o is double d)
        {
            if (t.IsEnum)
                return Enum.ToObject(t, (long)d);
            if (t.IsPrimitive && t != typeof(bool))
                return System.Convert.ChangeType(d, t);
        }
        if (o is LuaTable)
        {
            if (t == typeof(UnityEngine.Vector2)) return GetVector2(L, index);
            if (t == typeof(UnityEngine.Vector3)) return GetVector3(L, index);
            if (t == typeof(UnityEngine.Vector4)) return GetVector4(L, index);
            if (t == typeof(UnityEngine.Color)) return GetColor(L, index);
            if (t == typeof(UnityEngine.Quaternion)) return GetQuaternion(L, index);
        }
        if (o is Enum && t.IsPrimitive)
            return System.Convert.ChangeType(o, t);
        ArgError(L, index, t.Name);
        return null;
    }

    public static object GetNetObject(IntPtr L, int index) => GetLuaObject(L, index);

    public static object GetNetObject(IntPtr L, int index, Type t)
    {
        return ConvertTo(L, index, GetVarObject(L, index), t);
    }

    public static object GetNetObjectSelf(IntPtr L, int index, string type)
    {
        object o = GetLuaObject(L, index);
        if (o == null)
            LuaDLL.luaL_error(L, string.Format("object is nil, {0} expected", type));
        return o;
    }

    public static UnityEngine.Object GetUnityObject(IntPtr L, int index, Type t)
    {
        var o = (UnityEngine.Object)GetNetObject(L, index, t);
        return o == null ? null : o;
    }

    public static object GetUnityObjectSelf(IntPtr L, int index, string type)
    {
        object o = GetNetObjectSelf(L, index, type);
        if (o is UnityEngine.Object u && u == null)
            LuaDLL.luaL_error(L, string.Format("{0} has been destroyed", type));
        return o;
    }

    public static Type GetTypeObject(IntPtr L, int index)
    {
        Lua lua = LuaDLL.State(L);
        if (lua.Type(index) == LuaType.Table)
        {
            lua.PushString("__type");
            lua.RawGet(index > 0 ? index : index - 1);
            string name = lua.ToString(-1);
            lua.Pop(1);
            return name == null ? null : Type.GetType(name);
        }
        if (lua.Type(index) == LuaType.String)
            return Type.GetType(lua.ToString(index));
        return (Type)GetNetObject(L, index, typeof(Type));
    }

    public static double GetNumber(IntPtr L, int index) => LuaDLL.luaL_checknumber(L, index);

    public static bool GetBoolean(IntPtr L, int index)
    {
        LuaType type = LuaDLL.State(L).Type(index);
        if (type != LuaType.Boolean && type != LuaType.Nil)
            ArgError(L, index, "boolean");
        return LuaDLL.State(L).ToBoolean(index);
    }

    public static string GetString(IntPtr L, int index)
    {
        Lua lua = LuaDLL.State(L);
        LuaType type = lua.Type(index);
        if (type == LuaType.Nil || type == LuaType.None)
            return null;
        if (type != LuaType.String && type != LuaType.Number)
            ArgError(L, index, "string");
        return lua.ToString(index, false);
    }

    /// <summary>Strings and numbers as text, objects through ToString, nil as null.</summary>
    public static string GetLuaString(IntPtr L, int index)
    {
        Lua lua = LuaDLL.State(L);
        switch (lua.Type(index))
        {
            case LuaType.String:
            case LuaType.Number: return lua.ToString(index, false);
            case LuaType.Boolean: return lua.ToBoolean(index) ? "true" : "false";
            case LuaType.UserData: return GetLuaObject(L, index)?.ToString();
            case LuaType.Nil:
            case LuaType.None: return null;
            default:
                ArgError(L, index, "string");
                return null;
        }
    }

    static double Field(Lua lua, int index, string name, double fallback)
    {
        lua.PushString(name);
        lua.RawGet(index);
        double value = lua.Type(-1) == LuaType.Number ? lua.ToNumber(-1) : fallback;
        lua.Pop(1);
        return value;
    }

    static T GetStruct<T>(IntPtr L, int index, Func<Lua, int, T> fromTable) where T : struct
    {
        Lua lua = LuaDLL.State(L);
        if (lua.Type(index) == LuaType.Table)
            return fromTable(lua, lua.AbsIndex(index));
        if (GetLuaObject(L, index) is T value)
            return value;
        ArgError(L, index, typeof(T).Name);
        return default;
    }

    public static UnityEngine.Vector2 GetVector2(IntPtr L, int index) =>
        GetStruct(L, index, (lua, i) => new UnityEngine.Vector2((float)Field(lua, i, "x", 0), (float)Field(lua, i, "y", 0)));

    public static UnityEngine.Vector3 GetVector3(IntPtr L, int index) =>
        GetStruct(L, index, (lua, i) => new UnityEngine.Vector3((float)Field(lua, i, "x", 0), (float)Field(lua, i, "y", 0), (float)Field(lua, i, "z", 0)));

    public static UnityEngine.Vector4 GetVector4(IntPtr L, int index) =>
        GetStruct(L, index, (lua, i) => new UnityEngine.Vector4((float)Field(lua, i, "x", 0), (float)Field(lua, i, "y", 0), (float)Field(lua, i, "z", 0), (float)Field(lua, i, "w", 0)));

    public static UnityEngine.Color GetColor(IntPtr L, int index) =>
        GetStruct(L, index, (lua, i) => new UnityEngine.Color((float)Field(lua, i, "r", 0), (float)Field(lua, i, "g", 0), (float)Field(lua, i, "b", 0), (float)Field(lua, i, "a", 1)));

    public static UnityEngine.Quaternion GetQuaternion(IntPtr L, int index) =>
        GetStruct(L, index, (lua, i) => new UnityEngine.Quaternion((float)Field(lua, i, "x", 0), (float)Field(lua, i, "y", 0), (float)Field(lua, i, "z", 0), (float)Field(lua, i, "w", 1)));

    static T[] GetArray<T>(IntPtr L, int index, Func<object, T> convert)
    {
        object o = GetVarObject(L, index);
        if (o == null || o is T[])
            return (T[])o;
        if (!(o is LuaTable table))
        {
            ArgError(L, index, typeof(T).Name + "[]");
            return null;
        }
        object[] items = table.ToArray();
        table.Dispose();
        var array = new T[items.Length];
        for (int i = 0; i < items.Length; i++)
            array[i] = convert(items[i]);
        return array;
    }

    public static T[] GetArrayNumber<T>(IntPtr L, int index) =>
        GetArray(L, index, o => (T)System.Convert.ChangeType(o, typeof(T)));

    public static string[] GetArrayString(IntPtr L, int index) =>
        GetArray(L, index, o => o?.ToString());

    public static T[] GetArrayObject<T>(IntPtr L, int index) =>
        GetArray(L, index, o => o is double d && typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), (long)d) : (T)o);

    public static object[] GetParamsObject(IntPtr L, int start, int count)
    {
        var values = new object[Math.Max(0, count)];
        for (int i = 0; i < values.Length; i++)
            values[i] = GetVarObject(L, start + i);
        return values;
    }

    public static T[] GetParamsObject<T>(IntPtr L, int start, int count)
    {
        var values = new T[Math.Max(0, count)];
        for (int i = 0; i < values.Length; i++)
            values[i] = (T)GetNetObject(L, start + i, typeof(T));
        return values;
    }

    public static LuaInterface.LuaFunction ToLuaFunction(IntPtr L, int index)
    {
        Lua lua = LuaDLL.State(L);
        return lua.Type(index) == LuaType.Function ? new LuaInterface.LuaFunction(lua, index) : null;
    }

    public static LuaInterface.LuaFunction GetLuaFunction(IntPtr L, int index)
    {
        LuaType type = LuaDLL.State(L).Type(index);
        if (type != LuaType.Function && type != LuaType.Nil && type != LuaType.None)
            ArgError(L, index, "function");
        return ToLuaFunction(L, index);
    }

    public static LuaTable ToLuaTable(IntPtr L, int index)
    {
        Lua lua = LuaDLL.State(L);
        return lua.Type(index) == LuaType.Table ? new LuaTable(lua, index) : null;
    }

    public static LuaTable GetLuaTable(IntPtr L, int index)
    {
        LuaType type = LuaDLL.State(L).Type(index);
        if (type != LuaType.Table && type != LuaType.Nil && type != LuaType.None)
            ArgError(L, index, "table");
        return ToLuaTable(L, index);
    }

    // ---- checks ----

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = LuaDLL.lua_gettop(L);
        if (n != count)
            LuaDLL.luaL_error(L, string.Format("no overload for method takes '{0}' arguments, got {1}", count, n));
    }

    static bool CheckType(IntPtr L, Type t, int index)
    {
        if (t == null) return true;
        Lua lua = LuaDLL.State(L);
        switch (lua.Type(index))
        {
            case LuaType.None: return false;
            case LuaType.Nil: return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
            case LuaType.Number: return t == typeof(object) || (t.IsPrimitive && t != typeof(bool)) || t == typeof(decimal);
            case LuaType.String: return t == typeof(string) || t == typeof(object);
            case LuaType.Boolean: return t == typeof(bool) || t == typeof(object);
            case LuaType.Function: return t == typeof(object) || t == typeof(LuaInterface.LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
            case LuaType.Table:
                return t == typeof(object) || t == typeof(LuaTable) || t.IsArray || t == typeof(Type) || t == typeof(UnityEngine.Vector2) || t == typeof(UnityEngine.Vector3)
                    || t == typeof(UnityEngine.Vector4) || t == typeof(UnityEngine.Color) || t == typeof(UnityEngine.Quaternion);
            case LuaType.UserData:
                object o = GetLuaObject(L, index);
                return o != null && t.IsInstanceOfType(o);
            default: return t == typeof(object);
        }
    }

    public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
    {
        for (int i = 0; i < types.Length; i++)
            if (!CheckType(L, types[i], begin + i))
                return false;
        return true;
    }

    public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
    {
        for (int i = 0; i < count; i++)
            if (!CheckType(L, t, begin + i))
                return false;
        return true;
    }
}
