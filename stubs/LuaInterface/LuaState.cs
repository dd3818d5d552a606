// Stand-in for the ToLua runtime: the Lua state, class registration and the object list, over KeraLua.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// A class table (BeginClass) is also the metatable of its type's userdata: '.get'/'.set' hold
    /// the RegVar accessors, '.base' the base class table. A userdata holds an int id into the
    /// state's object list; a weak table maps ids back to their userdata so an object keeps one.
    /// </summary>
    public class LuaState : IDisposable
    {
        internal const string ErrorMarker = "tolua.error";
        const string Boot = @"
local rawget, error, mtype, pack, unpack, tostring = rawget, error, math.type, table.pack, table.unpack, tostring
local M = ...
local function wrap(f)
  return function(...)
    local r = pack(f(...))
    if r[1] == M and r.n == 2 then error(r[2], 2) end
    return unpack(r, 1, r.n)
  end
end
local function find(c, o, k, inst)
  while c do
    local v = rawget(c, k)
    if v ~= nil then return v end
    local g = rawget(c, '.get')[k]
    if g then return g(o) end
    if inst and mtype(k) == 'integer' and rawget(c, '.geti') then return rawget(c, '.geti')(o, k) end
    c = rawget(c, '.base')
  end
end
local function set(c, o, k, v, inst)
  while c do
    local s = rawget(c, '.set')[k]
    if s then return s(o, v) end
    if inst and mtype(k) == 'integer' and rawget(c, '.seti') then return rawget(c, '.seti')(o, k, v) end
    c = rawget(c, '.base')
  end
  error('field or property ' .. tostring(k) .. ' does not exist', 3)
end
local function newclass(name, base, gc)
  local cls = { ['.name'] = name, ['.get'] = {}, ['.set'] = {}, ['.base'] = base, ['.class'] = true, __gc = gc }
  cls.__index = function(o, k) return find(cls, o, k, true) end
  cls.__newindex = function(o, k, v) set(cls, o, k, v, true) end
  return setmetatable(cls, { __index = function(t, k) return find(cls, t, k, false) end,
    __newindex = function(t, k, v) set(cls, t, k, v, false) end })
end
local function bindthis(o, get, set)
  return setmetatable({}, { __index = function(_, k) return get(o, k) end, __newindex = function(_, k, v) set(o, k, v) end })
end
return wrap, newclass, bindthis, setmetatable({}, { __mode = 'v' })";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly KeraLua.LuaFunction gcFunction = Collect;
        static readonly LuaCSFunction loaderFunction = Loader;

        internal Lua lua;
        int wrapRef, newClassRef, uboxRef;
        internal int bindThisRef;
        readonly Dictionary<LuaCSFunction, KeraLua.LuaFunction> keep = new Dictionary<LuaCSFunction, KeraLua.LuaFunction>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        int nextId;

        public LuaState()
        {
            lua = new Lua(true);
            lua.Encoding = Encoding.UTF8;
            states[lua.Handle] = this;
            lua.NewTable();
            lua.PushCopy(-1);
            lua.SetField((int)LuaRegistry.Index, ErrorMarker);
            Check(lua.LoadString(Boot, "tolua"));
            lua.Insert(-2);
            Check(lua.PCall(1, 4, 0));
            uboxRef = lua.Ref(LuaRegistry.Index);
            bindThisRef = lua.Ref(LuaRegistry.Index);
            newClassRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
            NewClass(typeof(object), null, "Object");
            RegFunction("__tostring", ToLua.op_ToString);
            lua.Pop(1);
        }

        internal static LuaState Get(IntPtr L)
        {
            LuaState s;
            if (states.TryGetValue(L, out s)) return s;
            Lua l = LuaDLL.S(L);
            l.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.MainThread);
            IntPtr main = l.ToPointer(-1);
            l.Pop(1);
            states.TryGetValue(main, out s);
            return s;
        }

        void Check(LuaStatus status)
        {
            if (status == LuaStatus.OK) return;
            string msg = ToLua.ToString(lua.Handle, -1);
            lua.Pop(1);
            throw new LuaException(msg);
        }

        /// <summary>Makes require() read modules through LuaFileUtils ("a.b" reads "a/b.lua").</summary>
        public void Start()
        {
            lua.GetGlobal("package");
            lua.GetField(-1, "searchers");
            PushFunction(lua.Handle, loaderFunction);
            lua.RawSetInteger(-2, (long)lua.RawLen(-2) + 1);
            lua.Pop(2);
        }

        static int Loader(IntPtr L)
        {
            try
            {
                string name = ToLua.CheckString(L, 1);
                byte[] bytes = LuaFileUtils.Instance.ReadFile(name.Replace('.', '/'));
                if (bytes == null)
                {
                    LuaDLL.lua_pushstring(L, "\n\tno file '" + name + "' in LuaFileUtils");
                    return 1;
                }
                Lua lua = LuaDLL.S(L);
                if (lua.LoadBuffer(bytes, "@" + name) != LuaStatus.OK) return LuaDLL.luaL_throw(L, ToLua.ToString(L, -1));
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        /// <summary>Pushes a registered C# function: wrapped in the Lua closure that raises its errors.</summary>
        internal void PushFunction(IntPtr L, LuaCSFunction fn)
        {
            KeraLua.LuaFunction f;
            if (!keep.TryGetValue(fn, out f)) keep[fn] = f = new KeraLua.LuaFunction(fn);
            Lua l = LuaDLL.S(L);
            l.RawGetInteger(LuaRegistry.Index, wrapRef);
            l.PushCFunction(f);
            l.PCall(1, 1, 0);
        }

        /// <summary>null is the global table; otherwise the named table inside the open module.</summary>
        public void BeginModule(string name)
        {
            if (name == null)
            {
                lua.PushGlobalTable();
                return;
            }
            PushString(name);
            if (lua.RawGet(-2) != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                PushString(name);
                lua.PushCopy(-2);
                lua.RawSet(-4);
            }
        }

        public void EndModule() { lua.Pop(1); }

        void PushString(string s) { LuaDLL.lua_pushstring(lua.Handle, s); }

        void NewClass(Type t, Type baseType, string name)
        {
            lua.RawGetInteger(LuaRegistry.Index, newClassRef);
            PushString(name);
            if (baseType == null) lua.PushNil();
            else PushClass(lua, baseType);
            lua.PushCFunction(gcFunction);
            lua.PCall(3, 1, 0);
            lua.PushCopy(-1);
            classRefs[t] = lua.Ref(LuaRegistry.Index);
        }

        /// <summary>Pushes the class table of the nearest registered type (object at least).</summary>
        void PushClass(Lua l, Type t)
        {
            int r;
            while (!classRefs.TryGetValue(t, out r)) t = t.BaseType ?? typeof(object);
            l.RawGetInteger(LuaRegistry.Index, r);
        }

        /// <summary>Makes the class table, stores it under name (default t.Name) in the open module and leaves it open.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            NewClass(t, baseType ?? typeof(object), name ?? t.Name);
            PushString(name ?? t.Name);
            lua.PushCopy(-2);
            lua.RawSet(-4);
        }

        public void EndClass() { lua.Pop(1); }

        public void RegFunction(string name, LuaCSFunction fn)
        {
            PushString(name);
            PushFunction(lua.Handle, fn);
            lua.RawSet(-3);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null) RegAccessor(".get", name, get);
            if (set != null) RegAccessor(".set", name, set);
        }

        void RegAccessor(string table, string name, LuaCSFunction fn)
        {
            lua.GetField(-1, table);
            RegFunction(name, fn);
            lua.Pop(1);
        }

        public void RegConstant(string name, double d)
        {
            PushString(name);
            lua.PushNumber(d);
            lua.RawSet(-3);
        }

        internal void PushObject(IntPtr L, object o)
        {
            Lua l = LuaDLL.S(L);
            if (o == null)
            {
                l.PushNil();
                return;
            }
            l.RawGetInteger(LuaRegistry.Index, uboxRef);
            int id;
            if (ids.TryGetValue(o, out id))
            {
                if (l.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(1);
            }
            id = ++nextId;
            objects[id] = o;
            ids[o] = id;
            Marshal.WriteInt32(l.NewUserData(4), id);
            PushClass(l, o.GetType());
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, id);
            l.Remove(-2);
        }

        /// <summary>The object of a userdata made by PushObject, else null.</summary>
        internal object ToObject(IntPtr L, int idx)
        {
            Lua l = LuaDLL.S(L);
            if (l.Type(idx) != LuaType.UserData || !l.GetMetaTable(idx)) return null;
            bool ours = l.GetField(-1, ".class") == LuaType.Boolean;
            l.Pop(2);
            object o;
            return ours && objects.TryGetValue(Marshal.ReadInt32(l.ToUserData(idx)), out o) ? o : null;
        }

        static int Collect(IntPtr L)
        {
            LuaState s = Get(L);
            if (s == null) return 0;
            int id = Marshal.ReadInt32(LuaDLL.S(L).ToUserData(1));
            object o;
            int cur;
            if (s.objects.TryGetValue(id, out o))
            {
                s.objects.Remove(id);
                if (s.ids.TryGetValue(o, out cur) && cur == id) s.ids.Remove(o);
            }
            return 0;
        }

        public void DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            Check(lua.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName));
            Check(lua.PCall(0, 0, 0));
        }

        /// <summary>Runs a file read through LuaFileUtils.</summary>
        public void DoFile(string fileName)
        {
            byte[] bytes = LuaFileUtils.Instance.ReadFile(fileName);
            if (bytes == null) throw new LuaException("cannot open " + fileName);
            Check(lua.LoadBuffer(bytes, "@" + fileName));
            Check(lua.PCall(0, 0, 0));
        }

        /// <summary>The function under a global name (dots go into tables: "a.b.c"), else null.</summary>
        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (lua.Type(-1) != LuaType.Table)
                    break;
                PushString(part);
                lua.RawGet(-2);
                lua.Remove(-2);
            }
            // Each call takes a new registry reference and wraps it in a new LuaFunction, whereas
            // ToLua caches one LuaFunction per name and hands it out again.
            if (lua.Type(-1) == LuaType.Function) return new LuaFunction(lua.Ref(LuaRegistry.Index), this);
            lua.Pop(1);
            if (beLogMiss) UnityEngine.Debug.LogError("Lua function " + name + " not exists");
            return null;
        }

        internal object[] Call(int reference, object[] args)
        {
            int top = lua.GetTop();
            lua.RawGetInteger(LuaRegistry.Index, reference);
            foreach (object a in args) ToLua.Push(lua.Handle, a);
            Check(lua.PCall(args.Length, -1, 0));
            object[] results = new object[lua.GetTop() - top];
            for (int i = 0; i < results.Length; i++) results[i] = ToLua.ToVarObject(lua.Handle, top + 1 + i);
            lua.SetTop(top);
            return results;
        }

        internal void Unref(int reference)
        {
            if (lua != null) lua.Unref(LuaRegistry.Index, reference);
        }

        public void Dispose()
        {
            if (lua == null) return;
            lua.Close();
            states.Remove(lua.Handle);
            lua = null;
        }
    }
}
