/// <summary>
/// Exposes GameManager to Lua with Manager registered as its base class, so members bound for
/// Manager are reachable through the same Lua object. Instance methods expect the GameManager at
/// slot 1 and are called with colon syntax. LoadAndDecode, LoadFromFile and GetBuffKeyLen are
/// static and take their arguments starting at slot 1. This binding registers no New, so Lua gets
/// instances only from elsewhere. The static isUpdateModulChange flag is exposed as a read-write
/// variable, and __eq compares objects with Unity's equality operator.
/// </summary>
public class LuaFramework_GameManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.GameManager), typeof(LuaFramework.Manager));
		L.RegFunction("ExtractFile", ExtractFile);
		L.RegFunction("RequestStopServerState", RequestStopServerState);
		L.RegFunction("RequestUpdateUrl", RequestUpdateUrl);
		L.RegFunction("LoadAndDecode", LoadAndDecode);
		L.RegFunction("LoadFromFile", LoadFromFile);
		L.RegFunction("GetBuffKeyLen", GetBuffKeyLen);
		L.RegFunction("OnInitialize", OnInitialize);
		L.RegFunction("QuitGame", QuitGame);
		// __eq is bound so that Lua's == on two GameManager userdata uses op_Equality instead of
		// raw identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("isUpdateModulChange", get_isUpdateModulChange, set_isUpdateModulChange);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ExtractFile(System.IntPtr L)
	{
		try
		{
			// Expects the instance plus two strings; any other count raises a Lua error before
			// ExtractFile is called.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject<LuaFramework.GameManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			// The returned enumerator is pushed to Lua as-is. This wrapper never advances it, so
			// the caller must iterate it, for example as a coroutine, for its steps to run.
			System.Collections.IEnumerator o = obj.ExtractFile(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RequestStopServerState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject<LuaFramework.GameManager>(L, 1);
			obj.RequestStopServerState();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RequestUpdateUrl(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject<LuaFramework.GameManager>(L, 1);
			obj.RequestUpdateUrl();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadAndDecode(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Static call, so the single string argument sits at slot 1 and no instance is needed.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UnityEngine.AssetBundle o = LuaFramework.GameManager.LoadAndDecode(arg0);
			// The AssetBundle goes back to Lua as a single value, which matches the return of 1.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadFromFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UnityEngine.AssetBundle o = LuaFramework.GameManager.LoadFromFile(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBuffKeyLen(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Takes no arguments and pushes the integer result as one value.
			int o = LuaFramework.GameManager.GetBuffKeyLen();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnInitialize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject<LuaFramework.GameManager>(L, 1);
			obj.OnInitialize();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int QuitGame(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject<LuaFramework.GameManager>(L, 1);
			obj.QuitGame();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Both operands are read with ToObject, which does no type check; the casts on the
			// next lines are what enforce the type.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// An operand that is not a UnityEngine.Object makes the cast throw, and the catch
			// below turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses Unity's overloaded == instead of reference equality, so a destroyed object
			// counts as equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isUpdateModulChange(System.IntPtr L)
	{
		try
		{
			// The static flag is read on every access, so Lua always sees the current C# value and
			// not a copy taken at registration.
			LuaInterface.LuaDLL.lua_pushboolean(L, LuaFramework.GameManager.isUpdateModulChange);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isUpdateModulChange(System.IntPtr L)
	{
		try
		{
			// The value is taken from slot 2 because slot 1 is the target of the assignment. The
			// flag is static, so the change applies to all GameManager instances.
			bool v = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			LuaFramework.GameManager.isUpdateModulChange = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
