/// <summary>
/// Makes DESEncrypt usable from Lua. Register binds the static encrypt and decrypt methods, a
/// zero-argument New, and the static KEY field as a variable that Lua can read and write. encrypt
/// and decrypt each take one string from slot 1 and push one string back, and any exception is
/// raised as a Lua error. Because KEY is static, an assignment from Lua changes the value that all
/// C# code in the process sees.
/// </summary>
public class LuaFramework_DESEncryptWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.DESEncrypt), typeof(object));
		L.RegFunction("encrypt", encrypt);
		L.RegFunction("decrypt", decrypt);
		L.RegFunction("New", _CreateLuaFramework_DESEncrypt);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter with a setter, so reading or assigning DESEncrypt.KEY in Lua runs
		// get_KEY or set_KEY.
		L.RegVar("KEY", get_KEY, set_KEY);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLuaFramework_DESEncrypt(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaFramework.DESEncrypt obj = new LuaFramework.DESEncrypt();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.DESEncrypt.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int encrypt(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is allowed; the resulting string is pushed back as the single
			// return value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = LuaFramework.DESEncrypt.encrypt(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int decrypt(System.IntPtr L)
	{
		try
		{
			// Follows the same one-in, one-out contract as encrypt, and errors inside decrypt
			// reach Lua through the catch below.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = LuaFramework.DESEncrypt.decrypt(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_KEY(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.DESEncrypt.KEY);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_KEY(System.IntPtr L)
	{
		try
		{
			// The new value is read from slot 2 because slot 1 holds the table or object that the
			// assignment was made on.
			string v = LuaInterface.ToLua.CheckString(L, 2);
			LuaFramework.DESEncrypt.KEY = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
