/*
 * Exposes PathData to Lua scripts through the ToLua binding layer: Register tells the LuaState
 * which Lua names map to which static callbacks, and each callback runs later when a script calls
 * a method or reads or writes a field. Every callback reads its arguments from the Lua stack, with
 * the PathData receiver always at index 1, and calls into or assigns on the C# object. It returns
 * how many values it pushed back: 1 for getters and methods, 0 for setters. Any C# exception is
 * caught and turned into a Lua error instead of crossing into native code.
 */
using System;
using LuaInterface;

public class PathDataWrap
{
	/// <summary>
	/// Must run while the LuaState is building its bindings; the BeginClass and EndClass calls
	/// bracket the registrations that belong to PathData.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Declares System.Object as the base type and passes no extra metatable, so Lua sees
		// PathData as a plain object type.
		L.BeginClass(typeof(PathData), typeof(System.Object), null);
		L.RegFunction("GetFlipWayPoints", GetFlipWayPoints);
		L.RegFunction("GetCurWayPoints", GetCurWayPoints);
		L.RegFunction("GetCurve", GetCurve);
		L.RegFunction("GetCatmullRomCurve", GetCatmullRomCurve);
		// Lua scripts construct instances with PathData.New(), which routes to _CreatePathData.
		L.RegFunction("New", _CreatePathData);
		// Gives Lua's tostring() a readable form of the object by way of ToLua's shared helper.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter, so reading or assigning obj.id in Lua calls
		// get_id or set_id below.
		L.RegVar("id", get_id, set_id);
		L.RegVar("pathTime", get_pathTime, set_pathTime);
		L.RegVar("wayPoints", get_wayPoints, set_wayPoints);
		L.RegVar("pathEvents", get_pathEvents, set_pathEvents);
		L.RegVar("animSpeeds", get_animSpeeds, set_animSpeeds);
		L.RegVar("is3D", get_is3D, set_is3D);
		L.RegVar("flipWayPoints", get_flipWayPoints, set_flipWayPoints);
		L.RegVar("curve", get_curve, set_curve);
		L.RegVar("flipCurve", get_flipCurve, set_flipCurve);
		L.RegVar("catmullCurve", get_catmullCurve, set_catmullCurve);
		L.RegVar("flipCatMullCurve", get_flipCatMullCurve, set_flipCatMullCurve);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback, so it can be handed to the Lua C
	/// library as a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePathData(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed; New takes none.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				PathData obj = new PathData();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument, for example PathData.New(5), lands here and raises a Lua error
				// instead of being ignored.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PathData.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFlipWayPoints(IntPtr L)
	{
		try
		{
			// Exactly one argument is required, the receiver, so scripts must use the colon form
			// obj:GetFlipWayPoints().
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that the argument really is a PathData and raises a Lua error
			// otherwise, before the cast runs.
			PathData obj = (PathData)ToLua.CheckObject<PathData>(L, 1);
			UnityEngine.Vector3[] o = obj.GetFlipWayPoints();
			// The Vector3 array is pushed with ToLua.Push, which ToLua uses for arrays, rather
			// than PushObject.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurWayPoints(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PathData obj = (PathData)ToLua.CheckObject<PathData>(L, 1);
			// Same call pattern as GetFlipWayPoints: one receiver argument, one array result.
			UnityEngine.Vector3[] o = obj.GetCurWayPoints();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurve(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PathData obj = (PathData)ToLua.CheckObject<PathData>(L, 1);
			Curve o = obj.GetCurve();
			// Curve is a reference type and is pushed with PushObject, so Lua gets a userdata
			// handle to the C# object.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCatmullRomCurve(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PathData obj = (PathData)ToLua.CheckObject<PathData>(L, 1);
			// CatmullRomCurve follows the same receiver check and PushObject return as GetCurve.
			CatmullRomCurve o = obj.GetCatmullRomCurve();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		// o is declared outside the try block so the catch handler can pass whatever was read from
		// slot 1 to the error report.
		object o = null;

		try
		{
			// Getters fetch the receiver with ToObject and a plain cast instead of CheckObject, so
			// a receiver of the wrong type surfaces as an InvalidCastException caught below.
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			int ret = obj.id;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The message names the nil-receiver case; o is passed along so the error report can
			// depend on whether a receiver was found.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pathTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			float ret = obj.pathTime;
			// Lua numbers are doubles, so the float widens without loss on the way out.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pathTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_wayPoints(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			UnityEngine.Vector3[] ret = obj.wayPoints;
			// Arrays reach Lua through ToLua.Push, like the GetCurWayPoints method result.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index wayPoints on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pathEvents(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			string[] ret = obj.pathEvents;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pathEvents on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animSpeeds(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			float[] ret = obj.animSpeeds;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index animSpeeds on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_is3D(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			bool ret = obj.is3D;
			// Pushed as a real Lua boolean, so scripts can test it directly in if statements.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index is3D on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flipWayPoints(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			UnityEngine.Vector3[] ret = obj.flipWayPoints;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index flipWayPoints on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			Curve ret = obj.curve;
			// Reference fields use PushObject, so Lua receives the same Curve instance the
			// PathData holds.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index curve on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flipCurve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			Curve ret = obj.flipCurve;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index flipCurve on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_catmullCurve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			CatmullRomCurve ret = obj.catmullCurve;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index catmullCurve on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flipCatMullCurve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// Last getter; the same pattern holds for every getter here: resolve the receiver,
			// read one field, push one value.
			CatmullRomCurve ret = obj.flipCatMullCurve;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index flipCatMullCurve on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// luaL_checknumber raises a Lua error on a non-number; the cast to int then drops any
			// fraction toward zero, so 3.7 becomes 3 and -2.5 becomes -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.id = arg0;
			// A setter pushes nothing back, so it returns 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pathTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// The double from Lua is narrowed to float, so values with more precision than a float
			// can hold are rounded.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.pathTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pathTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_wayPoints(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// CheckStructArray converts the Lua argument into a Vector3 array and raises a Lua
			// error if slot 2 cannot be read as one.
			UnityEngine.Vector3[] arg0 = ToLua.CheckStructArray<UnityEngine.Vector3>(L, 2);
			obj.wayPoints = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index wayPoints on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pathEvents(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// Slot 2 must convert to a string array, or CheckStringArray raises a Lua error.
			string[] arg0 = ToLua.CheckStringArray(L, 2);
			obj.pathEvents = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pathEvents on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animSpeeds(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// CheckNumberArray narrows each Lua number to float in the same way set_pathTime
			// narrows one value.
			float[] arg0 = ToLua.CheckNumberArray<float>(L, 2);
			obj.animSpeeds = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index animSpeeds on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_is3D(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// luaL_checkboolean requires an actual boolean argument, and raises a Lua error for
			// any other type.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.is3D = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index is3D on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flipWayPoints(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			UnityEngine.Vector3[] arg0 = ToLua.CheckStructArray<UnityEngine.Vector3>(L, 2);
			// Stored as given; this setter does not relate the new array to wayPoints.
			obj.flipWayPoints = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index flipWayPoints on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// CheckObject verifies that slot 2 is a Curve before the cast, so a wrong type fails
			// as a Lua error and not as an InvalidCastException.
			Curve arg0 = (Curve)ToLua.CheckObject<Curve>(L, 2);
			obj.curve = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index curve on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flipCurve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			Curve arg0 = (Curve)ToLua.CheckObject<Curve>(L, 2);
			obj.flipCurve = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index flipCurve on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_catmullCurve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			// Same typed check as set_curve, here for a CatmullRomCurve argument.
			CatmullRomCurve arg0 = (CatmullRomCurve)ToLua.CheckObject<CatmullRomCurve>(L, 2);
			obj.catmullCurve = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index catmullCurve on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flipCatMullCurve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathData obj = (PathData)o;
			CatmullRomCurve arg0 = (CatmullRomCurve)ToLua.CheckObject<CatmullRomCurve>(L, 2);
			// Last setter; every setter here reads the receiver at slot 1 and the new value at
			// slot 2 before assigning.
			obj.flipCatMullCurve = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index flipCatMullCurve on a nil value");
		}
	}
}
