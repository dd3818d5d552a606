/// <summary>
/// Exposes System.Collections.Generic.List&lt;System.Type&gt; to Lua through the LuaInterface
/// binding layer. Register opens a class entry named "List_System_Type", attaches each static
/// callback under a Lua-visible name and closes it with EndClass, so the callbacks are reachable
/// from Lua only after Register has run against a LuaState. Each callback reads the Lua stack from
/// slot 1 upward, converts the first slot to the list and later slots to arguments, calls the
/// matching List&lt;Type&gt; member, pushes any result and returns how many values it pushed.
/// Members with several .NET overloads choose one by the stack size from lua_gettop, and add
/// TypeChecker tests where two overloads take the same number of arguments. A .NET exception thrown
/// inside a callback is caught and handed to toluaL_exception, and the callback returns its result.
/// </summary>
public class System_Collections_Generic_List_System_TypeWrap {
	/// <summary>
	/// Holds no state: Register and every callback are static, so no instance is needed to bind the
	/// type.
	/// </summary>
	public System_Collections_Generic_List_System_TypeWrap() {
	}

	/// <summary>
	/// Must run with the LuaState before Lua code uses List_System_Type. The names registered
	/// between BeginClass and EndClass belong to this class entry, and object is given as its base
	/// type.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(System.Collections.Generic.List<System.Type>), typeof(object), "List_System_Type");
		L.RegFunction("Add", Add);
		L.RegFunction("AddRange", AddRange);
		L.RegFunction("AsReadOnly", AsReadOnly);
		L.RegFunction("BinarySearch", BinarySearch);
		L.RegFunction("Clear", Clear);
		L.RegFunction("Contains", Contains);
		L.RegFunction("CopyTo", CopyTo);
		L.RegFunction("Exists", Exists);
		L.RegFunction("Find", Find);
		L.RegFunction("FindAll", FindAll);
		L.RegFunction("FindIndex", FindIndex);
		L.RegFunction("FindLast", FindLast);
		L.RegFunction("FindLastIndex", FindLastIndex);
		L.RegFunction("ForEach", ForEach);
		L.RegFunction("GetEnumerator", GetEnumerator);
		L.RegFunction("GetRange", GetRange);
		L.RegFunction("IndexOf", IndexOf);
		L.RegFunction("Insert", Insert);
		L.RegFunction("InsertRange", InsertRange);
		L.RegFunction("LastIndexOf", LastIndexOf);
		L.RegFunction("Remove", Remove);
		L.RegFunction("RemoveAll", RemoveAll);
		L.RegFunction("RemoveAt", RemoveAt);
		L.RegFunction("RemoveRange", RemoveRange);
		L.RegFunction("Reverse", Reverse);
		L.RegFunction("Sort", Sort);
		L.RegFunction("ToArray", ToArray);
		L.RegFunction("TrimExcess", TrimExcess);
		L.RegFunction("TrueForAll", TrueForAll);
		// Indexed reads and writes are each registered twice, once under the dotted name and once
		// under get_Item or set_Item, and both names point at the same callback.
		L.RegFunction(".geti", get_Item);
		L.RegFunction("get_Item", get_Item);
		L.RegFunction(".seti", set_Item);
		L.RegFunction("set_Item", set_Item);
		// New dispatches among the three constructor shapes handled in
		// _CreateSystem_Collections_Generic_List_System_Type.
		L.RegFunction("New", _CreateSystem_Collections_Generic_List_System_Type);
		// this is registered as a variable with a getter and no setter; its getter _this pairs the
		// list value with the indexer read and write callbacks.
		L.RegVar("this", _this, null);
		// __tostring uses the library's shared op_ToString rather than a callback defined in this
		// class.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Capacity has both a getter and a setter, while Count is given null for its setter, so
		// Lua can only read Count.
		L.RegVar("Capacity", get_Capacity, set_Capacity);
		L.RegVar("Count", get_Count, null);
		L.EndClass();
	}

	/// <summary>
	/// Chooses a constructor from the number of Lua arguments. No arguments gives an empty list,
	/// one number gives an empty list with that capacity, and one IEnumerable&lt;Type&gt; gives a
	/// list holding its elements in enumeration order. Each new list is pushed with PushSealed, and
	/// 1 is returned for that single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSystem_Collections_Generic_List_System_Type(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				System.Collections.Generic.List<System.Type> o = new System.Collections.Generic.List<System.Type>();
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<int>(L, 1))
			{
				// lua_tonumber yields a double and the cast truncates it toward zero, so 16.7
				// becomes a capacity of 16.
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
				System.Collections.Generic.List<System.Type> o = new System.Collections.Generic.List<System.Type>(arg0);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<System.Collections.Generic.IEnumerable<System.Type>>(L, 1))
			{
				// ToObject is enough here because CheckTypes has already accepted slot 1 as
				// IEnumerable<Type>. The List constructor copies the elements, so later changes to
				// the source do not reach the new list.
				System.Collections.Generic.IEnumerable<System.Type> arg0 = (System.Collections.Generic.IEnumerable<System.Type>)LuaInterface.ToLua.ToObject(L, 1);
				System.Collections.Generic.List<System.Type> o = new System.Collections.Generic.List<System.Type>(arg0);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else
			{
				// Any other argument count ends up here, for example New(1, 2), and so does a
				// single argument that passes neither type test.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.Collections.Generic.List<System.Type>.New");
			}
		}
		catch (System.Exception e)
		{
			// Exceptions from the List constructor are routed through toluaL_exception rather than
			// propagating out of a callback that native Lua code invoked.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Performs the same read as get_Item: slot 1 holds the list and slot 2 a zero-based index.
	/// This is the read half that _this hands to tolua_bindthis.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _get_this(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			// The index is used as given, so Lua index 1 reads the second element. An index
			// outside 0 to Count-1 makes the indexer throw ArgumentOutOfRangeException.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Type o = obj[arg0];
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Write half bound by _this, mirroring set_Item. Slots 1 to 3 hold the list, a zero-based
	/// index and the new Type, and nothing is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _set_this(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Type arg1 = LuaInterface.ToLua.CheckMonoType(L, 3);
			// The index must already exist because assignment does not append: on a 3-element
			// list, index 3 throws instead of growing the list.
			obj[arg0] = arg1;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter for the this variable. It copies the list argument to the top of the stack and lets
	/// tolua_bindthis attach the read and write callbacks to it, then returns 1 as a single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _this(System.IntPtr L) {
		try {
			// lua_pushvalue duplicates slot 1, so tolua_bindthis works on the copy at the top of
			// the stack and the original argument stays in place.
			LuaInterface.LuaDLL.lua_pushvalue(L, 1);
			LuaInterface.LuaDLL.tolua_bindthis(L, _get_this, _set_this);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Appends one Type at index Count. The list grows its own storage when full, so callers need
	/// not raise Capacity first. Returns 0 because nothing is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Add(System.IntPtr L) {
		try
		{
			// The list sits in slot 1 and the Type in slot 2, which is why CheckArgsCount is given
			// 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			// CheckMonoType converts slot 2 to a System.Type, and Add stores it even if the list
			// already holds an equal element.
			System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
			obj.Add(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Appends every element of the IEnumerable&lt;Type&gt; in slot 2 in enumeration order. Passing
	/// the list itself doubles its contents, so 3 elements become 6.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AddRange(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Collections.Generic.IEnumerable<System.Type> arg0 = (System.Collections.Generic.IEnumerable<System.Type>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.IEnumerable<System.Type>>(L, 2);
			obj.AddRange(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns a read-only wrapper over this same list, not a copy, so later changes made through
	/// the list show up in the wrapper. It is pushed with PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AsReadOnly(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Collections.ObjectModel.ReadOnlyCollection<System.Type> o = obj.AsReadOnly();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads keyed by stack size: 2 is (item), 3 is (item, comparer) and 5 is (index,
	/// count, item, comparer). A size of 4 has no overload and falls to the error branch. The list,
	/// or the given range, must already be sorted by the same ordering for the result to mean
	/// anything.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int BinarySearch(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
				int o = obj.BinarySearch(arg0);
				// The result is the zero-based index when the item is found, otherwise the bitwise
				// complement of the insertion point. For example, -3 is ~2 and means the item
				// belongs at index 2.
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
				System.Collections.Generic.IComparer<System.Type> arg1 = (System.Collections.Generic.IComparer<System.Type>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.IComparer<System.Type>>(L, 3);
				int o = obj.BinarySearch(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 5)
			{
				// In the five-argument form the range comes first: index and count select the
				// slice to search, so (2, 4) searches indices 2 to 5.
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				System.Type arg2 = LuaInterface.ToLua.CheckMonoType(L, 4);
				System.Collections.Generic.IComparer<System.Type> arg3 = (System.Collections.Generic.IComparer<System.Type>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.IComparer<System.Type>>(L, 5);
				int o = obj.BinarySearch(arg0, arg1, arg2, arg3);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<System.Type>.BinarySearch");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets Count to 0 but leaves Capacity as it was; TrimExcess can shrink it afterwards.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Clear(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			obj.Clear();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Tests membership with the default equality of System.Type through a linear scan and pushes a
	/// boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Contains(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
			bool o = obj.Contains(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Copies elements into a Type[] read from Lua. Two values copy the whole list to the array
	/// from index 0, three add a starting array index, and five take (source index, array, array
	/// index, count). The array must have room: copying 4 elements at array index 3 needs a length
	/// of at least 7, otherwise List throws ArgumentException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CopyTo(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type[] arg0 = LuaInterface.ToLua.CheckObjectArray<System.Type>(L, 2);
				obj.CopyTo(arg0);
				return 0;
			}
			else if (count == 3)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type[] arg0 = LuaInterface.ToLua.CheckObjectArray<System.Type>(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				obj.CopyTo(arg0, arg1);
				return 0;
			}
			else if (count == 5)
			{
				// In this form the source index comes before the array, which matches
				// List.CopyTo(int, T[], int, int).
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				System.Type[] arg1 = LuaInterface.ToLua.CheckObjectArray<System.Type>(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				obj.CopyTo(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<System.Type>.CopyTo");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts the Lua function in slot 2 into a Predicate&lt;Type&gt; and pushes true at the
	/// first element that matches. An empty list gives false without calling the predicate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Exists(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Predicate<System.Type> arg0 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 2);
			bool o = obj.Exists(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the first element, in index order, for which the predicate is true. When nothing
	/// matches, the C# result is null and that null is what gets pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Find(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Predicate<System.Type> arg0 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 2);
			System.Type o = obj.Find(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a new list of every matching element in its original order and pushes it with
	/// PushSealed, the same way New pushes its result. The new list is empty when nothing matches.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FindAll(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Predicate<System.Type> arg0 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 2);
			System.Collections.Generic.List<System.Type> o = obj.FindAll(arg0);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Stack sizes 2, 3 and 4 map to (match), (startIndex, match) and (startIndex, count, match).
	/// Each form searches forward and pushes -1 when no element matches.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FindIndex(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Predicate<System.Type> arg0 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 2);
				int o = obj.FindIndex(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				// startIndex may equal Count, which searches nothing and yields -1; a larger value
				// throws ArgumentOutOfRangeException.
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				System.Predicate<System.Type> arg1 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 3);
				int o = obj.FindIndex(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				System.Predicate<System.Type> arg2 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 4);
				int o = obj.FindIndex(arg0, arg1, arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<System.Type>.FindIndex");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Works like Find but scans backward from the last index, so with two matches the
	/// higher-indexed one is returned. Null is the result when nothing matches.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FindLast(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Predicate<System.Type> arg0 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 2);
			System.Type o = obj.FindLast(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the same three stack sizes as FindIndex, but the search runs backward from startIndex.
	/// In the four-argument form the range is the count elements ending at startIndex, so
	/// startIndex 5 with count 3 covers indices 3 to 5.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FindLastIndex(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Predicate<System.Type> arg0 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 2);
				int o = obj.FindLastIndex(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				System.Predicate<System.Type> arg1 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 3);
				int o = obj.FindLastIndex(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				System.Predicate<System.Type> arg2 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 4);
				int o = obj.FindLastIndex(arg0, arg1, arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<System.Type>.FindLastIndex");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Invokes the Lua-backed Action&lt;Type&gt; once per element in index order and pushes
	/// nothing. An exception from the action stops the loop and reaches the catch block.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ForEach(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Action<System.Type> arg0 = (System.Action<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Action<System.Type>>(L, 2);
			obj.ForEach(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The cast to the non-generic IEnumerator boxes the List&lt;Type&gt;.Enumerator struct before
	/// Push. The enumerator reads the live list, so changing the list afterwards makes its next
	/// MoveNext throw InvalidOperationException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetEnumerator(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Collections.IEnumerator o = (System.Collections.IEnumerator)obj.GetEnumerator();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns a new list holding a shallow copy of count elements starting at index, pushed the
	/// same way as New's result. For example, (1, 2) on [A, B, C, D] gives [B, C]. An index plus
	/// count beyond Count throws ArgumentException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetRange(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Collections.Generic.List<System.Type> o = obj.GetRange(arg0, arg1);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Stack sizes 2, 3 and 4 select (item), (item, index) and (item, index, count). The search
	/// runs forward with default equality and pushes -1 when the item is not in the searched range.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IndexOf(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
				int o = obj.IndexOf(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				int o = obj.IndexOf(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				int o = obj.IndexOf(arg0, arg1, arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<System.Type>.IndexOf");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Inserts before the element at index and shifts later elements up by one. The index may run
	/// from 0 to Count, so on a 3-element list Insert(3, t) appends while Insert(4, t) throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Insert(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Type arg1 = LuaInterface.ToLua.CheckMonoType(L, 3);
			obj.Insert(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Inserts every element of the IEnumerable&lt;Type&gt; in slot 3, keeping its order, starting
	/// at the index in slot 2. The same 0-to-Count index rule as Insert applies.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int InsertRange(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Collections.Generic.IEnumerable<System.Type> arg1 = (System.Collections.Generic.IEnumerable<System.Type>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.IEnumerable<System.Type>>(L, 3);
			obj.InsertRange(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Mirrors IndexOf with a backward search. (item) scans the whole list, (item, index) scans
	/// from index down to 0, and (item, index, count) scans the count elements ending at index.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LastIndexOf(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
				int o = obj.LastIndexOf(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				int o = obj.LastIndexOf(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				int o = obj.LastIndexOf(arg0, arg1, arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<System.Type>.LastIndexOf");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes only the first element equal to the given Type and pushes whether one was found. A
	/// Type present twice therefore needs two calls to disappear.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Remove(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Type arg0 = LuaInterface.ToLua.CheckMonoType(L, 2);
			bool o = obj.Remove(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes every element the predicate accepts and pushes how many were removed, so removing 2
	/// of 5 leaves Count 3. The remaining elements keep their relative order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveAll(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Predicate<System.Type> arg0 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 2);
			int o = obj.RemoveAll(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes the element at a zero-based index and shifts later ones down; valid indices run from
	/// 0 to Count-1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveAt(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.RemoveAt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes count elements starting at index: on 5 elements, (1, 2) removes indices 1 and 2 and
	/// leaves 3. A count of 0 removes nothing, and a range that runs past Count throws
	/// ArgumentException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveRange(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.RemoveRange(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One value reverses the whole list in place. Three values reverse only count elements from
	/// index, so (1, 3) on [A, B, C, D, E] gives [A, D, C, B, E]. Two values have no overload and
	/// reach the error branch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Reverse(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 1)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				obj.Reverse();
				return 0;
			}
			else if (count == 3)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				obj.Reverse(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<System.Type>.Reverse");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts four stack shapes: 1 sorts with the default comparer, 2 takes either a
	/// Comparison&lt;Type&gt; or an IComparer&lt;Type&gt;, and 4 takes (index, count, comparer); 3
	/// is rejected. Sorting happens in place and is not stable, so equal elements may change order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Sort(System.IntPtr L) {
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 1)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				obj.Sort();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.Comparison<System.Type>>(L, 2))
			{
				// The Comparison test runs first, so a slot 2 value that passes it takes this
				// branch before the IComparer test is tried. A value that passes neither test
				// falls through to the error.
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				System.Comparison<System.Type> arg0 = (System.Comparison<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Comparison<System.Type>>(L, 2);
				obj.Sort(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.Collections.Generic.IComparer<System.Type>>(L, 2))
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				// ToObject is used because the IComparer test in the branch condition has already
				// accepted slot 2.
				System.Collections.Generic.IComparer<System.Type> arg0 = (System.Collections.Generic.IComparer<System.Type>)LuaInterface.ToLua.ToObject(L, 2);
				obj.Sort(arg0);
				return 0;
			}
			else if (count == 4)
			{
				System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
				// Sorts only the given range, so (0, 3, comparer) orders the first three elements
				// and leaves the rest in place.
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				System.Collections.Generic.IComparer<System.Type> arg2 = (System.Collections.Generic.IComparer<System.Type>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.IComparer<System.Type>>(L, 4);
				obj.Sort(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<System.Type>.Sort");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Copies the elements into a new Type[] of length Count, so the array and the list can change
	/// independently afterwards.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ToArray(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Type[] o = obj.ToArray();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lets the list shrink its Capacity toward Count to release unused storage; Count and the
	/// elements stay unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int TrimExcess(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			obj.TrimExcess();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes true only when the predicate holds for every element and stops at the first failure.
	/// An empty list yields true.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int TrueForAll(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			System.Predicate<System.Type> arg0 = (System.Predicate<System.Type>)LuaInterface.ToLua.CheckDelegate<System.Predicate<System.Type>>(L, 2);
			bool o = obj.TrueForAll(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Indexer read, registered under both get_Item and the dotted name. Slot 2 is a zero-based
	/// index, so on [A, B, C] index 0 pushes A and index 3 throws ArgumentOutOfRangeException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Item(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Type o = obj[arg0];
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Indexer write that replaces an existing element only, so the index must be below Count.
	/// Nothing is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Item(System.IntPtr L) {
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.Type>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Type arg1 = LuaInterface.ToLua.CheckMonoType(L, 3);
			obj[arg0] = arg1;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Property getter that reads slot 1 with ToObject and a plain cast instead of CheckObject. If
	/// slot 1 is nil, o stays null and reading Capacity throws; the catch then passes o along with
	/// the message to toluaL_exception.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Capacity(System.IntPtr L) {
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)o;
			// Capacity is the number of allocated slots and is never below Count. A list made with
			// New(16) reports 16 before any Add.
			int ret = obj.Capacity;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Capacity on a nil value");
		}
	}

	/// <summary>
	/// Follows the same pattern as get_Capacity but reads Count, the number of stored elements,
	/// which can be lower than Capacity.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Count(System.IntPtr L) {
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)o;
			int ret = obj.Count;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Count on a nil value");
		}
	}

	/// <summary>
	/// Sets the allocated size from slot 2, which must be a number and is truncated to int. A value
	/// below Count throws ArgumentOutOfRangeException, as with Capacity = 2 on a 3-element list,
	/// while a value equal to Count is accepted.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Capacity(System.IntPtr L) {
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<System.Type> obj = (System.Collections.Generic.List<System.Type>)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Capacity = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Capacity on a nil value");
		}
	}
}
