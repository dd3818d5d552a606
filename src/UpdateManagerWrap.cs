/*
 * Exposes UpdateManager to Lua through the ToLua binding layer. Register declares the class on a
 * LuaState, and each static callback below is what Lua runs when a registered name is called or
 * read. Every callback reads its inputs from the Lua stack (index 1 is the object for instance
 * members, later indices are the arguments), calls the matching C# member, pushes any result and
 * returns how many values it pushed. Each body sits in a try block whose catch passes the
 * exception to toluaL_exception, so failures are reported to Lua as errors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class UpdateManagerWrap
{
	/// <summary>
	/// Every RegFunction, RegVar and RegConstant call has to sit between BeginClass and EndClass so
	/// that it attaches to the UpdateManager class table, which is declared with System.Object as
	/// its base.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UpdateManager), typeof(System.Object));
		L.RegFunction("Complete", Complete);
		L.RegFunction("InsertUpdateBundle", InsertUpdateBundle);
		L.RegFunction("ClearUpdateFiles", ClearUpdateFiles);
		L.RegFunction("GetUpdateModuleAssetsSize", GetUpdateModuleAssetsSize);
		L.RegFunction("GetRealUpdateModuleSize", GetRealUpdateModuleSize);
		L.RegFunction("GetTotalHotresSize", GetTotalHotresSize);
		L.RegFunction("SetTotalHotresSize", SetTotalHotresSize);
		L.RegFunction("NeedUpdate", NeedUpdate);
		L.RegFunction("GetModuleFileEntity", GetModuleFileEntity);
		L.RegFunction("SetRemoteVersion", SetRemoteVersion);
		L.RegFunction("SetLocalVersion", SetLocalVersion);
		L.RegFunction("ParseVersion", ParseVersion);
		L.RegFunction("UpdateVersion", UpdateVersion);
		// Lua creates instances through New, which maps to _CreateUpdateManager. __tostring uses
		// ToLua's shared op_ToString.
		L.RegFunction("New", _CreateUpdateManager);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter callback. Instance below passes null for the
		// setter, so Lua can read it but not assign it.
		L.RegVar("allAssetsModule", get_allAssetsModule, set_allAssetsModule);
		L.RegVar("hotresUpdateUrl", get_hotresUpdateUrl, set_hotresUpdateUrl);
		L.RegVar("percent", get_percent, set_percent);
		L.RegVar("description", get_description, set_description);
		L.RegVar("updateSize", get_updateSize, set_updateSize);
		L.RegVar("decompressPercent", get_decompressPercent, set_decompressPercent);
		// The constant's value is taken when Register runs and copied into the Lua class table.
		L.RegConstant("FlushSize", UpdateManager.FlushSize);
		// Both the _instance field and the Instance property are exposed. Only _instance can be
		// assigned from Lua.
		L.RegVar("_instance", get__instance, set__instance);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUpdateManager(IntPtr L)
	{
		try
		{
			// Only a call with no arguments builds an object. For example, UpdateManager.New(1)
			// has a count of 1 and raises the ctor error instead.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UpdateManager obj = new UpdateManager();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message rather than returning a
				// value.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UpdateManager.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Complete(IntPtr L)
	{
		try
		{
			// The count of 2 includes self, so Lua must call obj:Complete(n) with colon syntax.
			// Dot syntax with one argument fails this check.
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			// luaL_checknumber yields a double, and the cast truncates toward zero. For example,
			// 2.9 from Lua becomes 2.
			Int32 arg0 = (Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.Complete(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InsertUpdateBundle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			// The third argument must be a FileEntity object; otherwise CheckObject raises a type
			// error.
			FileEntity arg1 = (FileEntity)ToLua.CheckObject<FileEntity>(L, 3);
			obj.InsertUpdateBundle(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearUpdateFiles(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			obj.ClearUpdateFiles();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetUpdateModuleAssetsSize(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = obj.GetUpdateModuleAssetsSize(arg0);
			// The int result goes back to Lua as an integer, and the return value of 1 tells Lua
			// one value was pushed.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRealUpdateModuleSize(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = obj.GetRealUpdateModuleSize(arg0);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTotalHotresSize(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			int o = obj.GetTotalHotresSize();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTotalHotresSize(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetTotalHotresSize(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int NeedUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.NeedUpdate(arg0);
			// NeedUpdate's bool result is pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetModuleFileEntity(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			List<FileEntity> o = obj.GetModuleFileEntity(arg0);
			// The List itself is handed to Lua through ToLua's sealed-type push instead of being
			// rebuilt as a table.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetRemoteVersion(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			// The generic Dictionary type is checked through the non-generic CheckObject overload
			// with an explicit Type.
			Dictionary<string, FileEntity> arg0 = (Dictionary<string, FileEntity>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, FileEntity>));
			obj.SetRemoteVersion(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetLocalVersion(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			Dictionary<string, FileEntity> arg0 = (Dictionary<string, FileEntity>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, FileEntity>));
			obj.SetLocalVersion(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseVersion(IntPtr L)
	{
		try
		{
			// ParseVersion is static, so there is no self and the count of 2 is just the two
			// arguments. Lua calls it as UpdateManager.ParseVersion(bytes, name).
			ToLua.CheckArgsCount(L, 2);
			// The first argument is read as a byte buffer and the second as a string.
			byte[] arg0 = ToLua.CheckByteBuffer(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			Dictionary<string, FileEntity> o = UpdateManager.ParseVersion(arg0, arg1);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateVersion(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateManager obj = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UpdateVersion(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_allAssetsModule(IntPtr L)
	{
		try
		{
			// allAssetsModule is static, so the getter reads no object from the stack.
			LuaDLL.lua_pushinteger(L, UpdateManager.allAssetsModule);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hotresUpdateUrl(IntPtr L)
	{
		// o is declared outside the try so the catch can pass whatever was read to
		// toluaL_exception along with the nil-index message.
		object o = null;

		try
		{
			// ToObject does no type check. A nil self makes the field read below throw, which ends
			// in the catch with the "attempt to index" message, and an object of the wrong type
			// fails the cast.
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			string ret = obj.hotresUpdateUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index hotresUpdateUrl on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_percent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			float ret = obj.percent;
			// The float is widened to a Lua number.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index percent on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_description(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			string ret = obj.description;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index description on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_updateSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			long ret = obj.updateSize;
			// updateSize is a long, so it is pushed with tolua_pushint64 rather than as a plain
			// Lua number, which is a double and cannot hold every 64-bit value exactly.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index updateSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_decompressPercent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			float ret = obj.decompressPercent;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index decompressPercent on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get__instance(IntPtr L)
	{
		try
		{
			// The static field is pushed exactly as it is at the time of the read.
			ToLua.PushObject(L, UpdateManager._instance);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// Reading Instance from Lua runs the C# property getter, so any work that getter does
			// happens on this read.
			ToLua.PushObject(L, UpdateManager.Instance);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_allAssetsModule(IntPtr L)
	{
		try
		{
			// For this static field the new value is read from stack index 2 and truncated to int
			// in the same way as method arguments.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UpdateManager.allAssetsModule = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hotresUpdateUrl(IntPtr L)
	{
		object o = null;

		try
		{
			// Setters follow the getters' pattern: self comes from index 1 without a type check
			// and the new value comes from index 2.
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			// CheckString raises a Lua error when index 2 is not a string, before the field is
			// touched.
			string arg0 = ToLua.CheckString(L, 2);
			obj.hotresUpdateUrl = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index hotresUpdateUrl on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_percent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			// The double from Lua is narrowed to float before it is stored.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.percent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index percent on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_description(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.description = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index description on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_updateSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			// tolua_checkint64 reads the value as a 64-bit integer so the long field is assigned
			// without going through a double.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.updateSize = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index updateSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_decompressPercent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateManager obj = (UpdateManager)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.decompressPercent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index decompressPercent on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set__instance(IntPtr L)
	{
		try
		{
			// Assigning _instance from Lua replaces the static field. The value must pass the
			// UpdateManager type check at index 2 or the field stays unchanged.
			UpdateManager arg0 = (UpdateManager)ToLua.CheckObject<UpdateManager>(L, 2);
			UpdateManager._instance = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
