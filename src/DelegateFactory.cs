/*
 * Turns Lua functions into typed .NET delegates for a fixed list of delegate types from the core
 * library, UnityEngine, DOTween, Spine and several project classes, and gives each type matching
 * check and push helpers. Every per-type creator passes its type to Create. On first use, Create
 * compiles a maker with System.Linq.Expressions and caches it in makers, keyed by delegate type.
 * The built delegate boxes its arguments into an object array and sends them through CallLua,
 * which can put a self table first and keeps only the first Lua result. For non-void delegates,
 * that result goes through ToType and is then cast to the declared return type.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using DG.Tweening;
using DG.Tweening.Core;


using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;


public partial class DelegateFactory
{
	/// <summary>
	/// Static fields typed to each supported delegate signature. There is one field for each
	/// creator, check and push triple further down, in the same order.
	/// </summary>
	private static System.Action s_Action;
	private static UnityEngine.Events.UnityAction s_UnityAction;
	private static System.Predicate<int> s_PredicateInt;
	private static System.Action<int> s_ActionInt;
	private static System.Comparison<int> s_ComparisonInt;
	private static System.Func<int,int> s_FuncIntInt;




	/// <summary>
	/// The DOTween slots begin here: one TweenCallback, then a getter and setter pair for each
	/// value type from float through RectOffset. The field names use short type names, while the
	/// matching methods below spell out the full generic names.
	/// </summary>
	private static DG.Tweening.TweenCallback s_TweenCallback;
	private static DG.Tweening.Core.DOGetter<System.Single> s_GetterFloat;
	private static DG.Tweening.Core.DOSetter<System.Single> s_SetterFloat;
	private static DG.Tweening.Core.DOGetter<System.Double> s_GetterDouble;
	private static DG.Tweening.Core.DOSetter<System.Double> s_SetterDouble;
	private static DG.Tweening.Core.DOGetter<System.Int32> s_GetterInt;
	private static DG.Tweening.Core.DOSetter<System.Int32> s_SetterInt;
	private static DG.Tweening.Core.DOGetter<System.UInt32> s_GetterUInt;
	private static DG.Tweening.Core.DOSetter<System.UInt32> s_SetterUInt;
	private static DG.Tweening.Core.DOGetter<System.Int64> s_GetterLong;
	private static DG.Tweening.Core.DOSetter<System.Int64> s_SetterLong;
	private static DG.Tweening.Core.DOGetter<System.UInt64> s_GetterULong;
	private static DG.Tweening.Core.DOSetter<System.UInt64> s_SetterULong;
	private static DG.Tweening.Core.DOGetter<System.String> s_GetterString;
	private static DG.Tweening.Core.DOSetter<System.String> s_SetterString;
	private static DG.Tweening.Core.DOGetter<UnityEngine.Vector2> s_GetterVector2;
	private static DG.Tweening.Core.DOSetter<UnityEngine.Vector2> s_SetterVector2;
	private static DG.Tweening.Core.DOGetter<UnityEngine.Vector3> s_GetterVector3;
	private static DG.Tweening.Core.DOSetter<UnityEngine.Vector3> s_SetterVector3;
	private static DG.Tweening.Core.DOGetter<UnityEngine.Vector4> s_GetterVector4;
	private static DG.Tweening.Core.DOSetter<UnityEngine.Vector4> s_SetterVector4;
	private static DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> s_GetterQuaternion;
	private static DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> s_SetterQuaternion;
	private static DG.Tweening.Core.DOGetter<UnityEngine.Color> s_GetterColor;
	private static DG.Tweening.Core.DOSetter<UnityEngine.Color> s_SetterColor;
	private static DG.Tweening.Core.DOGetter<UnityEngine.Rect> s_GetterRect;
	private static DG.Tweening.Core.DOSetter<UnityEngine.Rect> s_SetterRect;
	private static DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> s_GetterRectOffset;
	private static DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> s_SetterRectOffset;




	private static UnityEngine.Camera.CameraCallback s_CameraCallback;
	private static UnityEngine.Application.AdvertisingIdentifierCallback s_AdvertisingIdentifierCallback;
	private static UnityEngine.Application.LowMemoryCallback s_LowMemoryCallback;
	private static UnityEngine.Application.LogCallback s_LogCallback;
	private static System.Func<System.Boolean> s_FuncBool;
	private static UnityEngine.AudioClip.PCMReaderCallback s_PCMReaderCallback;
	private static UnityEngine.AudioClip.PCMSetPositionCallback s_PCMSetPositionCallback;
	private static System.Action<UnityEngine.AsyncOperation> s_ActionAsyncOperation;
	private static UnityEngine.UI.InputField.OnValidateInput s_OnValidateInput;
	private static UnityEngine.Events.UnityAction<System.Int32> s_UnityActionInt;
	private static UnityEngine.Canvas.WillRenderCanvases s_WillRenderCanvases;
	private static ButtonAnimation.DClick s_ButtonClick;
	private static ScrollView.DSetElement s_SetElement;
	private static UnityEngine.RectTransform.ReapplyDrivenProperties s_ReapplyDrivenProperties;
	private static System.Threading.WaitCallback s_WaitCallback;
	private static System.Predicate<System.Type> s_PredicateType;
	private static System.Action<System.Type> s_ActionType;
	private static System.Comparison<System.Type> s_ComparisonType;
	private static UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> s_SceneLoaded;
	private static UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> s_SceneUnloaded;
	private static UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> s_ActiveSceneChanged;
	private static UnityEngine.Video.VideoPlayer.EventHandler s_VideoEventHandler;
	private static UnityEngine.Video.VideoPlayer.ErrorEventHandler s_VideoErrorEventHandler;
	private static UnityEngine.Video.VideoPlayer.TimeEventHandler s_VideoTimeEventHandler;
	private static UnityEngine.Video.VideoPlayer.FrameReadyEventHandler s_VideoFrameReadyEventHandler;




	private static Spine.Unity.UpdateBonesDelegate s_UpdateBones;
	private static Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate s_SkeletonRendererDelegate;
	private static Spine.Unity.MeshGeneratorDelegate s_MeshGeneratorDelegate;
	private static Spine.Unity.SkeletonRenderer.InstructionDelegate s_InstructionDelegate;
	private static Spine.AnimationState.TrackEntryDelegate s_TrackEntryDelegate;
	private static Spine.AnimationState.TrackEntryEventDelegate s_TrackEntryEventDelegate;




	private static PathologicalGames.SpawnPool.InstantiateDelegate s_InstantiateDelegate;
	private static PathologicalGames.SpawnPool.DestroyDelegate s_DestroyDelegate;




	private static UniWebView.PageStartedDelegate s_PageStarted;
	private static UniWebView.PageFinishedDelegate s_PageFinished;
	private static UniWebView.PageErrorReceivedDelegate s_PageErrorReceived;
	private static UniWebView.MessageReceivedDelegate s_MessageReceived;
	private static UniWebView.ShouldCloseDelegate s_ShouldClose;
	private static UniWebView.KeyCodeReceivedDelegate s_KeyCodeReceived;
	private static UniWebView.OrientationChangedDelegate s_OrientationChanged;
	private static UniWebView.OnWebContentProcessTerminatedDelegate s_WebContentProcessTerminated;
	private static System.Action<global::UniWebViewNativeResultPayload> s_ActionNativeResultPayload;
	private static System.Action<System.String> s_ActionString;
	private static System.Action<System.Boolean> s_ActionBool;
	private static System.Action<UnityEngine.UI.ListViewItemData> s_ActionListViewItemData;
	private static UnityEngine.UI.ListViewBase.OnGetSizeDelegate s_OnGetSize;
	private static System.Action<UnityEngine.RectTransform> s_ActionRectTransform;
	private static System.Action<System.Single> s_ActionFloat;
	private static PathComp.WayPointChangeDel s_WayPointChange;
	private static UnityDownloadComp.OnCompeleteEvent s_DownloadComplete;
	private static Version.OnCompleteEvent s_VersionComplete;


	/// <summary>
	/// Setup entry point. It does nothing beyond calling Register.
	/// </summary>
	public static void Init()
	{
		Register();
	}

	/// <summary>
	/// Shape of every creator method below. It takes a Lua function, an optional self table, and
	/// the flag that decides whether self is passed, and returns a delegate. The creators are
	/// instance methods, so a DelegateCreate built from one is bound to a DelegateFactory instance.
	/// </summary>
	public delegate Delegate DelegateCreate(LuaFunction func, LuaTable self, bool flag);
	/// <summary>
	/// Lookup from delegate type to its creator. Keys are types, so each delegate type maps to at
	/// most one DelegateCreate.
	/// </summary>
	public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();
	/// <summary>
	/// Single shared instance. The creator, Check_ and Push_ methods are instance members, so
	/// calling or binding them needs an object such as this one.
	/// </summary>
	static DelegateFactory factory = new DelegateFactory();

	// Builds a delegate of type t that calls func with its arguments (self first when flag) and
	// converts the first result to t's return type.
	// One compiled maker per delegate type: it closes the delegate over func, self and flag.
	static Dictionary<Type, Func<LuaFunction, LuaTable, bool, Delegate>> makers = new Dictionary<Type, Func<LuaFunction, LuaTable, bool, Delegate>>();

	/// <summary>
	/// Returns a delegate of type t bound to func, self and flag. t must be a delegate type,
	/// because its Invoke method supplies the parameter list and return type. The costly expression
	/// compile runs once per type; later requests for the same t only look up makers and run the
	/// stored maker. So a TweenCallback requested a hundred times compiles once and still yields a
	/// hundred separate delegate objects.
	/// </summary>
	static Delegate Create(Type t, LuaFunction func, LuaTable self, bool flag)
	{
		Func<LuaFunction, LuaTable, bool, Delegate> make;
		// On a miss, the maker is built and compiled below. On a hit, all reflection and
		// compilation is skipped.
		if (!makers.TryGetValue(t, out make))
		{
			// Every delegate type declares Invoke, and its parameters and return type define the
			// signature the built lambda must reproduce.
			MethodInfo invoke = t.GetMethod("Invoke");
			// These three parameters belong to the outer maker lambda. The inner delegate's body
			// refers to them, so each delegate the maker returns captures the values passed on
			// that call, not values fixed when compiling.
			ParameterExpression f = Expression.Parameter(typeof(LuaFunction)), s = Expression.Parameter(typeof(LuaTable)), b = Expression.Parameter(typeof(bool));
			// One parameter per Invoke parameter, with the same types and names, so the inner
			// lambda matches t exactly. For Action<int> this is a single int parameter.
			ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			// CallLua and ToType are found by name with NonPublic | Static, so renaming either
			// one, or making it public, makes GetMethod return null and the build fails. Each
			// argument is boxed to object and placed into a new array, in Invoke order, on every
			// delegate call. For Comparison<int> called with (3, 7), that array is { 3, 7 }.
			Expression body = Expression.Call(typeof(DelegateFactory).GetMethod("CallLua", BindingFlags.NonPublic | BindingFlags.Static),
				f, s, b, Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
			// Void delegates skip conversion: a lambda whose delegate type returns void accepts a
			// body of any type and drops its value, so CallLua's result is discarded. Otherwise
			// ToType receives the raw result and the return type as a constant, and the outer
			// Convert unboxes or casts to that exact type, for example object to bool for
			// Predicate<int>.
			if (invoke.ReturnType != typeof(void))
				body = Expression.Convert(Expression.Call(typeof(DelegateFactory).GetMethod("ToType", BindingFlags.NonPublic | BindingFlags.Static), body, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
			// The inner lambda is typed as t and upcast to Delegate, so every maker shares one
			// Func signature. It is then wrapped in the outer lambda over f, s and b and compiled.
			make = Expression.Lambda<Func<LuaFunction, LuaTable, bool, Delegate>>(Expression.Convert(Expression.Lambda(t, body, ps), typeof(Delegate)), f, s, b).Compile();
			// Stored after compiling, so the next request for the same t takes the TryGetValue
			// path.
			makers[t] = make;
		}
		// Running the maker returns a fresh delegate closed over these three values.
		return make(func, self, flag);
	}

	/// <summary>
	/// Bridge that runs inside every built delegate: it forwards the boxed arguments to the Lua
	/// function and returns a single value. Only the first Lua result is kept, so a Lua function
	/// returning 1, 2 yields 1. No results, or a null result array, yield null, which ToType then
	/// maps to the return type's default.
	/// </summary>
	static object CallLua(LuaFunction func, LuaTable self, bool flag, object[] args)
	{
		// When flag is set, the call becomes method style: self goes in as the first argument,
		// ahead of the delegate's own arguments.
		if (flag)
		{
			// Builds a new array one slot longer; with self T and args { 5 } the result is { T, 5
			// }. The original args array is not modified.
			object[] a = new object[args.Length + 1];
			a[0] = self;
			args.CopyTo(a, 1);
			args = a;
		}
		// func.Call receives the final argument list and returns its results as an object array.
		object[] r = func.Call(args);
		return r != null && r.Length > 0 ? r[0] : null;
	}

	/// <summary>
	/// Coerces a Lua result o to the delegate return type t. It tries the cheap cases first: null,
	/// an object already of type t, a Lua table meant as a vector, and finally a general Convert
	/// step.
	/// </summary>
	static object ToType(object o, Type t)
	{
		// A missing result gives default(t) for value types through Activator.CreateInstance:
		// Func<bool> yields false, Comparison<int> yields 0 and DOGetter<float> yields 0f.
		// Reference types such as string or RectOffset get null.
		if (o == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
		// A boxed bool for Predicate<int>, a string for DOGetter<string>, or any object already of
		// type t is returned as is, with no conversion.
		if (t.IsInstanceOfType(o)) return o;
		// Only Vector3 and Vector2 targets read a Lua table as a vector. Other struct targets fall
		// through to the Convert step at the end.
		if (o is LuaTable && (t == typeof(Vector3) || t == typeof(Vector2)))
		{
			// Uses the table's own Lua state, so the push and the read happen on the stack the
			// table belongs to.
			KeraLua.Lua lua = ((LuaTable)o).luaState.lua;
			// Pushes the table so ToLua.CheckVector3 can read it from the top stack slot as a
			// Vector3.
			ToLua.Push(lua.Handle, o);
			Vector3 v = ToLua.CheckVector3(lua.Handle, lua.GetTop());
			// Pops the pushed table so the stack height ends where it began. Without this, every
			// vector conversion would leave one extra value on the stack.
			lua.Pop(1);
			// A Vector2 target takes x and y from the read Vector3 and drops z. The object cast
			// gives both branches one type, so the boxed value matches t and the unboxing Convert
			// in the compiled delegate succeeds.
			return t == typeof(Vector2) ? (object)(Vector2)v : v;
		}
		// char is special-cased because Convert.ToChar throws for floating-point input, so the
		// value is made an int first: a Lua result of 65 becomes 'A'. All other targets use
		// Convert.ChangeType. For a numeric result and an int target, 2.7 rounds to 3 and 2.5
		// rounds to the even 2.
		return t == typeof(char) ? System.Convert.ToChar(System.Convert.ToInt32(o)) : System.Convert.ChangeType(o, t);
	}

	/// <summary>
	/// Each supported type gets three members in this pattern. The creator has the DelegateCreate
	/// shape and passes its type to Create. Check_ asks TypeChecker whether the Lua value at stack
	/// index pos fits the type. Push_ puts an existing delegate onto the Lua stack L. System.Action
	/// has no parameters and returns void, so it calls Lua with an empty array, or with just self
	/// when flag is set.
	/// </summary>
	public Delegate System_Action(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action), f, s, b);
	public bool Check_System_Action(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action), L, pos);
	public void Push_System_Action(IntPtr L, System.Action d) => ToLua.Push(L, d);
	/// <summary>
	/// UnityAction has the same empty, void signature as System.Action, but it is a separate type,
	/// so Create caches a separate maker for it.
	/// </summary>
	public Delegate UnityEngine_Events_UnityAction(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Events.UnityAction), f, s, b);
	public bool Check_UnityEngine_Events_UnityAction(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Events.UnityAction), L, pos);
	public void Push_UnityEngine_Events_UnityAction(IntPtr L, UnityEngine.Events.UnityAction d) => ToLua.Push(L, d);
	/// <summary>
	/// Predicate&lt;int&gt; returns bool: a Lua boolean passes ToType unchanged, and a nil result
	/// yields false.
	/// </summary>
	public Delegate System_Predicate_int(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Predicate<int>), f, s, b);
	public bool Check_System_Predicate_int(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Predicate<int>), L, pos);
	public void Push_System_Predicate_int(IntPtr L, System.Predicate<int> d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;int&gt; boxes its int argument into the array sent to CallLua. Any Lua return
	/// value is dropped.
	/// </summary>
	public Delegate System_Action_int(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<int>), f, s, b);
	public bool Check_System_Action_int(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<int>), L, pos);
	public void Push_System_Action_int(IntPtr L, System.Action<int> d) => ToLua.Push(L, d);
	/// <summary>
	/// Comparison&lt;int&gt; returns int, so a missing result becomes 0. A numeric result goes
	/// through Convert.ChangeType, so -1.0 becomes -1.
	/// </summary>
	public Delegate System_Comparison_int(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Comparison<int>), f, s, b);
	public bool Check_System_Comparison_int(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Comparison<int>), L, pos);
	public void Push_System_Comparison_int(IntPtr L, System.Comparison<int> d) => ToLua.Push(L, d);
	/// <summary>
	/// Func&lt;int,int&gt; boxes its int argument and converts the first Lua result back to int,
	/// using the same rounding shown in ToType.
	/// </summary>
	public Delegate System_Func_int_int(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Func<int, int>), f, s, b);
	public bool Check_System_Func_int_int(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Func<int, int>), L, pos);
	public void Push_System_Func_int_int(IntPtr L, System.Func<int, int> d) => ToLua.Push(L, d);
	/// <summary>
	/// TweenCallback takes no arguments and returns void, so it follows the same build path as
	/// System.Action.
	/// </summary>
	public Delegate DG_Tweening_TweenCallback(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.TweenCallback), f, s, b);
	public bool Check_DG_Tweening_TweenCallback(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.TweenCallback), L, pos);
	public void Push_DG_Tweening_TweenCallback(IntPtr L, DG.Tweening.TweenCallback d) => ToLua.Push(L, d);
	/// <summary>
	/// DOGetter delegates take no arguments and return their type argument, so a Lua getter's value
	/// always passes through ToType. For float, a missing result becomes 0f.
	/// </summary>
	public Delegate DG_Tweening_Core_DOGetter_float(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<float>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_float(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<float>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_float(IntPtr L, DG.Tweening.Core.DOGetter<float> d) => ToLua.Push(L, d);
	/// <summary>
	/// DOSetter delegates take one value and return void, so the new value reaches Lua as the only
	/// argument, or second after self.
	/// </summary>
	public Delegate DG_Tweening_Core_DOSetter_float(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<float>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_float(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<float>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_float(IntPtr L, DG.Tweening.Core.DOSetter<float> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOGetter_double(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<double>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_double(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<double>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_double(IntPtr L, DG.Tweening.Core.DOGetter<double> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_double(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<double>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_double(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<double>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_double(IntPtr L, DG.Tweening.Core.DOSetter<double> d) => ToLua.Push(L, d);
	/// <summary>
	/// For the int getter, a fractional Lua result is rounded by Convert.ChangeType, so 4.6 becomes
	/// 5.
	/// </summary>
	public Delegate DG_Tweening_Core_DOGetter_int(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<int>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_int(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<int>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_int(IntPtr L, DG.Tweening.Core.DOGetter<int> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_int(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<int>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_int(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<int>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_int(IntPtr L, DG.Tweening.Core.DOSetter<int> d) => ToLua.Push(L, d);
	/// <summary>
	/// For the uint getter, a negative numeric result makes Convert.ChangeType throw
	/// OverflowException.
	/// </summary>
	public Delegate DG_Tweening_Core_DOGetter_uint(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<uint>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_uint(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<uint>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_uint(IntPtr L, DG.Tweening.Core.DOGetter<uint> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_uint(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<uint>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_uint(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<uint>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_uint(IntPtr L, DG.Tweening.Core.DOSetter<uint> d) => ToLua.Push(L, d);
	/// <summary>
	/// The long and ulong getter and setter pairs follow the same getter and setter patterns as int
	/// and uint.
	/// </summary>
	public Delegate DG_Tweening_Core_DOGetter_long(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<long>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_long(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<long>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_long(IntPtr L, DG.Tweening.Core.DOGetter<long> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_long(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<long>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_long(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<long>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_long(IntPtr L, DG.Tweening.Core.DOSetter<long> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOGetter_ulong(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<ulong>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_ulong(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<ulong>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_ulong(IntPtr L, DG.Tweening.Core.DOGetter<ulong> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_ulong(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<ulong>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_ulong(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<ulong>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_ulong(IntPtr L, DG.Tweening.Core.DOSetter<ulong> d) => ToLua.Push(L, d);
	/// <summary>
	/// For DOGetter&lt;string&gt;, a Lua string already matches, and nil gives null.
	/// </summary>
	public Delegate DG_Tweening_Core_DOGetter_string(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<string>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_string(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<string>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_string(IntPtr L, DG.Tweening.Core.DOGetter<string> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_string(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<string>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_string(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<string>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_string(IntPtr L, DG.Tweening.Core.DOSetter<string> d) => ToLua.Push(L, d);
	/// <summary>
	/// The Vector2 getter is one of the two cases where ToType reads a returned Lua table through
	/// CheckVector3, and here the z component is dropped.
	/// </summary>
	public Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector2(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector2(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector2(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector2> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector2(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector2(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector2(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector2> d) => ToLua.Push(L, d);
	/// <summary>
	/// The Vector3 getter takes the same table path and keeps all three components.
	/// </summary>
	public Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector3(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector3(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector3(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector3> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector3(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector3(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector3(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector3> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector4(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector4(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector4(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector4> d) => ToLua.Push(L, d);
	/// <summary>
	/// The Vector4 setter boxes its struct argument into the object array like any other value-type
	/// argument.
	/// </summary>
	public Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector4(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector4(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector4(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector4> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOGetter_UnityEngine_Color(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Color(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_UnityEngine_Color(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Color> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_UnityEngine_Color(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Color(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_UnityEngine_Color(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Color> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOGetter_UnityEngine_Rect(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Rect(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_UnityEngine_Rect(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Rect> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_UnityEngine_Rect(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Rect(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_UnityEngine_Rect(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Rect> d) => ToLua.Push(L, d);
	/// <summary>
	/// RectOffset is a class, so a nil result from its getter gives null, not a default instance.
	/// </summary>
	public Delegate DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), f, s, b);
	public bool Check_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), L, pos);
	public void Push_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> d) => ToLua.Push(L, d);
	public Delegate DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(LuaFunction f, LuaTable s, bool b) => Create(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), f, s, b);
	public bool Check_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L, int pos) => TypeChecker.CheckType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), L, pos);
	public void Push_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> d) => ToLua.Push(L, d);
	/// <summary>
	/// Camera.CameraCallback passes the camera as its single argument and returns void.
	/// </summary>
	public Delegate UnityEngine_Camera_CameraCallback(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Camera.CameraCallback), f, s, b);
	public bool Check_UnityEngine_Camera_CameraCallback(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Camera.CameraCallback), L, pos);
	public void Push_UnityEngine_Camera_CameraCallback(IntPtr L, UnityEngine.Camera.CameraCallback d) => ToLua.Push(L, d);
	/// <summary>
	/// AdvertisingIdentifierCallback has three parameters, so the argument array holds three
	/// values, or four when flag puts self first.
	/// </summary>
	public Delegate UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), f, s, b);
	public bool Check_UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), L, pos);
	public void Push_UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L, UnityEngine.Application.AdvertisingIdentifierCallback d) => ToLua.Push(L, d);
	/// <summary>
	/// LowMemoryCallback takes nothing and returns void, so Lua is called with an empty array
	/// unless self is added.
	/// </summary>
	public Delegate UnityEngine_Application_LowMemoryCallback(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Application.LowMemoryCallback), f, s, b);
	public bool Check_UnityEngine_Application_LowMemoryCallback(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Application.LowMemoryCallback), L, pos);
	public void Push_UnityEngine_Application_LowMemoryCallback(IntPtr L, UnityEngine.Application.LowMemoryCallback d) => ToLua.Push(L, d);
	/// <summary>
	/// LogCallback forwards the message, stack trace and LogType, in that order. The enum value is
	/// boxed like any other argument.
	/// </summary>
	public Delegate UnityEngine_Application_LogCallback(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Application.LogCallback), f, s, b);
	public bool Check_UnityEngine_Application_LogCallback(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Application.LogCallback), L, pos);
	public void Push_UnityEngine_Application_LogCallback(IntPtr L, UnityEngine.Application.LogCallback d) => ToLua.Push(L, d);
	/// <summary>
	/// Func&lt;bool&gt; returns bool, so nil from Lua gives false.
	/// </summary>
	public Delegate System_Func_bool(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Func<bool>), f, s, b);
	public bool Check_System_Func_bool(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Func<bool>), L, pos);
	public void Push_System_Func_bool(IntPtr L, System.Func<bool> d) => ToLua.Push(L, d);
	/// <summary>
	/// PCMReaderCallback takes one float array. Boxing to object does not copy arrays, so the
	/// argument list holds the same array object the caller passed.
	/// </summary>
	public Delegate UnityEngine_AudioClip_PCMReaderCallback(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.AudioClip.PCMReaderCallback), f, s, b);
	public bool Check_UnityEngine_AudioClip_PCMReaderCallback(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.AudioClip.PCMReaderCallback), L, pos);
	public void Push_UnityEngine_AudioClip_PCMReaderCallback(IntPtr L, UnityEngine.AudioClip.PCMReaderCallback d) => ToLua.Push(L, d);
	/// <summary>
	/// PCMSetPositionCallback passes one int position and returns void.
	/// </summary>
	public Delegate UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), f, s, b);
	public bool Check_UnityEngine_AudioClip_PCMSetPositionCallback(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), L, pos);
	public void Push_UnityEngine_AudioClip_PCMSetPositionCallback(IntPtr L, UnityEngine.AudioClip.PCMSetPositionCallback d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;AsyncOperation&gt; passes the operation object as its single argument.
	/// </summary>
	public Delegate System_Action_UnityEngine_AsyncOperation(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<UnityEngine.AsyncOperation>), f, s, b);
	public bool Check_System_Action_UnityEngine_AsyncOperation(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<UnityEngine.AsyncOperation>), L, pos);
	public void Push_System_Action_UnityEngine_AsyncOperation(IntPtr L, System.Action<UnityEngine.AsyncOperation> d) => ToLua.Push(L, d);
	/// <summary>
	/// OnValidateInput returns char, the one return type with its own branch in ToType: a numeric
	/// Lua result such as 42 becomes '*'.
	/// </summary>
	public Delegate UnityEngine_UI_InputField_OnValidateInput(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.UI.InputField.OnValidateInput), f, s, b);
	public bool Check_UnityEngine_UI_InputField_OnValidateInput(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.UI.InputField.OnValidateInput), L, pos);
	public void Push_UnityEngine_UI_InputField_OnValidateInput(IntPtr L, UnityEngine.UI.InputField.OnValidateInput d) => ToLua.Push(L, d);
	/// <summary>
	/// UnityAction&lt;int&gt; is a distinct type from Action&lt;int&gt; and compiles its own maker.
	/// </summary>
	public Delegate UnityEngine_Events_UnityAction_int(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Events.UnityAction<int>), f, s, b);
	public bool Check_UnityEngine_Events_UnityAction_int(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Events.UnityAction<int>), L, pos);
	public void Push_UnityEngine_Events_UnityAction_int(IntPtr L, UnityEngine.Events.UnityAction<int> d) => ToLua.Push(L, d);
	/// <summary>
	/// WillRenderCanvases takes no arguments and returns void.
	/// </summary>
	public Delegate UnityEngine_Canvas_WillRenderCanvases(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Canvas.WillRenderCanvases), f, s, b);
	public bool Check_UnityEngine_Canvas_WillRenderCanvases(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Canvas.WillRenderCanvases), L, pos);
	public void Push_UnityEngine_Canvas_WillRenderCanvases(IntPtr L, UnityEngine.Canvas.WillRenderCanvases d) => ToLua.Push(L, d);
	/// <summary>
	/// ButtonAnimation.DClick goes through the same reflective build, so its parameter list and
	/// return type are read from Invoke at run time.
	/// </summary>
	public Delegate ButtonAnimation_DClick(LuaFunction f, LuaTable s, bool b) => Create(typeof(ButtonAnimation.DClick), f, s, b);
	public bool Check_ButtonAnimation_DClick(IntPtr L, int pos) => TypeChecker.CheckType(typeof(ButtonAnimation.DClick), L, pos);
	public void Push_ButtonAnimation_DClick(IntPtr L, ButtonAnimation.DClick d) => ToLua.Push(L, d);
	/// <summary>
	/// ScrollView.DSetElement follows the same pattern; Create needs no code specific to it.
	/// </summary>
	public Delegate ScrollView_DSetElement(LuaFunction f, LuaTable s, bool b) => Create(typeof(ScrollView.DSetElement), f, s, b);
	public bool Check_ScrollView_DSetElement(IntPtr L, int pos) => TypeChecker.CheckType(typeof(ScrollView.DSetElement), L, pos);
	public void Push_ScrollView_DSetElement(IntPtr L, ScrollView.DSetElement d) => ToLua.Push(L, d);
	/// <summary>
	/// ReapplyDrivenProperties passes the driven RectTransform as its only argument.
	/// </summary>
	public Delegate UnityEngine_RectTransform_ReapplyDrivenProperties(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), f, s, b);
	public bool Check_UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), L, pos);
	public void Push_UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L, UnityEngine.RectTransform.ReapplyDrivenProperties d) => ToLua.Push(L, d);
	/// <summary>
	/// WaitCallback's single state parameter is already of type object, so its Convert to object
	/// changes nothing.
	/// </summary>
	public Delegate System_Threading_WaitCallback(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Threading.WaitCallback), f, s, b);
	public bool Check_System_Threading_WaitCallback(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Threading.WaitCallback), L, pos);
	public void Push_System_Threading_WaitCallback(IntPtr L, System.Threading.WaitCallback d) => ToLua.Push(L, d);
	/// <summary>
	/// Predicate&lt;Type&gt; returns bool like Predicate&lt;int&gt;, and the Type argument is
	/// passed as is.
	/// </summary>
	public Delegate System_Predicate_System_Type(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Predicate<System.Type>), f, s, b);
	public bool Check_System_Predicate_System_Type(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Predicate<System.Type>), L, pos);
	public void Push_System_Predicate_System_Type(IntPtr L, System.Predicate<System.Type> d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;Type&gt; passes one Type and ignores any Lua result.
	/// </summary>
	public Delegate System_Action_System_Type(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<System.Type>), f, s, b);
	public bool Check_System_Action_System_Type(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<System.Type>), L, pos);
	public void Push_System_Action_System_Type(IntPtr L, System.Action<System.Type> d) => ToLua.Push(L, d);
	/// <summary>
	/// Comparison&lt;Type&gt; returns int, so nil gives 0 and numbers are converted as in
	/// Comparison&lt;int&gt;.
	/// </summary>
	public Delegate System_Comparison_System_Type(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Comparison<System.Type>), f, s, b);
	public bool Check_System_Comparison_System_Type(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Comparison<System.Type>), L, pos);
	public void Push_System_Comparison_System_Type(IntPtr L, System.Comparison<System.Type> d) => ToLua.Push(L, d);
	/// <summary>
	/// This UnityAction has two parameters, a Scene and a LoadSceneMode, so the Lua function
	/// receives two arguments, or three with self.
	/// </summary>
	public Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), f, s, b);
	public bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), L, pos);
	public void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> d) => ToLua.Push(L, d);
	/// <summary>
	/// Takes a single Scene parameter; the Scene struct is boxed into the argument array.
	/// </summary>
	public Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), f, s, b);
	public bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), L, pos);
	public void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> d) => ToLua.Push(L, d);
	/// <summary>
	/// Two Scene parameters, each boxed separately and passed in declaration order.
	/// </summary>
	public Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), f, s, b);
	public bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), L, pos);
	public void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> d) => ToLua.Push(L, d);
	/// <summary>
	/// VideoPlayer.EventHandler passes only the source player.
	/// </summary>
	public Delegate UnityEngine_Video_VideoPlayer_EventHandler(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Video.VideoPlayer.EventHandler), f, s, b);
	public bool Check_UnityEngine_Video_VideoPlayer_EventHandler(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Video.VideoPlayer.EventHandler), L, pos);
	public void Push_UnityEngine_Video_VideoPlayer_EventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.EventHandler d) => ToLua.Push(L, d);
	/// <summary>
	/// ErrorEventHandler passes the error message string after the source player.
	/// </summary>
	public Delegate UnityEngine_Video_VideoPlayer_ErrorEventHandler(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Video.VideoPlayer.ErrorEventHandler), f, s, b);
	public bool Check_UnityEngine_Video_VideoPlayer_ErrorEventHandler(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Video.VideoPlayer.ErrorEventHandler), L, pos);
	public void Push_UnityEngine_Video_VideoPlayer_ErrorEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.ErrorEventHandler d) => ToLua.Push(L, d);
	/// <summary>
	/// TimeEventHandler passes the player followed by a double time value.
	/// </summary>
	public Delegate UnityEngine_Video_VideoPlayer_TimeEventHandler(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Video.VideoPlayer.TimeEventHandler), f, s, b);
	public bool Check_UnityEngine_Video_VideoPlayer_TimeEventHandler(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Video.VideoPlayer.TimeEventHandler), L, pos);
	public void Push_UnityEngine_Video_VideoPlayer_TimeEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.TimeEventHandler d) => ToLua.Push(L, d);
	/// <summary>
	/// FrameReadyEventHandler passes the player and a long frame index, boxed like the other
	/// value-type arguments.
	/// </summary>
	public Delegate UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.Video.VideoPlayer.FrameReadyEventHandler), f, s, b);
	public bool Check_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.Video.VideoPlayer.FrameReadyEventHandler), L, pos);
	public void Push_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler(IntPtr L, UnityEngine.Video.VideoPlayer.FrameReadyEventHandler d) => ToLua.Push(L, d);
	/// <summary>
	/// The Spine delegates use the same Create path. Their argument counts and return types come
	/// entirely from reflection, so no per-type code is needed.
	/// </summary>
	public Delegate Spine_Unity_UpdateBonesDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(Spine.Unity.UpdateBonesDelegate), f, s, b);
	public bool Check_Spine_Unity_UpdateBonesDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(Spine.Unity.UpdateBonesDelegate), L, pos);
	public void Push_Spine_Unity_UpdateBonesDelegate(IntPtr L, Spine.Unity.UpdateBonesDelegate d) => ToLua.Push(L, d);
	public Delegate Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate), f, s, b);
	public bool Check_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate), L, pos);
	public void Push_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(IntPtr L, Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate d) => ToLua.Push(L, d);
	public Delegate Spine_Unity_MeshGeneratorDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(Spine.Unity.MeshGeneratorDelegate), f, s, b);
	public bool Check_Spine_Unity_MeshGeneratorDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(Spine.Unity.MeshGeneratorDelegate), L, pos);
	public void Push_Spine_Unity_MeshGeneratorDelegate(IntPtr L, Spine.Unity.MeshGeneratorDelegate d) => ToLua.Push(L, d);
	public Delegate Spine_Unity_SkeletonRenderer_InstructionDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(Spine.Unity.SkeletonRenderer.InstructionDelegate), f, s, b);
	public bool Check_Spine_Unity_SkeletonRenderer_InstructionDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(Spine.Unity.SkeletonRenderer.InstructionDelegate), L, pos);
	public void Push_Spine_Unity_SkeletonRenderer_InstructionDelegate(IntPtr L, Spine.Unity.SkeletonRenderer.InstructionDelegate d) => ToLua.Push(L, d);
	public Delegate Spine_AnimationState_TrackEntryDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(Spine.AnimationState.TrackEntryDelegate), f, s, b);
	public bool Check_Spine_AnimationState_TrackEntryDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(Spine.AnimationState.TrackEntryDelegate), L, pos);
	public void Push_Spine_AnimationState_TrackEntryDelegate(IntPtr L, Spine.AnimationState.TrackEntryDelegate d) => ToLua.Push(L, d);
	public Delegate Spine_AnimationState_TrackEntryEventDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(Spine.AnimationState.TrackEntryEventDelegate), f, s, b);
	public bool Check_Spine_AnimationState_TrackEntryEventDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(Spine.AnimationState.TrackEntryEventDelegate), L, pos);
	public void Push_Spine_AnimationState_TrackEntryEventDelegate(IntPtr L, Spine.AnimationState.TrackEntryEventDelegate d) => ToLua.Push(L, d);
	/// <summary>
	/// The SpawnPool delegates also go through Create. Any value they return is coerced by ToType,
	/// and if the return type is a class, a nil result becomes null.
	/// </summary>
	public Delegate PathologicalGames_SpawnPool_InstantiateDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(PathologicalGames.SpawnPool.InstantiateDelegate), f, s, b);
	public bool Check_PathologicalGames_SpawnPool_InstantiateDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(PathologicalGames.SpawnPool.InstantiateDelegate), L, pos);
	public void Push_PathologicalGames_SpawnPool_InstantiateDelegate(IntPtr L, PathologicalGames.SpawnPool.InstantiateDelegate d) => ToLua.Push(L, d);
	public Delegate PathologicalGames_SpawnPool_DestroyDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(PathologicalGames.SpawnPool.DestroyDelegate), f, s, b);
	public bool Check_PathologicalGames_SpawnPool_DestroyDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(PathologicalGames.SpawnPool.DestroyDelegate), L, pos);
	public void Push_PathologicalGames_SpawnPool_DestroyDelegate(IntPtr L, PathologicalGames.SpawnPool.DestroyDelegate d) => ToLua.Push(L, d);
	/// <summary>
	/// The UniWebView page, message, close, key, orientation and process delegates share the same
	/// three-member pattern.
	/// </summary>
	public Delegate UniWebView_PageStartedDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UniWebView.PageStartedDelegate), f, s, b);
	public bool Check_UniWebView_PageStartedDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UniWebView.PageStartedDelegate), L, pos);
	public void Push_UniWebView_PageStartedDelegate(IntPtr L, UniWebView.PageStartedDelegate d) => ToLua.Push(L, d);
	public Delegate UniWebView_PageFinishedDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UniWebView.PageFinishedDelegate), f, s, b);
	public bool Check_UniWebView_PageFinishedDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UniWebView.PageFinishedDelegate), L, pos);
	public void Push_UniWebView_PageFinishedDelegate(IntPtr L, UniWebView.PageFinishedDelegate d) => ToLua.Push(L, d);
	public Delegate UniWebView_PageErrorReceivedDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UniWebView.PageErrorReceivedDelegate), f, s, b);
	public bool Check_UniWebView_PageErrorReceivedDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UniWebView.PageErrorReceivedDelegate), L, pos);
	public void Push_UniWebView_PageErrorReceivedDelegate(IntPtr L, UniWebView.PageErrorReceivedDelegate d) => ToLua.Push(L, d);
	public Delegate UniWebView_MessageReceivedDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UniWebView.MessageReceivedDelegate), f, s, b);
	public bool Check_UniWebView_MessageReceivedDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UniWebView.MessageReceivedDelegate), L, pos);
	public void Push_UniWebView_MessageReceivedDelegate(IntPtr L, UniWebView.MessageReceivedDelegate d) => ToLua.Push(L, d);
	public Delegate UniWebView_ShouldCloseDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UniWebView.ShouldCloseDelegate), f, s, b);
	public bool Check_UniWebView_ShouldCloseDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UniWebView.ShouldCloseDelegate), L, pos);
	public void Push_UniWebView_ShouldCloseDelegate(IntPtr L, UniWebView.ShouldCloseDelegate d) => ToLua.Push(L, d);
	public Delegate UniWebView_KeyCodeReceivedDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UniWebView.KeyCodeReceivedDelegate), f, s, b);
	public bool Check_UniWebView_KeyCodeReceivedDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UniWebView.KeyCodeReceivedDelegate), L, pos);
	public void Push_UniWebView_KeyCodeReceivedDelegate(IntPtr L, UniWebView.KeyCodeReceivedDelegate d) => ToLua.Push(L, d);
	public Delegate UniWebView_OrientationChangedDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UniWebView.OrientationChangedDelegate), f, s, b);
	public bool Check_UniWebView_OrientationChangedDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UniWebView.OrientationChangedDelegate), L, pos);
	public void Push_UniWebView_OrientationChangedDelegate(IntPtr L, UniWebView.OrientationChangedDelegate d) => ToLua.Push(L, d);
	public Delegate UniWebView_OnWebContentProcessTerminatedDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UniWebView.OnWebContentProcessTerminatedDelegate), f, s, b);
	public bool Check_UniWebView_OnWebContentProcessTerminatedDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UniWebView.OnWebContentProcessTerminatedDelegate), L, pos);
	public void Push_UniWebView_OnWebContentProcessTerminatedDelegate(IntPtr L, UniWebView.OnWebContentProcessTerminatedDelegate d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;UniWebViewNativeResultPayload&gt; passes the payload object as its single
	/// argument. The global:: qualifier on the matching field does not change the type.
	/// </summary>
	public Delegate System_Action_UniWebViewNativeResultPayload(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<UniWebViewNativeResultPayload>), f, s, b);
	public bool Check_System_Action_UniWebViewNativeResultPayload(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<UniWebViewNativeResultPayload>), L, pos);
	public void Push_System_Action_UniWebViewNativeResultPayload(IntPtr L, System.Action<UniWebViewNativeResultPayload> d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;string&gt; passes a string through without conversion.
	/// </summary>
	public Delegate System_Action_string(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<string>), f, s, b);
	public bool Check_System_Action_string(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<string>), L, pos);
	public void Push_System_Action_string(IntPtr L, System.Action<string> d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;bool&gt; boxes its bool argument and drops any Lua result.
	/// </summary>
	public Delegate System_Action_bool(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<bool>), f, s, b);
	public bool Check_System_Action_bool(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<bool>), L, pos);
	public void Push_System_Action_bool(IntPtr L, System.Action<bool> d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;ListViewItemData&gt; passes one item-data argument.
	/// </summary>
	public Delegate System_Action_UnityEngine_UI_ListViewItemData(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<UnityEngine.UI.ListViewItemData>), f, s, b);
	public bool Check_System_Action_UnityEngine_UI_ListViewItemData(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<UnityEngine.UI.ListViewItemData>), L, pos);
	public void Push_System_Action_UnityEngine_UI_ListViewItemData(IntPtr L, System.Action<UnityEngine.UI.ListViewItemData> d) => ToLua.Push(L, d);
	/// <summary>
	/// OnGetSizeDelegate is built the same way; if it declares a return value, ToType coerces the
	/// Lua result to it.
	/// </summary>
	public Delegate UnityEngine_UI_ListViewBase_OnGetSizeDelegate(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityEngine.UI.ListViewBase.OnGetSizeDelegate), f, s, b);
	public bool Check_UnityEngine_UI_ListViewBase_OnGetSizeDelegate(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityEngine.UI.ListViewBase.OnGetSizeDelegate), L, pos);
	public void Push_UnityEngine_UI_ListViewBase_OnGetSizeDelegate(IntPtr L, UnityEngine.UI.ListViewBase.OnGetSizeDelegate d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;RectTransform&gt; passes the transform object as its only argument.
	/// </summary>
	public Delegate System_Action_UnityEngine_RectTransform(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<UnityEngine.RectTransform>), f, s, b);
	public bool Check_System_Action_UnityEngine_RectTransform(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<UnityEngine.RectTransform>), L, pos);
	public void Push_System_Action_UnityEngine_RectTransform(IntPtr L, System.Action<UnityEngine.RectTransform> d) => ToLua.Push(L, d);
	/// <summary>
	/// Action&lt;float&gt; boxes its float argument into the array sent to CallLua.
	/// </summary>
	public Delegate System_Action_float(LuaFunction f, LuaTable s, bool b) => Create(typeof(System.Action<float>), f, s, b);
	public bool Check_System_Action_float(IntPtr L, int pos) => TypeChecker.CheckType(typeof(System.Action<float>), L, pos);
	public void Push_System_Action_float(IntPtr L, System.Action<float> d) => ToLua.Push(L, d);
	/// <summary>
	/// PathComp.WayPointChangeDel gets its parameters from Invoke, like every other type here.
	/// </summary>
	public Delegate PathComp_WayPointChangeDel(LuaFunction f, LuaTable s, bool b) => Create(typeof(PathComp.WayPointChangeDel), f, s, b);
	public bool Check_PathComp_WayPointChangeDel(IntPtr L, int pos) => TypeChecker.CheckType(typeof(PathComp.WayPointChangeDel), L, pos);
	public void Push_PathComp_WayPointChangeDel(IntPtr L, PathComp.WayPointChangeDel d) => ToLua.Push(L, d);
	/// <summary>
	/// UnityDownloadComp.OnCompeleteEvent uses the same pattern; its misspelled name is the actual
	/// type name.
	/// </summary>
	public Delegate UnityDownloadComp_OnCompeleteEvent(LuaFunction f, LuaTable s, bool b) => Create(typeof(UnityDownloadComp.OnCompeleteEvent), f, s, b);
	public bool Check_UnityDownloadComp_OnCompeleteEvent(IntPtr L, int pos) => TypeChecker.CheckType(typeof(UnityDownloadComp.OnCompeleteEvent), L, pos);
	public void Push_UnityDownloadComp_OnCompeleteEvent(IntPtr L, UnityDownloadComp.OnCompeleteEvent d) => ToLua.Push(L, d);
	/// <summary>
	/// Version.OnCompleteEvent is the last type in the list, and its field is the last static slot
	/// above.
	/// </summary>
	public Delegate Version_OnCompleteEvent(LuaFunction f, LuaTable s, bool b) => Create(typeof(Version.OnCompleteEvent), f, s, b);
	public bool Check_Version_OnCompleteEvent(IntPtr L, int pos) => TypeChecker.CheckType(typeof(Version.OnCompleteEvent), L, pos);
	public void Push_Version_OnCompleteEvent(IntPtr L, Version.OnCompleteEvent d) => ToLua.Push(L, d);
}
