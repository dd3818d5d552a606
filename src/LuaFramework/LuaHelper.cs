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
    }
}
