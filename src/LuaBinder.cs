/*
 * Registers the wrap classes with the LuaState in nested modules, so Lua sees the LuaFramework
 * classes under LuaFramework and the List wrap under System.Collections.Generic.
 */
using LuaInterface;

/// <summary>Registers every wrap: the LuaFramework ones inside module LuaFramework.</summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        PathDataWrap.Register(L);
        UpdateManagerWrap.Register(L);
        L.BeginModule("LuaFramework");
        LuaFramework_CryptoPrefsWrap.Register(L);
        LuaFramework_DESEncryptWrap.Register(L);
        LuaFramework_GameManagerWrap.Register(L);
        L.EndModule();
        L.BeginModule("System");
        L.BeginModule("Collections");
        L.BeginModule("Generic");
        System_Collections_Generic_List_System_TypeWrap.Register(L);
        // Each EndModule closes the most recent BeginModule, in this order: Generic, Collections,
        // System, then the outer module opened with null.
        L.EndModule();
        L.EndModule();
        L.EndModule();
        L.EndModule();
    }
}
