// Stand-in for the ToLua runtime: the per-type delegate factories, checks and pushers DelegateFactory.Register stores.
using System;

namespace LuaInterface
{
    public static class DelegateTraits<T>
    {
        static DelegateFactory.DelegateCreate create;

        public static void Init(DelegateFactory.DelegateCreate func) { create = func; }

        public static Delegate Create(LuaFunction func) { return create(func, null, false); }
    }

    public static class TypeTraits<T>
    {
        public static Func<IntPtr, int, bool> Check;

        public static void Init(Func<IntPtr, int, bool> check) { Check = check; }
    }

    public static class StackTraits<T>
    {
        public static Action<IntPtr, T> Push;
    }
}
