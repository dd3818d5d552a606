/*
 * Runs Lua through a fresh LuaState that has the generated wrappers bound and DelegateFactory
 * initialised. The tests check that List methods accept Lua functions as predicates, actions and
 * comparers. They also check that factory-built delegates call Lua with or without a self table,
 * surface Lua errors as LuaException, and turn returned tables into Vector2 or Vector3 values.
 * Dispose releases the state after each test.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;

public class DelegateFactoryTests : IDisposable
{
	readonly LuaState lua;

	public DelegateFactoryTests()
	{
		PlayerLoop.Reset();
		lua = new LuaState();
		lua.Start();
		LuaBinder.Bind(lua);
		DelegateFactory.Init();
	}

	public void Dispose() { lua.Dispose(); }

	/// <summary>
	/// Wraps code as the body of a global vararg function T, so the arguments arrive as `...` and a
	/// return statement hands its values back as the object array. Each call redefines T.
	/// </summary>
	object[] Run(string code, params object[] args)
	{
		lua.DoString("function T(...) " + code + " end");
		return lua.GetFunction("T").Call(args);
	}

	/// <summary>
	/// Evaluates code as an expression that yields a Lua function, then builds the delegate through
	/// the factory entry for Func&lt;int,int&gt;. The third argument is true only when a self table
	/// is given, and the Lua function then receives self before x.
	/// </summary>
	Func<int, int> Make(string code, LuaTable self = null)
	{
		LuaFunction f = (LuaFunction)Run("return " + code)[0];
		return (Func<int, int>)DelegateFactory.dict[typeof(Func<int, int>)](f, self, self != null);
	}

	[Fact]
	public void ListWrapRunsLuaPredicatesActionsAndComparisons()
	{
		Type a = typeof(int), b = typeof(string), c = typeof(double);
		List<Type> list = new List<Type> { a, b, c };
		object[] r = Run(@"local list, a, b, c = ...
			local n, rank = 0, { [a] = 3, [b] = 1, [c] = 2 }
			list:ForEach(function(t) n = n + 1 end)
			local found = list:Find(function(t) return t == c end)
			local all = list:FindAll(function(t) return t ~= b end)
			local ex, none = list:Exists(function(t) return t == b end), list:Exists(function(t) return false end)
			list:Sort(function(x, y) return rank[x] - rank[y] end)
			return n, found, all, ex, none, list:RemoveAll(function(t) return t == a end)", list, a, b, c);
		// ForEach ran the counter once per element, so 3 elements give 3. Lua numbers come back as
		// double.
		Assert.Equal(3.0, r[0]);
		Assert.Same(c, r[1]);
		Assert.Equal(new[] { a, c }, (List<Type>)r[2]);
		// Exists finds b, the always-false predicate finds nothing, and RemoveAll reports one
		// removal.
		Assert.Equal(new object[] { true, false, 1.0 }, new[] { r[3], r[4], r[5] });
		// The comparer orders by rank (b=1, c=2, a=3), giving b, c, a. RemoveAll then drops a,
		// leaving b, c.
		Assert.Equal(new[] { b, c }, list);
	}

	[Fact]
	public void FactoryDelegatesCallLuaWithSelfAndSurfaceErrors()
	{
		Assert.Equal(6, Make("function(x) return x * 2 end")(3));
		LuaTable self = (LuaTable)Run("return { k = 10 }")[0];
		Assert.Equal(13, Make("function(self, x) return self.k + x end", self)(3));
		Func<int, int> bad = Make("function(x) error('boom') end");
		// error() inside the Lua function comes out of the delegate as LuaException, and its
		// message keeps the error text.
		Assert.Contains("boom", Assert.Throws<LuaException>(() => bad(1)).Message);
	}

	[Fact]
	public void FactoryDelegatesReadVectorResultsFromTables()
	{
		LuaTable self = (LuaTable)Run("return { k = 2 }")[0];
		LuaFunction get = (LuaFunction)Run("return function(self) return { x = self.k, y = 3, z = 4 } end")[0];
		// The returned table {x=2, y=3, z=4} becomes Vector3(2,3,4), with self.k supplying x.
		Assert.Equal(new Vector3(2, 3, 4), ((DG.Tweening.Core.DOGetter<Vector3>)DelegateFactory.dict[typeof(DG.Tweening.Core.DOGetter<Vector3>)](get, self, true))());
		LuaFunction size = (LuaFunction)Run("return function(self, data) return { x = self.k * 5, y = data and 1 or 0 } end")[0];
		UnityEngine.UI.ListViewBase.OnGetSizeDelegate d = (UnityEngine.UI.ListViewBase.OnGetSizeDelegate)DelegateFactory.dict[typeof(UnityEngine.UI.ListViewBase.OnGetSizeDelegate)](size, self, true);
		// x is self.k*5 = 10, and y is 1 because non-nil item data is passed, giving
		// Vector2(10,1).
		Assert.Equal(new Vector2(10, 1), d(new UnityEngine.UI.ListViewItemData()));
	}

	[Fact]
	public void CheckAcceptsFunctionsAndRejectsNumbers()
	{
		bool[] seen = null;
		lua.BeginModule(null);
		lua.RegFunction("probe", L =>
		{
			DelegateFactory f = new DelegateFactory();
			// Stack slot 1 holds a function and slot 2 the number 5, so the checks should give
			// true, then false.
			seen = new[] { f.Check_System_Func_int_int(L, 1), f.Check_System_Func_int_int(L, 2) };
			return 0;
		});
		lua.EndModule();
		lua.DoString("probe(function() end, 5)");
		Assert.Equal(new[] { true, false }, seen);
	}
}
