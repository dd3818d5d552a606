// Stand-in for the ToLua runtime: references to Lua functions and tables held from C#.
using System;

namespace LuaInterface
{
    /// <summary>A registry reference into a LuaState.</summary>
    public class LuaBaseRef : IDisposable
    {
        public int reference;
        public LuaState luaState;

        public LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        public void Dispose()
        {
            if (luaState != null) luaState.Unref(reference);
            luaState = null;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(int reference, LuaState state) : base(reference, state) { }

        /// <summary>Calls the function in protected mode; a Lua error throws LuaException.</summary>
        public object[] Call(params object[] args)
        {
            return luaState.Call(reference, args ?? new object[] { null });
        }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state) { }
    }
}
