namespace LuaFramework
{
    // Reaches the framework's managers.
    public static class LuaHelper
    {
        static ResourceManager resourceManager = new ResourceManager();

        public static ResourceManager GetResourceManager()
        {
            return resourceManager;
        }

        // The Lua state that GameManager.OnInitialize started (null before).
        public static LuaInterface.LuaState GetLuaState()
        {
            return GameManager.luaState;
        }
    }
}
