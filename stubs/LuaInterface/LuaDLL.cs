// Stand-in for the ToLua runtime: the C API the generated wraps call, over KeraLua (Lua 5.4).
using System;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    /// <summary>Marks the callbacks native Lua calls (needed by ahead-of-time builds; kept for the wraps).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }

    /// <summary>
    /// Never raises a Lua error from C# (lua_error through a managed frame hangs the process):
    /// luaL_throw pushes the state's error marker and the message and returns 2; the Lua closure
    /// around each registered C# function turns that into error(message). The check functions
    /// throw LuaException, which the wraps hand to toluaL_exception.
    /// </summary>
    public static class LuaDLL
    {
        internal static Lua S(IntPtr L) { return Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static void lua_pushvalue(IntPtr L, int idx) { S(L).PushCopy(idx); }
        public static void lua_pushboolean(IntPtr L, bool b) { S(L).PushBoolean(b); }
        public static void lua_pushinteger(IntPtr L, long n) { S(L).PushInteger(n); }
        public static void lua_pushnumber(IntPtr L, double n) { S(L).PushNumber(n); }
        public static void tolua_pushint64(IntPtr L, long n) { S(L).PushInteger(n); }
        public static double lua_tonumber(IntPtr L, int idx) { return S(L).ToNumber(idx); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) S(L).PushNil();
            else S(L).PushBuffer(Encoding.UTF8.GetBytes(s));
        }

        internal static string ArgError(IntPtr L, int idx, string expected)
        {
            return string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, S(L).TypeName(idx));
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            Lua lua = S(L);
            if (!lua.IsNumber(idx)) throw new LuaException(ArgError(L, idx, "number"));
            return lua.ToNumber(idx);
        }

        public static long tolua_checkint64(IntPtr L, int idx)
        {
            Lua lua = S(L);
            if (lua.IsInteger(idx)) return lua.ToInteger(idx);
            return (long)luaL_checknumber(L, idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            Lua lua = S(L);
            if (lua.Type(idx) != LuaType.Boolean) throw new LuaException(ArgError(L, idx, "boolean"));
            return lua.ToBoolean(idx);
        }

        public static int luaL_throw(IntPtr L, string msg)
        {
            Lua lua = S(L);
            lua.GetField(LuaRegistry.Index, LuaState.ErrorMarker);
            lua_pushstring(L, msg);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e)
        {
            return luaL_throw(L, e.Message);
        }

        /// <summary>With no object read (o null) the error is the given "attempt to index" message.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o, string msg)
        {
            return luaL_throw(L, o == null ? msg : e.Message);
        }

        /// <summary>Replaces the object on top with a proxy whose index get/set call get(obj, k) and set(obj, k, v).</summary>
        public static void tolua_bindthis(IntPtr L, LuaCSFunction get, LuaCSFunction set)
        {
            LuaState state = LuaState.Get(L);
            Lua lua = S(L);
            lua.RawGetInteger(LuaRegistry.Index, state.bindThisRef);
            lua.Insert(-2);
            state.PushFunction(L, get);
            state.PushFunction(L, set);
            lua.PCall(3, 1, 0);
        }
    }
}
