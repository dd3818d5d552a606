// Stand-in for the ToLua runtime: moving C# values to and from the Lua stack.
using System;
using System.Text;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Values: nil, booleans, numbers and strings map to their C# kinds; Vector2/Vector3 travel as
    /// {x, y[, z]} tables; arrays as sequences (Lua index 1 = element 0); Lua functions and tables
    /// become LuaFunction/LuaTable; every other object is a userdata of its nearest registered class.
    /// </summary>
    public static class ToLua
    {
        public static void Push(IntPtr L, object o)
        {
            Lua lua = LuaDLL.S(L);
            if (o == null) lua.PushNil();
            else if (o is bool) lua.PushBoolean((bool)o);
            else if (o is string) LuaDLL.lua_pushstring(L, (string)o);
            else if (o is double || o is float || o is decimal) lua.PushNumber(Convert.ToDouble(o));
            else if (o is Enum || o.GetType().IsPrimitive) lua.PushInteger(Convert.ToInt64(o));
            else if (o is LuaBaseRef) lua.RawGetInteger(LuaRegistry.Index, ((LuaBaseRef)o).reference);
            else if (o is Vector3) PushVector(lua, ((Vector3)o).x, ((Vector3)o).y, ((Vector3)o).z, 3);
            else if (o is Vector2) PushVector(lua, ((Vector2)o).x, ((Vector2)o).y, 0, 2);
            else if (o is Array)
            {
                Array a = (Array)o;
                lua.CreateTable(a.Length, 0);
                for (int i = 0; i < a.Length; i++)
                {
                    Push(L, a.GetValue(i));
                    lua.RawSetInteger(-2, i + 1);
                }
            }
            else PushObject(L, o);
        }

        static void PushVector(Lua lua, float x, float y, float z, int n)
        {
            lua.CreateTable(0, n);
            lua.PushNumber(x);
            lua.SetField(-2, "x");
            lua.PushNumber(y);
            lua.SetField(-2, "y");
            if (n < 3) return;
            lua.PushNumber(z);
            lua.SetField(-2, "z");
        }

        public static void PushObject(IntPtr L, object o)
        {
            LuaState.Get(L).PushObject(L, o);
        }

        public static void PushSealed<T>(IntPtr L, T o)
        {
            PushObject(L, o);
        }

        /// <summary>The object of the userdata at pos, else null.</summary>
        public static object ToObject(IntPtr L, int pos)
        {
            return LuaState.Get(L).ToObject(L, pos);
        }

        /// <summary>Any Lua value as C#: numbers as double, functions/tables as references.</summary>
        public static object ToVarObject(IntPtr L, int pos)
        {
            Lua lua = LuaDLL.S(L);
            switch (lua.Type(pos))
            {
                case LuaType.Boolean: return lua.ToBoolean(pos);
                case LuaType.Number: return lua.ToNumber(pos);
                case LuaType.String: return ToString(L, pos);
                case LuaType.UserData: return ToObject(L, pos);
                case LuaType.Function:
                case LuaType.Table:
                    lua.PushCopy(pos);
                    int r = lua.Ref(LuaRegistry.Index);
                    LuaState s = LuaState.Get(L);
                    return lua.Type(pos) == LuaType.Function ? (object)new LuaFunction(r, s) : new LuaTable(r, s);
                default: return null;
            }
        }

        internal static string ToString(IntPtr L, int pos)
        {
            byte[] b = LuaDLL.S(L).ToBuffer(pos, false);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        static LuaType Type(IntPtr L, int pos) { return LuaDLL.S(L).Type(pos); }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        /// <summary>A string (or number) at pos; nil gives null.</summary>
        public static string CheckString(IntPtr L, int pos)
        {
            LuaType t = Type(L, pos);
            if (t == LuaType.Nil) return null;
            if (t != LuaType.String && t != LuaType.Number) throw new LuaException(LuaDLL.ArgError(L, pos, "string"));
            return ToString(L, pos);
        }

        /// <summary>A userdata holding a t at pos; nil gives null.</summary>
        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            if (Type(L, pos) == LuaType.Nil) return null;
            object o = ToObject(L, pos);
            if (o == null || !t.IsInstanceOfType(o)) throw new LuaException(LuaDLL.ArgError(L, pos, t.FullName));
            return o;
        }

        public static object CheckObject<T>(IntPtr L, int pos)
        {
            return CheckObject(L, pos, typeof(T));
        }

        public static Type CheckMonoType(IntPtr L, int pos)
        {
            return (Type)CheckObject(L, pos, typeof(Type));
        }

        /// <summary>nil, a Lua function (made a T by DelegateTraits) or a userdata holding a T.</summary>
        public static Delegate CheckDelegate<T>(IntPtr L, int pos)
        {
            if (Type(L, pos) == LuaType.Function) return DelegateTraits<T>.Create((LuaFunction)ToVarObject(L, pos));
            return (Delegate)CheckObject(L, pos, typeof(T));
        }

        /// <summary>The bytes of a Lua string; nil gives null.</summary>
        public static byte[] CheckByteBuffer(IntPtr L, int pos)
        {
            LuaType t = Type(L, pos);
            if (t == LuaType.Nil) return null;
            if (t != LuaType.String) throw new LuaException(LuaDLL.ArgError(L, pos, "string"));
            return LuaDLL.S(L).ToBuffer(pos, false);
        }

        /// <summary>A sequence table read element by element (element at Lua index i+1 is [i]); nil gives null.</summary>
        static T[] CheckArray<T>(IntPtr L, int pos, Func<int, T> read)
        {
            Lua lua = LuaDLL.S(L);
            LuaType t = lua.Type(pos);
            if (t == LuaType.Nil) return null;
            if (t != LuaType.Table) throw new LuaException(LuaDLL.ArgError(L, pos, typeof(T).Name + "[]"));
            pos = lua.AbsIndex(pos);
            T[] a = new T[lua.RawLen(pos)];
            for (int i = 0; i < a.Length; i++)
            {
                lua.RawGetInteger(pos, i + 1);
                try { a[i] = read(lua.GetTop()); }
                finally { lua.Pop(1); }
            }
            return a;
        }

        public static string[] CheckStringArray(IntPtr L, int pos)
        {
            return CheckArray(L, pos, i => CheckString(L, i));
        }

        public static T[] CheckNumberArray<T>(IntPtr L, int pos)
        {
            return CheckArray(L, pos, i => (T)Convert.ChangeType(LuaDLL.luaL_checknumber(L, i), typeof(T)));
        }

        public static T[] CheckObjectArray<T>(IntPtr L, int pos)
        {
            return CheckArray(L, pos, i => (T)CheckObject(L, i, typeof(T)));
        }

        /// <summary>Vector3 elements are {x, y, z} tables (missing fields are 0); others userdata.</summary>
        public static T[] CheckStructArray<T>(IntPtr L, int pos) where T : struct
        {
            return CheckArray(L, pos, i => typeof(T) == typeof(Vector3) ? (T)(object)CheckVector3(L, i) : (T)CheckObject(L, i, typeof(T)));
        }

        internal static Vector3 CheckVector3(IntPtr L, int pos)
        {
            Lua lua = LuaDLL.S(L);
            if (lua.Type(pos) != LuaType.Table) throw new LuaException(LuaDLL.ArgError(L, pos, "Vector3"));
            float[] v = new float[3];
            string[] names = { "x", "y", "z" };
            for (int i = 0; i < 3; i++)
            {
                LuaDLL.lua_pushstring(L, names[i]);
                lua.RawGet(pos);
                v[i] = (float)lua.ToNumber(-1);
                lua.Pop(1);
            }
            return new Vector3(v[0], v[1], v[2]);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    public static class TypeChecker
    {
        /// <summary>Whether the value at pos can be read as a T (a delegate type: its registered check).</summary>
        public static bool CheckTypes<T>(IntPtr L, int pos)
        {
            return TypeTraits<T>.Check != null ? TypeTraits<T>.Check(L, pos) : CheckType(typeof(T), L, pos);
        }

        /// <summary>Whether the value at pos can be read as a t.</summary>
        public static bool CheckType(Type t, IntPtr L, int pos)
        {
            switch (LuaDLL.S(L).Type(pos))
            {
                case LuaType.Nil: return !t.IsValueType;
                case LuaType.Boolean: return t == typeof(bool) || t == typeof(object);
                case LuaType.Number: return (t.IsPrimitive && t != typeof(bool)) || t.IsEnum || t == typeof(object);
                case LuaType.String: return t == typeof(string) || t == typeof(object);
                case LuaType.Function: return typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaFunction);
                case LuaType.Table: return t == typeof(LuaTable) || t.IsArray;
                case LuaType.UserData: return t.IsInstanceOfType(ToLua.ToObject(L, pos));
                default: return false;
            }
        }
    }
}
