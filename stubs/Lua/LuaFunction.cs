// Stand-in for the Lua runtime's references to Lua functions and tables (LuaInterface.LuaFunction,
// LuaInterface.LuaTable), kept in the registry of a KeraLua state.
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
    public abstract class LuaBase : IDisposable
    {
        protected readonly Lua lua;
        protected int reference;

        protected LuaBase(Lua lua, int index)
        {
            this.lua = lua;
            lua.PushCopy(index);
            reference = lua.Ref(LuaRegistry.Index);
        }

        internal void PushSelf(IntPtr L)
        {
            LuaScriptMgr.CheckOpen(lua);
            LuaDLL.State(L).RawGetInteger(LuaRegistry.Index, reference);
        }

        internal void PushSelf()
        {
            LuaScriptMgr.CheckOpen(lua);
            lua.RawGetInteger(LuaRegistry.Index, reference);
        }

        /// <summary>Releases the reference; from another thread (a finalizer) it is released later on the Lua thread.</summary>
        public void Dispose()
        {
            if (reference != 0)
                LuaScriptMgr.Unref(lua, reference);
            reference = 0;
        }

        /// <summary>Equal when both references hold the same Lua value, as the runtime compares them.</summary>
        public override bool Equals(object o)
        {
            LuaBase other = o as LuaBase;
            if (other == null)
                return false;
            if (other.reference == reference)
                return true;
            int top = lua.GetTop();
            PushSelf();
            lua.RawGetInteger(LuaRegistry.Index, other.reference);
            bool same = lua.RawEqual(-1, -2);
            lua.SetTop(top);
            return same;
        }

        public override int GetHashCode()
        {
            PushSelf();
            int hash = lua.ToPointer(-1).GetHashCode();
            lua.Pop(1);
            return hash;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(Lua lua, int index) : base(lua, index) { }

        /// <summary>Pushes the message handler and the function; returns the top before them.</summary>
        public int BeginPCall()
        {
            LuaScriptMgr.CheckOpen(lua);
            LuaScriptMgr.ReleasePending();
            int top = lua.GetTop();
            LuaScriptMgr.PushTraceback(lua);
            PushSelf();
            return top;
        }

        /// <summary>Calls the function pushed by BeginPCall with the args pushed after it.</summary>
        public bool PCall(int top, int args)
        {
            LuaStatus status = lua.PCall(args, -1, top + 1);
            if (status != LuaStatus.OK)
            {
                string message = lua.ToString(-1);
                lua.SetTop(top);
                throw new LuaScriptException(message);
            }
            return true;
        }

        public object[] PopValues(int top)
        {
            int last = lua.GetTop();
            var values = new object[Math.Max(0, last - top - 1)];
            for (int i = top + 2; i <= last; i++)
                values[i - top - 2] = LuaScriptMgr.GetVarObject(lua.Handle, i);
            lua.SetTop(top + 1);
            return values;
        }

        public void EndPCall(int top) => lua.SetTop(top);

        public object[] Call(params object[] args)
        {
            int top = BeginPCall();
            if (args != null)
                foreach (object arg in args)
                    LuaScriptMgr.Push(lua.Handle, arg);
            PCall(top, args == null ? 0 : args.Length);
            object[] values = PopValues(top);
            EndPCall(top);
            return values;
        }
    }

    public class LuaTable : LuaBase, IEnumerable
    {
        public LuaTable(Lua lua, int index) : base(lua, index) { }

        public object this[string key]
        {
            get => RawGet(key);
            set => RawSet(key, value);
        }

        public object this[int key]
        {
            get => RawGet(key);
            set => RawSet(key, value);
        }

        public object this[object key]
        {
            get => RawGet(key);
            set => RawSet(key, value);
        }

        object RawGet(object key)
        {
            PushSelf();
            LuaScriptMgr.Push(lua.Handle, key);
            lua.RawGet(-2);
            object value = LuaScriptMgr.GetVarObject(lua.Handle, -1);
            lua.Pop(2);
            return value;
        }

        public object rawget(object key) => RawGet(key);

        /// <summary>The array part converted to T.</summary>
        public T[] ToArray<T>() => System.Array.ConvertAll(ToArray(), v => (T)v);

        /// <summary>The function stored under key, or null.</summary>
        public LuaFunction RawGetFunc(string key) => RawGet(key) as LuaFunction;

        void RawSet(object key, object value)
        {
            PushSelf();
            LuaScriptMgr.Push(lua.Handle, key);
            LuaScriptMgr.Push(lua.Handle, value);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        Dictionary<object, object> ToDictionary()
        {
            var dict = new Dictionary<object, object>();
            PushSelf();
            lua.PushNil();
            while (lua.Next(-2))
            {
                dict[LuaScriptMgr.GetVarObject(lua.Handle, -2)] = LuaScriptMgr.GetVarObject(lua.Handle, -1);
                lua.Pop(1);
            }
            lua.Pop(1);
            return dict;
        }

        public int Count => ToDictionary().Count;

        public ICollection Keys => ToDictionary().Keys;

        public ICollection Values => ToDictionary().Values;

        /// <summary>The array part, 1..n, in order.</summary>
        public object[] ToArray()
        {
            PushSelf();
            int n = lua.RawLen(-1);
            lua.Pop(1);
            var array = new object[n];
            for (int i = 1; i <= n; i++)
                array[i - 1] = RawGet(i);
            return array;
        }

        public IDictionaryEnumerator GetEnumerator() => ((IDictionary)ToDictionary()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
