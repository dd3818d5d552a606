/// <summary>
/// Exposes CryptoPrefs to Lua. Register opens a Lua class for the type, binds each static and
/// instance method to a callback below, and closes it with EndClass, so every RegFunction call must
/// sit between BeginClass and EndClass. Each callback reads its arguments from the Lua stack by
/// position, calls the matching CryptoPrefs member, pushes any result back, and returns how many
/// values it pushed. The static members take the key at slot 1. The App variants expect a
/// CryptoPrefs instance at slot 1, so Lua must call them with colon syntax on an object made by
/// New. Any exception becomes a Lua error instead of escaping into native code.
/// </summary>
public class LuaFramework_CryptoPrefsWrap
{
	/// <summary>
	/// Must run once per LuaState before scripts use the class. The strings given to RegFunction
	/// are the names Lua sees, so renaming one changes the script-side API even though the C# code
	/// is untouched.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.CryptoPrefs), typeof(object));
		L.RegFunction("SetInt", SetInt);
		L.RegFunction("GetInt", GetInt);
		L.RegFunction("SetFloat", SetFloat);
		L.RegFunction("GetFloat", GetFloat);
		L.RegFunction("SetString", SetString);
		L.RegFunction("GetString", GetString);
		L.RegFunction("HasKey", HasKey);
		L.RegFunction("DeleteKey", DeleteKey);
		L.RegFunction("DeleteAll", DeleteAll);
		L.RegFunction("Save", Save);
		L.RegFunction("SetAppInt", SetAppInt);
		L.RegFunction("SetAppFloat", SetAppFloat);
		L.RegFunction("SetAppStr", SetAppStr);
		L.RegFunction("GetAppInt", GetAppInt);
		L.RegFunction("GetAppFloat", GetAppFloat);
		L.RegFunction("GetAppStr", GetAppStr);
		L.RegFunction("New", _CreateLuaFramework_CryptoPrefs);
		// __tostring lets Lua's tostring and print describe the underlying object by delegating to
		// the shared ToLua helper.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback so that ahead-of-time compiled platforms
	/// can hand it to Lua; removing it can break those builds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLuaFramework_CryptoPrefs(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments. New accepts none, so CryptoPrefs.New()
			// succeeds, while CryptoPrefs:New() passes the class table as an argument and falls
			// into the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaFramework.CryptoPrefs obj = new LuaFramework.CryptoPrefs();
				// Exactly one value, the new object, is pushed, which matches the return of 1.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message; its return value is only passed
				// through to satisfy the signature.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.CryptoPrefs.New");
			}
		}
		catch (System.Exception e)
		{
			// Catching here stops .NET exceptions from unwinding through native Lua frames;
			// toluaL_exception turns them into a Lua error instead.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetInt(System.IntPtr L)
	{
		try
		{
			// Any call that does not pass exactly a key and a value is rejected with a Lua error
			// before anything is written.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// Lua numbers arrive as double and the cast truncates toward zero, so SetInt("lv",
			// 3.9) stores 3 and a value of -2.5 stores -2.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.CryptoPrefs.SetInt(arg0, arg1);
			// Returns 0 because nothing is pushed, so the Lua call yields no values.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetInt(System.IntPtr L)
	{
		try
		{
			// The overload is chosen by argument count. One argument passes 0 as the default, two
			// arguments pass the caller's number, and any other count raises an error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				// With one argument this is the same call as GetInt(key, 0) with an explicit zero.
				int o = LuaFramework.CryptoPrefs.GetInt(arg0, 0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				// The default from Lua is truncated the same way as in SetInt, so GetInt("x", 2.7)
				// passes 2.
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				int o = LuaFramework.CryptoPrefs.GetInt(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.CryptoPrefs.GetInt");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetFloat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The double from Lua is narrowed to float, which keeps only about seven significant
			// digits; for example, 0.1 is stored as the nearest float and not as the exact double.
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.CryptoPrefs.SetFloat(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetFloat(System.IntPtr L)
	{
		try
		{
			// Uses the same count-based dispatch as GetInt, with 0f as the default in the
			// one-argument form.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				float o = LuaFramework.CryptoPrefs.GetFloat(arg0, 0f);
				// The float widens back to a Lua number, so a value set as 0.1 reads back as about
				// 0.100000001.
				LuaInterface.LuaDLL.lua_pushnumber(L, o);
				return 1;
			}
			else if (count == 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float o = LuaFramework.CryptoPrefs.GetFloat(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushnumber(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.CryptoPrefs.GetFloat");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			LuaFramework.CryptoPrefs.SetString(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetString(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// One argument passes string.Empty as the default and two pass the caller's string, so
			// GetString("name") is the same call as GetString("name", "").
			if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				string o = LuaFramework.CryptoPrefs.GetString(arg0, string.Empty);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				string arg1 = LuaInterface.ToLua.CheckString(L, 2);
				string o = LuaFramework.CryptoPrefs.GetString(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.CryptoPrefs.GetString");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int HasKey(System.IntPtr L)
	{
		try
		{
			// Only the key is allowed; the bool result is pushed as a Lua boolean, which is the
			// single return value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = LuaFramework.CryptoPrefs.HasKey(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DeleteKey(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			LuaFramework.CryptoPrefs.DeleteKey(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DeleteAll(System.IntPtr L)
	{
		try
		{
			// Takes no arguments, so calling DeleteAll with anything extra raises a Lua error
			// instead of clearing data.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.CryptoPrefs.DeleteAll();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Save(System.IntPtr L)
	{
		try
		{
			// Like DeleteAll, any extra argument raises an error and Save is never called.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.CryptoPrefs.Save();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAppInt(System.IntPtr L)
	{
		try
		{
			// Three slots are expected: the CryptoPrefs instance at 1 (from colon syntax), the key
			// at 2 and the value at 3. A dot-syntax call without an object fails this count check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// CheckObject raises a Lua error if slot 1 is not a CryptoPrefs, so the instance
			// method is never reached with a wrong receiver.
			LuaFramework.CryptoPrefs obj = (LuaFramework.CryptoPrefs)LuaInterface.ToLua.CheckObject<LuaFramework.CryptoPrefs>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Uses the same truncation toward zero as SetInt, so 3.9 becomes 3.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.SetAppInt(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAppFloat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.CryptoPrefs obj = (LuaFramework.CryptoPrefs)LuaInterface.ToLua.CheckObject<LuaFramework.CryptoPrefs>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Uses the same double-to-float narrowing as SetFloat.
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.SetAppFloat(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAppStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.CryptoPrefs obj = (LuaFramework.CryptoPrefs)LuaInterface.ToLua.CheckObject<LuaFramework.CryptoPrefs>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.SetAppStr(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAppInt(System.IntPtr L)
	{
		try
		{
			// Two slots are expected, the instance and the key. Unlike GetInt, no form takes a
			// default value, so passing one is an argument-count error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.CryptoPrefs obj = (LuaFramework.CryptoPrefs)LuaInterface.ToLua.CheckObject<LuaFramework.CryptoPrefs>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			int o = obj.GetAppInt(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAppFloat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.CryptoPrefs obj = (LuaFramework.CryptoPrefs)LuaInterface.ToLua.CheckObject<LuaFramework.CryptoPrefs>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			float o = obj.GetAppFloat(arg0);
			// The float result widens to a Lua number, with the same precision loss described for
			// GetFloat.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAppStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.CryptoPrefs obj = (LuaFramework.CryptoPrefs)LuaInterface.ToLua.CheckObject<LuaFramework.CryptoPrefs>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string o = obj.GetAppStr(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
