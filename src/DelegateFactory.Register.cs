/*
 * Registers, for each listed delegate type from System, UnityEngine, DG.Tweening, Spine,
 * UniWebView and the project's own classes, a creator, a check function and a push function in the
 * LuaInterface tables. Register first empties the Type-keyed dict. It then makes four passes over
 * the same list of delegate types, in the same order. The dict and DelegateTraits<T> each receive
 * a DelegateCreate, TypeTraits<T> receives a Check_ function, and StackTraits<T> receives a Push_
 * function. Every target method is read through the shared factory member, and dict is static
 * state shared by the partial DelegateFactory class.
 */
using System;


using LuaInterface;
using UnityEngine;
public partial class DelegateFactory
{
    /// <summary>
    /// Takes no input and returns nothing; its whole effect is on static state. Each registration
    /// lands in a slot chosen by the delegate's exact type: in dict by a Type key, and in the three
    /// traits classes by their generic argument. Static members of a generic class are separate for
    /// each closed type, so DelegateTraits&lt;System.Action&lt;int&gt;&gt; and
    /// DelegateTraits&lt;System.Action&lt;bool&gt;&gt; hold different registrations. Within each
    /// pass every line targets a different closed type, so no two lines overwrite each other.
    /// </summary>
    public static void Register()
    {
        // Emptying the table first means the Adds below start from nothing. A repeated call
        // therefore never meets keys left by an earlier call, and any Type placed in dict earlier
        // that is not listed here is dropped. Between this Clear and the last Add, dict holds only
        // part of the list, so anything reading it in that window sees some delegate types
        // missing.
        dict.Clear();
        // Each entry pairs the exact delegate Type with a DelegateCreate built over the factory
        // method named after that type. The method name is the type's full name with dots and
        // generic brackets turned into underscores: System.Action becomes System_Action, and
        // System.Func<int, int> a few lines down becomes System_Func_int_int. The compiler does
        // not tie the typeof key to the method, so a line that pairs a type with the wrong factory
        // method still compiles; matching names are what show the pairing is right.
        dict.Add(typeof(System.Action), new DelegateFactory.DelegateCreate(factory.System_Action));
        // UnityAction has the same shape as System.Action, with no parameters and no return value.
        // Delegate types are distinct by name, though, so it needs its own key and its own factory
        // method, and the System.Action entry above does not cover it.
        dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction));
        // The int-based generics on this and the next three lines are four different closed types
        // and four different keys. They are also separate from the System.Type versions further
        // down: typeof(System.Predicate<int>) and typeof(System.Predicate<System.Type>) are
        // unequal Types, so each argument type needs its own line.
        dict.Add(typeof(System.Predicate<int>), new DelegateFactory.DelegateCreate(factory.System_Predicate_int));
        dict.Add(typeof(System.Action<int>), new DelegateFactory.DelegateCreate(factory.System_Action_int));
        dict.Add(typeof(System.Comparison<int>), new DelegateFactory.DelegateCreate(factory.System_Comparison_int));
        // For a generic with several arguments, the factory name lists the arguments left to
        // right, so Func<int, int> maps to System_Func_int_int. A Func<int, bool> would be a
        // separate key needing its own method, and no such key is registered in this list.
        dict.Add(typeof(System.Func<int, int>), new DelegateFactory.DelegateCreate(factory.System_Func_int_int));
        // TweenCallback is parameterless like System.Action but is a separate delegate type, so it
        // gets its own entry. Its namespace DG.Tweening appears in full in the factory name
        // DG_Tweening_TweenCallback.
        dict.Add(typeof(DG.Tweening.TweenCallback), new DelegateFactory.DelegateCreate(factory.DG_Tweening_TweenCallback));
        // The next 28 lines register DOGetter and DOSetter in pairs for 14 type arguments, from
        // float through RectOffset. The getter and setter of the same T are different generic
        // types, and DOGetter<float> and DOGetter<double> are different closed types, so all 28
        // keys are distinct. Leaving out one half of a pair leaves that half without a creator in
        // dict.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<float>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_float));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<float>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_float));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<double>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_double));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<double>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_double));
        // int and uint, like long and ulong below, are distinct CLR types, so DOGetter<int> does
        // not stand in for DOGetter<uint>; each has its own factory pair.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<int>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_int));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<int>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_int));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<uint>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_uint));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<uint>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_uint));
        // The long and ulong pair follows the same rule. The factory suffix is the C# keyword,
        // long or ulong, rather than the System.Int64 style name, and that holds for every
        // built-in type argument in this list.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<long>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_long));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<long>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_long));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<ulong>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_ulong));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<ulong>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_ulong));
        // string is the only reference type among the first seven type arguments; the others are
        // built-in numeric types. The key is still the exact closed type DOGetter<string>, so a
        // DOGetter<object> would not share this entry.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<string>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_string));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<string>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_string));
        // From here the type argument is a UnityEngine type, and its namespace is kept in the
        // factory name. For example, DOGetter<UnityEngine.Vector2> maps to
        // DG_Tweening_Core_DOGetter_UnityEngine_Vector2.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Color));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Color));
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Rect));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Rect));
        // RectOffset closes the getter and setter run, and the next line moves on to nested
        // delegate types. A new tweened type is best added as a pair inside this run, at the same
        // position in all four passes, so the passes stay comparable line by line.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset));
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_RectOffset));
        // Camera.CameraCallback is a delegate declared inside the Camera class, and typeof names
        // that nested type directly. The factory name keeps both the declaring class and the
        // delegate name: UnityEngine_Camera_CameraCallback.
        dict.Add(typeof(UnityEngine.Camera.CameraCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Camera_CameraCallback));
        // The Application callbacks here and on the next two lines are separate nested delegate
        // types. Each has its own key and its own factory method, whatever their signatures.
        dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_AdvertisingIdentifierCallback));
        dict.Add(typeof(UnityEngine.Application.LowMemoryCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_LowMemoryCallback));
        dict.Add(typeof(UnityEngine.Application.LogCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_LogCallback));
        // Func<bool> is keyed separately from Func<int, int> above. The generic definition is the
        // same, but the closed types differ in both arity and arguments, so neither entry serves
        // the other.
        dict.Add(typeof(System.Func<bool>), new DelegateFactory.DelegateCreate(factory.System_Func_bool));
        // The two AudioClip callbacks are different nested types of AudioClip and get one entry
        // each. Adding only one of them would leave the other without an entry in dict.
        dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_AudioClip_PCMReaderCallback));
        dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), new DelegateFactory.DelegateCreate(factory.UnityEngine_AudioClip_PCMSetPositionCallback));
        // Action<UnityEngine.AsyncOperation> is a different key from the plain System.Action on
        // the first Add and from Action<int>. The argument's full name becomes the suffix, giving
        // System_Action_UnityEngine_AsyncOperation.
        dict.Add(typeof(System.Action<UnityEngine.AsyncOperation>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_AsyncOperation));
        // OnValidateInput is nested in UnityEngine.UI.InputField, so the namespace parts and the
        // declaring class all appear in the factory name before the delegate name.
        dict.Add(typeof(UnityEngine.UI.InputField.OnValidateInput), new DelegateFactory.DelegateCreate(factory.UnityEngine_UI_InputField_OnValidateInput));
        // UnityAction<int> is a third key alongside the non-generic UnityAction and
        // System.Action<int>; sharing the int argument does not make these types equal.
        dict.Add(typeof(UnityEngine.Events.UnityAction<int>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_int));
        // Canvas.WillRenderCanvases follows the nested-delegate pattern, with the declaring class
        // kept in the factory name.
        dict.Add(typeof(UnityEngine.Canvas.WillRenderCanvases), new DelegateFactory.DelegateCreate(factory.UnityEngine_Canvas_WillRenderCanvases));
        // ButtonAnimation and ScrollView are referenced without a namespace, so their factory
        // names start with the class name: ButtonAnimation_DClick here and ScrollView_DSetElement
        // on the next line.
        dict.Add(typeof(ButtonAnimation.DClick), new DelegateFactory.DelegateCreate(factory.ButtonAnimation_DClick));
        dict.Add(typeof(ScrollView.DSetElement), new DelegateFactory.DelegateCreate(factory.ScrollView_DSetElement));
        // ReapplyDrivenProperties is nested in RectTransform and is keyed on its own. It is
        // separate from the Action<UnityEngine.RectTransform> registered further down.
        dict.Add(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), new DelegateFactory.DelegateCreate(factory.UnityEngine_RectTransform_ReapplyDrivenProperties));
        // WaitCallback comes from System.Threading, and both namespace parts are kept, giving
        // System_Threading_WaitCallback.
        dict.Add(typeof(System.Threading.WaitCallback), new DelegateFactory.DelegateCreate(factory.System_Threading_WaitCallback));
        // These three lines repeat Predicate, Action and Comparison with System.Type as the
        // argument. They are distinct keys from the int versions near the top, and the suffix
        // System_Type keeps their factory names distinct as well.
        dict.Add(typeof(System.Predicate<System.Type>), new DelegateFactory.DelegateCreate(factory.System_Predicate_System_Type));
        dict.Add(typeof(System.Action<System.Type>), new DelegateFactory.DelegateCreate(factory.System_Action_System_Type));
        dict.Add(typeof(System.Comparison<System.Type>), new DelegateFactory.DelegateCreate(factory.System_Comparison_System_Type));
        // The next three UnityAction keys differ only in their type arguments: Scene with
        // LoadSceneMode, Scene alone, and two Scene arguments. The factory name joins each
        // argument's full name in order, so this line's method is
        // UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode.
        // Swapping or dropping an argument yields a different type and needs a different method.
        dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode));
        dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene));
        // UnityAction<Scene, Scene> is not the same key as UnityAction<Scene, LoadSceneMode> two
        // lines up, even though both take two arguments and both begin with Scene.
        dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene));
        // The four VideoPlayer handlers are nested delegate types of VideoPlayer. Each gets its
        // own key, with VideoPlayer kept in the factory name.
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.EventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_EventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.ErrorEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_ErrorEventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.TimeEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_TimeEventHandler));
        dict.Add(typeof(UnityEngine.Video.VideoPlayer.FrameReadyEventHandler), new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_FrameReadyEventHandler));
        // Spine delegates come in two shapes. UpdateBonesDelegate and MeshGeneratorDelegate are
        // declared directly in Spine.Unity, while the SkeletonRenderer ones are nested in that
        // class. The factory name follows the same path, so Spine_Unity_UpdateBonesDelegate has no
        // class part while Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate does.
        dict.Add(typeof(Spine.Unity.UpdateBonesDelegate), new DelegateFactory.DelegateCreate(factory.Spine_Unity_UpdateBonesDelegate));
        dict.Add(typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate), new DelegateFactory.DelegateCreate(factory.Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate));
        dict.Add(typeof(Spine.Unity.MeshGeneratorDelegate), new DelegateFactory.DelegateCreate(factory.Spine_Unity_MeshGeneratorDelegate));
        dict.Add(typeof(Spine.Unity.SkeletonRenderer.InstructionDelegate), new DelegateFactory.DelegateCreate(factory.Spine_Unity_SkeletonRenderer_InstructionDelegate));
        // TrackEntryDelegate and TrackEntryEventDelegate are two delegate types nested in
        // Spine.AnimationState, and each has its own entry and factory method.
        dict.Add(typeof(Spine.AnimationState.TrackEntryDelegate), new DelegateFactory.DelegateCreate(factory.Spine_AnimationState_TrackEntryDelegate));
        dict.Add(typeof(Spine.AnimationState.TrackEntryEventDelegate), new DelegateFactory.DelegateCreate(factory.Spine_AnimationState_TrackEntryEventDelegate));
        // The two SpawnPool delegates are nested in SpawnPool and keyed separately. The namespace
        // in front of SpawnPool is kept whole in each factory name.
        dict.Add(typeof(PathologicalGames.SpawnPool.InstantiateDelegate), new DelegateFactory.DelegateCreate(factory.PathologicalGames_SpawnPool_InstantiateDelegate));
        dict.Add(typeof(PathologicalGames.SpawnPool.DestroyDelegate), new DelegateFactory.DelegateCreate(factory.PathologicalGames_SpawnPool_DestroyDelegate));
        // The eight UniWebView delegates on this and the following lines are each a nested type of
        // UniWebView, so each is its own key. A new UniWebView delegate type would need a line
        // here and one in each of the three later passes.
        dict.Add(typeof(UniWebView.PageStartedDelegate), new DelegateFactory.DelegateCreate(factory.UniWebView_PageStartedDelegate));
        dict.Add(typeof(UniWebView.PageFinishedDelegate), new DelegateFactory.DelegateCreate(factory.UniWebView_PageFinishedDelegate));
        dict.Add(typeof(UniWebView.PageErrorReceivedDelegate), new DelegateFactory.DelegateCreate(factory.UniWebView_PageErrorReceivedDelegate));
        dict.Add(typeof(UniWebView.MessageReceivedDelegate), new DelegateFactory.DelegateCreate(factory.UniWebView_MessageReceivedDelegate));
        dict.Add(typeof(UniWebView.ShouldCloseDelegate), new DelegateFactory.DelegateCreate(factory.UniWebView_ShouldCloseDelegate));
        dict.Add(typeof(UniWebView.KeyCodeReceivedDelegate), new DelegateFactory.DelegateCreate(factory.UniWebView_KeyCodeReceivedDelegate));
        dict.Add(typeof(UniWebView.OrientationChangedDelegate), new DelegateFactory.DelegateCreate(factory.UniWebView_OrientationChangedDelegate));
        dict.Add(typeof(UniWebView.OnWebContentProcessTerminatedDelegate), new DelegateFactory.DelegateCreate(factory.UniWebView_OnWebContentProcessTerminatedDelegate));
        // Action<UniWebViewNativeResultPayload> uses a type argument with no namespace, so the
        // factory suffix is the bare class name.
        dict.Add(typeof(System.Action<UniWebViewNativeResultPayload>), new DelegateFactory.DelegateCreate(factory.System_Action_UniWebViewNativeResultPayload));
        // Action<string>, and Action<bool> on the next line, are further closed forms of Action.
        // Together with Action<int>, Action<float> and the rest, they make separate keys, one per
        // argument type.
        dict.Add(typeof(System.Action<string>), new DelegateFactory.DelegateCreate(factory.System_Action_string));
        dict.Add(typeof(System.Action<bool>), new DelegateFactory.DelegateCreate(factory.System_Action_bool));
        // ListViewItemData and ListViewBase are referenced under UnityEngine.UI. The Action over
        // the data type and the nested OnGetSizeDelegate are each keyed on their own.
        dict.Add(typeof(System.Action<UnityEngine.UI.ListViewItemData>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_UI_ListViewItemData));
        dict.Add(typeof(UnityEngine.UI.ListViewBase.OnGetSizeDelegate), new DelegateFactory.DelegateCreate(factory.UnityEngine_UI_ListViewBase_OnGetSizeDelegate));
        // Action<UnityEngine.RectTransform> is separate from RectTransform.ReapplyDrivenProperties
        // registered earlier. One is an Action closed over the class; the other is a delegate
        // declared inside it.
        dict.Add(typeof(System.Action<UnityEngine.RectTransform>), new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_RectTransform));
        dict.Add(typeof(System.Action<float>), new DelegateFactory.DelegateCreate(factory.System_Action_float));
        // The last three Adds are project delegate types nested in classes with no namespace.
        // UnityDownloadComp.OnCompeleteEvent and Version.OnCompleteEvent are spelled differently
        // and declared in different classes, so they are two keys. Each factory name copies its
        // spelling exactly, so renaming either the type or the method in only one place stops the
        // line from compiling.
        dict.Add(typeof(PathComp.WayPointChangeDel), new DelegateFactory.DelegateCreate(factory.PathComp_WayPointChangeDel));
        dict.Add(typeof(UnityDownloadComp.OnCompeleteEvent), new DelegateFactory.DelegateCreate(factory.UnityDownloadComp_OnCompeleteEvent));
        // This is the last dict entry. After it, dict holds one entry for each type listed above
        // and nothing else.
        dict.Add(typeof(Version.OnCompleteEvent), new DelegateFactory.DelegateCreate(factory.Version_OnCompleteEvent));
        // The second pass registers a creator through DelegateTraits<T>, where the slot is chosen
        // at compile time by the generic argument rather than by a Type value. Each line builds a
        // new DelegateCreate object, so it is a different instance from the one in dict for the
        // same type, though both call the same factory method. DelegateCreate does not mention T,
        // so the compiler does not check the method against T; the name has to be matched to T by
        // hand.
        LuaInterface.DelegateTraits<System.Action>.Init(new DelegateFactory.DelegateCreate(factory.System_Action));
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction));
        LuaInterface.DelegateTraits<System.Predicate<int>>.Init(new DelegateFactory.DelegateCreate(factory.System_Predicate_int));
        LuaInterface.DelegateTraits<System.Action<int>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_int));
        LuaInterface.DelegateTraits<System.Comparison<int>>.Init(new DelegateFactory.DelegateCreate(factory.System_Comparison_int));
        LuaInterface.DelegateTraits<System.Func<int, int>>.Init(new DelegateFactory.DelegateCreate(factory.System_Func_int_int));
        // The DelegateTraits lines follow the dict order exactly, each one 86 lines below the Add
        // for the same type. TweenCallback here lines up with its entry in the first pass.
        LuaInterface.DelegateTraits<DG.Tweening.TweenCallback>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_TweenCallback));
        // For the tween getters and setters, the generic argument of DelegateTraits is itself
        // generic. DelegateTraits<DOGetter<float>> and DelegateTraits<DOSetter<float>> are
        // therefore separate closed types with separate static state.
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<float>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_float));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<float>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_float));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<double>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_double));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<double>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_double));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<int>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_int));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<int>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_int));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<uint>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_uint));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<uint>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_uint));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<long>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_long));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<long>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_long));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<ulong>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_ulong));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<ulong>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_ulong));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<string>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_string));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<string>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_string));
        // The Unity-typed tween pairs use the same method names as in dict, so both registrations
        // for DOGetter<Vector2> point at one factory method.
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Color));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Color));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_Rect));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_Rect));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset));
        LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Init(new DelegateFactory.DelegateCreate(factory.DG_Tweening_Core_DOSetter_UnityEngine_RectOffset));
        // The nested Unity callback types are registered in the same order as in dict. The creator
        // passed to Init is the same method as before but wrapped in a separate delegate object.
        LuaInterface.DelegateTraits<UnityEngine.Camera.CameraCallback>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Camera_CameraCallback));
        LuaInterface.DelegateTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_AdvertisingIdentifierCallback));
        LuaInterface.DelegateTraits<UnityEngine.Application.LowMemoryCallback>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_LowMemoryCallback));
        LuaInterface.DelegateTraits<UnityEngine.Application.LogCallback>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Application_LogCallback));
        LuaInterface.DelegateTraits<System.Func<bool>>.Init(new DelegateFactory.DelegateCreate(factory.System_Func_bool));
        LuaInterface.DelegateTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_AudioClip_PCMReaderCallback));
        LuaInterface.DelegateTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_AudioClip_PCMSetPositionCallback));
        LuaInterface.DelegateTraits<System.Action<UnityEngine.AsyncOperation>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_AsyncOperation));
        LuaInterface.DelegateTraits<UnityEngine.UI.InputField.OnValidateInput>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_UI_InputField_OnValidateInput));
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<int>>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_int));
        LuaInterface.DelegateTraits<UnityEngine.Canvas.WillRenderCanvases>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Canvas_WillRenderCanvases));
        // ButtonAnimation.DClick and ScrollView.DSetElement are registered with the same project
        // factory methods as in the first pass.
        LuaInterface.DelegateTraits<ButtonAnimation.DClick>.Init(new DelegateFactory.DelegateCreate(factory.ButtonAnimation_DClick));
        LuaInterface.DelegateTraits<ScrollView.DSetElement>.Init(new DelegateFactory.DelegateCreate(factory.ScrollView_DSetElement));
        LuaInterface.DelegateTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_RectTransform_ReapplyDrivenProperties));
        LuaInterface.DelegateTraits<System.Threading.WaitCallback>.Init(new DelegateFactory.DelegateCreate(factory.System_Threading_WaitCallback));
        LuaInterface.DelegateTraits<System.Predicate<System.Type>>.Init(new DelegateFactory.DelegateCreate(factory.System_Predicate_System_Type));
        LuaInterface.DelegateTraits<System.Action<System.Type>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_System_Type));
        LuaInterface.DelegateTraits<System.Comparison<System.Type>>.Init(new DelegateFactory.DelegateCreate(factory.System_Comparison_System_Type));
        // The three Scene-based UnityAction types each close DelegateTraits differently. Their
        // registrations sit in three separate static classes and cannot replace one another.
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode));
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene));
        LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene));
        LuaInterface.DelegateTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_EventHandler));
        LuaInterface.DelegateTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_ErrorEventHandler));
        LuaInterface.DelegateTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_TimeEventHandler));
        LuaInterface.DelegateTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_Video_VideoPlayer_FrameReadyEventHandler));
        // The Spine and SpawnPool registrations mirror the dict entries at the same 86-line
        // offset.
        LuaInterface.DelegateTraits<Spine.Unity.UpdateBonesDelegate>.Init(new DelegateFactory.DelegateCreate(factory.Spine_Unity_UpdateBonesDelegate));
        LuaInterface.DelegateTraits<Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>.Init(new DelegateFactory.DelegateCreate(factory.Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate));
        LuaInterface.DelegateTraits<Spine.Unity.MeshGeneratorDelegate>.Init(new DelegateFactory.DelegateCreate(factory.Spine_Unity_MeshGeneratorDelegate));
        LuaInterface.DelegateTraits<Spine.Unity.SkeletonRenderer.InstructionDelegate>.Init(new DelegateFactory.DelegateCreate(factory.Spine_Unity_SkeletonRenderer_InstructionDelegate));
        LuaInterface.DelegateTraits<Spine.AnimationState.TrackEntryDelegate>.Init(new DelegateFactory.DelegateCreate(factory.Spine_AnimationState_TrackEntryDelegate));
        LuaInterface.DelegateTraits<Spine.AnimationState.TrackEntryEventDelegate>.Init(new DelegateFactory.DelegateCreate(factory.Spine_AnimationState_TrackEntryEventDelegate));
        LuaInterface.DelegateTraits<PathologicalGames.SpawnPool.InstantiateDelegate>.Init(new DelegateFactory.DelegateCreate(factory.PathologicalGames_SpawnPool_InstantiateDelegate));
        LuaInterface.DelegateTraits<PathologicalGames.SpawnPool.DestroyDelegate>.Init(new DelegateFactory.DelegateCreate(factory.PathologicalGames_SpawnPool_DestroyDelegate));
        // The UniWebView group is registered again, once under each closed DelegateTraits type.
        LuaInterface.DelegateTraits<UniWebView.PageStartedDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UniWebView_PageStartedDelegate));
        LuaInterface.DelegateTraits<UniWebView.PageFinishedDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UniWebView_PageFinishedDelegate));
        LuaInterface.DelegateTraits<UniWebView.PageErrorReceivedDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UniWebView_PageErrorReceivedDelegate));
        LuaInterface.DelegateTraits<UniWebView.MessageReceivedDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UniWebView_MessageReceivedDelegate));
        LuaInterface.DelegateTraits<UniWebView.ShouldCloseDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UniWebView_ShouldCloseDelegate));
        LuaInterface.DelegateTraits<UniWebView.KeyCodeReceivedDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UniWebView_KeyCodeReceivedDelegate));
        LuaInterface.DelegateTraits<UniWebView.OrientationChangedDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UniWebView_OrientationChangedDelegate));
        LuaInterface.DelegateTraits<UniWebView.OnWebContentProcessTerminatedDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UniWebView_OnWebContentProcessTerminatedDelegate));
        LuaInterface.DelegateTraits<System.Action<UniWebViewNativeResultPayload>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_UniWebViewNativeResultPayload));
        // Action<string>, Action<bool> and Action<float> each fill their own
        // DelegateTraits<Action<...>> slot.
        LuaInterface.DelegateTraits<System.Action<string>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_string));
        LuaInterface.DelegateTraits<System.Action<bool>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_bool));
        LuaInterface.DelegateTraits<System.Action<UnityEngine.UI.ListViewItemData>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_UI_ListViewItemData));
        LuaInterface.DelegateTraits<UnityEngine.UI.ListViewBase.OnGetSizeDelegate>.Init(new DelegateFactory.DelegateCreate(factory.UnityEngine_UI_ListViewBase_OnGetSizeDelegate));
        LuaInterface.DelegateTraits<System.Action<UnityEngine.RectTransform>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_UnityEngine_RectTransform));
        LuaInterface.DelegateTraits<System.Action<float>>.Init(new DelegateFactory.DelegateCreate(factory.System_Action_float));
        LuaInterface.DelegateTraits<PathComp.WayPointChangeDel>.Init(new DelegateFactory.DelegateCreate(factory.PathComp_WayPointChangeDel));
        LuaInterface.DelegateTraits<UnityDownloadComp.OnCompeleteEvent>.Init(new DelegateFactory.DelegateCreate(factory.UnityDownloadComp_OnCompeleteEvent));
        // This closes the DelegateTraits pass with the same last type as the dict pass,
        // Version.OnCompleteEvent, so both passes cover the same 86 types.
        LuaInterface.DelegateTraits<Version.OnCompleteEvent>.Init(new DelegateFactory.DelegateCreate(factory.Version_OnCompleteEvent));
        // The third pass gives each TypeTraits<T> a Check_ method wrapped as Func<IntPtr, int,
        // bool>, which takes a native pointer and an integer and returns true or false. The method
        // name is the factory name with Check_ in front, so System_Action becomes
        // Check_System_Action. The Func type does not mention T, so the compiler checks only the
        // method's parameter and return types, not that it was written for T.
        LuaInterface.TypeTraits<System.Action>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction));
        LuaInterface.TypeTraits<System.Predicate<int>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Predicate_int));
        LuaInterface.TypeTraits<System.Action<int>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_int));
        LuaInterface.TypeTraits<System.Comparison<int>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Comparison_int));
        LuaInterface.TypeTraits<System.Func<int, int>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Func_int_int));
        // Check_DG_Tweening_TweenCallback is the check for TweenCallback alone. The System.Action
        // check at the start of this pass is a different method, even though both delegate types
        // have the same shape.
        LuaInterface.TypeTraits<DG.Tweening.TweenCallback>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_TweenCallback));
        // The getter and setter checks are separate methods per type argument, 28 in all for the
        // tween pairs, matching the 28 tween entries in dict.
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<float>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_float));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<float>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_float));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<double>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_double));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<double>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_double));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<int>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_int));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<int>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_int));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<uint>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_uint));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<uint>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_uint));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<long>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_long));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<long>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_long));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<ulong>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_ulong));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<ulong>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_ulong));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<string>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_string));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<string>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_string));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector2));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector2));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector3));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector3));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector4));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector4));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Color));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Color));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_Rect));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_Rect));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset));
        LuaInterface.TypeTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset));
        // Each nested Unity callback type gets the check named after it with its declaring class
        // included, as in Check_UnityEngine_Camera_CameraCallback.
        LuaInterface.TypeTraits<UnityEngine.Camera.CameraCallback>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Camera_CameraCallback));
        LuaInterface.TypeTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Application_AdvertisingIdentifierCallback));
        LuaInterface.TypeTraits<UnityEngine.Application.LowMemoryCallback>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Application_LowMemoryCallback));
        LuaInterface.TypeTraits<UnityEngine.Application.LogCallback>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Application_LogCallback));
        LuaInterface.TypeTraits<System.Func<bool>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Func_bool));
        LuaInterface.TypeTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_AudioClip_PCMReaderCallback));
        LuaInterface.TypeTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_AudioClip_PCMSetPositionCallback));
        LuaInterface.TypeTraits<System.Action<UnityEngine.AsyncOperation>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_UnityEngine_AsyncOperation));
        LuaInterface.TypeTraits<UnityEngine.UI.InputField.OnValidateInput>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_UI_InputField_OnValidateInput));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<int>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_int));
        LuaInterface.TypeTraits<UnityEngine.Canvas.WillRenderCanvases>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Canvas_WillRenderCanvases));
        // The project delegate types are checked by methods named after them in the same way as
        // the library types.
        LuaInterface.TypeTraits<ButtonAnimation.DClick>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_ButtonAnimation_DClick));
        LuaInterface.TypeTraits<ScrollView.DSetElement>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_ScrollView_DSetElement));
        LuaInterface.TypeTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_RectTransform_ReapplyDrivenProperties));
        LuaInterface.TypeTraits<System.Threading.WaitCallback>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Threading_WaitCallback));
        LuaInterface.TypeTraits<System.Predicate<System.Type>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Predicate_System_Type));
        LuaInterface.TypeTraits<System.Action<System.Type>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_System_Type));
        LuaInterface.TypeTraits<System.Comparison<System.Type>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Comparison_System_Type));
        // The Scene-based UnityAction checks keep the full argument list in the method name, so
        // each of the three closed types is tied to its own check.
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene));
        LuaInterface.TypeTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene));
        LuaInterface.TypeTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Video_VideoPlayer_EventHandler));
        LuaInterface.TypeTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Video_VideoPlayer_ErrorEventHandler));
        LuaInterface.TypeTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Video_VideoPlayer_TimeEventHandler));
        LuaInterface.TypeTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler));
        // The Spine, SpawnPool and UniWebView checks follow in the same order as in the two
        // earlier passes.
        LuaInterface.TypeTraits<Spine.Unity.UpdateBonesDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_Spine_Unity_UpdateBonesDelegate));
        LuaInterface.TypeTraits<Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate));
        LuaInterface.TypeTraits<Spine.Unity.MeshGeneratorDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_Spine_Unity_MeshGeneratorDelegate));
        LuaInterface.TypeTraits<Spine.Unity.SkeletonRenderer.InstructionDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_Spine_Unity_SkeletonRenderer_InstructionDelegate));
        LuaInterface.TypeTraits<Spine.AnimationState.TrackEntryDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_Spine_AnimationState_TrackEntryDelegate));
        LuaInterface.TypeTraits<Spine.AnimationState.TrackEntryEventDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_Spine_AnimationState_TrackEntryEventDelegate));
        LuaInterface.TypeTraits<PathologicalGames.SpawnPool.InstantiateDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_PathologicalGames_SpawnPool_InstantiateDelegate));
        LuaInterface.TypeTraits<PathologicalGames.SpawnPool.DestroyDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_PathologicalGames_SpawnPool_DestroyDelegate));
        LuaInterface.TypeTraits<UniWebView.PageStartedDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UniWebView_PageStartedDelegate));
        LuaInterface.TypeTraits<UniWebView.PageFinishedDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UniWebView_PageFinishedDelegate));
        LuaInterface.TypeTraits<UniWebView.PageErrorReceivedDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UniWebView_PageErrorReceivedDelegate));
        LuaInterface.TypeTraits<UniWebView.MessageReceivedDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UniWebView_MessageReceivedDelegate));
        LuaInterface.TypeTraits<UniWebView.ShouldCloseDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UniWebView_ShouldCloseDelegate));
        LuaInterface.TypeTraits<UniWebView.KeyCodeReceivedDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UniWebView_KeyCodeReceivedDelegate));
        LuaInterface.TypeTraits<UniWebView.OrientationChangedDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UniWebView_OrientationChangedDelegate));
        LuaInterface.TypeTraits<UniWebView.OnWebContentProcessTerminatedDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UniWebView_OnWebContentProcessTerminatedDelegate));
        LuaInterface.TypeTraits<System.Action<UniWebViewNativeResultPayload>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_UniWebViewNativeResultPayload));
        // Action<string> and Action<bool> get separate checks. A Func<IntPtr, int, bool> written
        // for one could be passed for the other without a compile error, so only the names keep
        // them paired correctly.
        LuaInterface.TypeTraits<System.Action<string>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_string));
        LuaInterface.TypeTraits<System.Action<bool>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_bool));
        LuaInterface.TypeTraits<System.Action<UnityEngine.UI.ListViewItemData>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_UnityEngine_UI_ListViewItemData));
        LuaInterface.TypeTraits<UnityEngine.UI.ListViewBase.OnGetSizeDelegate>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityEngine_UI_ListViewBase_OnGetSizeDelegate));
        LuaInterface.TypeTraits<System.Action<UnityEngine.RectTransform>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_UnityEngine_RectTransform));
        LuaInterface.TypeTraits<System.Action<float>>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_System_Action_float));
        LuaInterface.TypeTraits<PathComp.WayPointChangeDel>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_PathComp_WayPointChangeDel));
        LuaInterface.TypeTraits<UnityDownloadComp.OnCompeleteEvent>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_UnityDownloadComp_OnCompeleteEvent));
        // The last check completes the pass with the same 86 types as the other passes.
        LuaInterface.TypeTraits<Version.OnCompleteEvent>.Init(new System.Func<System.IntPtr, int, bool>(factory.Check_Version_OnCompleteEvent));
        // The fourth pass sets the static Push member of each StackTraits<T> to a Push_ method.
        // Unlike the first three passes, the delegate type here is Action<IntPtr, T>, so the
        // compiler rejects a Push_ method whose second parameter cannot accept T. Push is set with
        // =, not combined with +=, so it holds the single delegate built on this line.
        LuaInterface.StackTraits<System.Action>.Push = new System.Action<System.IntPtr, System.Action>(factory.Push_System_Action);
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction>.Push = new System.Action<System.IntPtr, UnityEngine.Events.UnityAction>(factory.Push_UnityEngine_Events_UnityAction);
        LuaInterface.StackTraits<System.Predicate<int>>.Push = new System.Action<System.IntPtr, System.Predicate<int>>(factory.Push_System_Predicate_int);
        LuaInterface.StackTraits<System.Action<int>>.Push = new System.Action<System.IntPtr, System.Action<int>>(factory.Push_System_Action_int);
        LuaInterface.StackTraits<System.Comparison<int>>.Push = new System.Action<System.IntPtr, System.Comparison<int>>(factory.Push_System_Comparison_int);
        LuaInterface.StackTraits<System.Func<int, int>>.Push = new System.Action<System.IntPtr, System.Func<int, int>>(factory.Push_System_Func_int_int);
        // Push_DG_Tweening_TweenCallback is wrapped as Action<IntPtr, TweenCallback>. Putting
        // Push_System_Action here instead would not compile, because no conversion exists from
        // TweenCallback to System.Action.
        LuaInterface.StackTraits<DG.Tweening.TweenCallback>.Push = new System.Action<System.IntPtr, DG.Tweening.TweenCallback>(factory.Push_DG_Tweening_TweenCallback);
        // Each tween getter and setter has its own StackTraits closed type, so
        // StackTraits<DOGetter<float>>.Push and StackTraits<DOSetter<float>>.Push are two separate
        // members.
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<float>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<float>>(factory.Push_DG_Tweening_Core_DOGetter_float);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<float>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<float>>(factory.Push_DG_Tweening_Core_DOSetter_float);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<double>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<double>>(factory.Push_DG_Tweening_Core_DOGetter_double);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<double>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<double>>(factory.Push_DG_Tweening_Core_DOSetter_double);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<int>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<int>>(factory.Push_DG_Tweening_Core_DOGetter_int);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<int>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<int>>(factory.Push_DG_Tweening_Core_DOSetter_int);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<uint>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<uint>>(factory.Push_DG_Tweening_Core_DOGetter_uint);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<uint>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<uint>>(factory.Push_DG_Tweening_Core_DOSetter_uint);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<long>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<long>>(factory.Push_DG_Tweening_Core_DOGetter_long);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<long>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<long>>(factory.Push_DG_Tweening_Core_DOSetter_long);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<ulong>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<ulong>>(factory.Push_DG_Tweening_Core_DOGetter_ulong);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<ulong>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<ulong>>(factory.Push_DG_Tweening_Core_DOSetter_ulong);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<string>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<string>>(factory.Push_DG_Tweening_Core_DOGetter_string);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<string>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<string>>(factory.Push_DG_Tweening_Core_DOSetter_string);
        // For Unity type arguments, the Action type spells out the full closed delegate, for
        // example Action<IntPtr, DOGetter<UnityEngine.Vector2>>. That is what lets the compiler
        // tie this Push_ method to T.
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>(factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector2);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>(factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector2);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>(factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector3);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>(factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector3);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>(factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector4);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>(factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector4);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>(factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>(factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<UnityEngine.Color>>(factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Color);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<UnityEngine.Color>>(factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Color);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<UnityEngine.Rect>>(factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_Rect);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<UnityEngine.Rect>>(factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_Rect);
        LuaInterface.StackTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>(factory.Push_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset);
        LuaInterface.StackTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Push = new System.Action<System.IntPtr, DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>(factory.Push_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset);
        // The nested Unity callbacks are pushed through methods that must accept exactly their own
        // delegate type as the second parameter.
        LuaInterface.StackTraits<UnityEngine.Camera.CameraCallback>.Push = new System.Action<System.IntPtr, UnityEngine.Camera.CameraCallback>(factory.Push_UnityEngine_Camera_CameraCallback);
        LuaInterface.StackTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Push = new System.Action<System.IntPtr, UnityEngine.Application.AdvertisingIdentifierCallback>(factory.Push_UnityEngine_Application_AdvertisingIdentifierCallback);
        LuaInterface.StackTraits<UnityEngine.Application.LowMemoryCallback>.Push = new System.Action<System.IntPtr, UnityEngine.Application.LowMemoryCallback>(factory.Push_UnityEngine_Application_LowMemoryCallback);
        LuaInterface.StackTraits<UnityEngine.Application.LogCallback>.Push = new System.Action<System.IntPtr, UnityEngine.Application.LogCallback>(factory.Push_UnityEngine_Application_LogCallback);
        LuaInterface.StackTraits<System.Func<bool>>.Push = new System.Action<System.IntPtr, System.Func<bool>>(factory.Push_System_Func_bool);
        LuaInterface.StackTraits<UnityEngine.AudioClip.PCMReaderCallback>.Push = new System.Action<System.IntPtr, UnityEngine.AudioClip.PCMReaderCallback>(factory.Push_UnityEngine_AudioClip_PCMReaderCallback);
        LuaInterface.StackTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Push = new System.Action<System.IntPtr, UnityEngine.AudioClip.PCMSetPositionCallback>(factory.Push_UnityEngine_AudioClip_PCMSetPositionCallback);
        LuaInterface.StackTraits<System.Action<UnityEngine.AsyncOperation>>.Push = new System.Action<System.IntPtr, System.Action<UnityEngine.AsyncOperation>>(factory.Push_System_Action_UnityEngine_AsyncOperation);
        LuaInterface.StackTraits<UnityEngine.UI.InputField.OnValidateInput>.Push = new System.Action<System.IntPtr, UnityEngine.UI.InputField.OnValidateInput>(factory.Push_UnityEngine_UI_InputField_OnValidateInput);
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<int>>.Push = new System.Action<System.IntPtr, UnityEngine.Events.UnityAction<int>>(factory.Push_UnityEngine_Events_UnityAction_int);
        LuaInterface.StackTraits<UnityEngine.Canvas.WillRenderCanvases>.Push = new System.Action<System.IntPtr, UnityEngine.Canvas.WillRenderCanvases>(factory.Push_UnityEngine_Canvas_WillRenderCanvases);
        // The project delegate types get their push methods here. ButtonAnimation.DClick and
        // ScrollView.DSetElement each close StackTraits separately.
        LuaInterface.StackTraits<ButtonAnimation.DClick>.Push = new System.Action<System.IntPtr, ButtonAnimation.DClick>(factory.Push_ButtonAnimation_DClick);
        LuaInterface.StackTraits<ScrollView.DSetElement>.Push = new System.Action<System.IntPtr, ScrollView.DSetElement>(factory.Push_ScrollView_DSetElement);
        LuaInterface.StackTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Push = new System.Action<System.IntPtr, UnityEngine.RectTransform.ReapplyDrivenProperties>(factory.Push_UnityEngine_RectTransform_ReapplyDrivenProperties);
        LuaInterface.StackTraits<System.Threading.WaitCallback>.Push = new System.Action<System.IntPtr, System.Threading.WaitCallback>(factory.Push_System_Threading_WaitCallback);
        LuaInterface.StackTraits<System.Predicate<System.Type>>.Push = new System.Action<System.IntPtr, System.Predicate<System.Type>>(factory.Push_System_Predicate_System_Type);
        LuaInterface.StackTraits<System.Action<System.Type>>.Push = new System.Action<System.IntPtr, System.Action<System.Type>>(factory.Push_System_Action_System_Type);
        LuaInterface.StackTraits<System.Comparison<System.Type>>.Push = new System.Action<System.IntPtr, System.Comparison<System.Type>>(factory.Push_System_Comparison_System_Type);
        // Each Scene-based UnityAction has its own Push_, and the method names repeat the full
        // type arguments so they can be matched to the generic argument by eye.
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>.Push = new System.Action<System.IntPtr, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>(factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode);
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>>.Push = new System.Action<System.IntPtr, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>>(factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene);
        LuaInterface.StackTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>>.Push = new System.Action<System.IntPtr, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>>(factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene);
        LuaInterface.StackTraits<UnityEngine.Video.VideoPlayer.EventHandler>.Push = new System.Action<System.IntPtr, UnityEngine.Video.VideoPlayer.EventHandler>(factory.Push_UnityEngine_Video_VideoPlayer_EventHandler);
        LuaInterface.StackTraits<UnityEngine.Video.VideoPlayer.ErrorEventHandler>.Push = new System.Action<System.IntPtr, UnityEngine.Video.VideoPlayer.ErrorEventHandler>(factory.Push_UnityEngine_Video_VideoPlayer_ErrorEventHandler);
        LuaInterface.StackTraits<UnityEngine.Video.VideoPlayer.TimeEventHandler>.Push = new System.Action<System.IntPtr, UnityEngine.Video.VideoPlayer.TimeEventHandler>(factory.Push_UnityEngine_Video_VideoPlayer_TimeEventHandler);
        LuaInterface.StackTraits<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>.Push = new System.Action<System.IntPtr, UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>(factory.Push_UnityEngine_Video_VideoPlayer_FrameReadyEventHandler);
        // Because the declared Action type names the exact Spine delegate, a nested
        // SkeletonRenderer delegate cannot be assigned a push method written for a namespace-level
        // Spine delegate.
        LuaInterface.StackTraits<Spine.Unity.UpdateBonesDelegate>.Push = new System.Action<System.IntPtr, Spine.Unity.UpdateBonesDelegate>(factory.Push_Spine_Unity_UpdateBonesDelegate);
        LuaInterface.StackTraits<Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>.Push = new System.Action<System.IntPtr, Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>(factory.Push_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate);
        LuaInterface.StackTraits<Spine.Unity.MeshGeneratorDelegate>.Push = new System.Action<System.IntPtr, Spine.Unity.MeshGeneratorDelegate>(factory.Push_Spine_Unity_MeshGeneratorDelegate);
        LuaInterface.StackTraits<Spine.Unity.SkeletonRenderer.InstructionDelegate>.Push = new System.Action<System.IntPtr, Spine.Unity.SkeletonRenderer.InstructionDelegate>(factory.Push_Spine_Unity_SkeletonRenderer_InstructionDelegate);
        LuaInterface.StackTraits<Spine.AnimationState.TrackEntryDelegate>.Push = new System.Action<System.IntPtr, Spine.AnimationState.TrackEntryDelegate>(factory.Push_Spine_AnimationState_TrackEntryDelegate);
        LuaInterface.StackTraits<Spine.AnimationState.TrackEntryEventDelegate>.Push = new System.Action<System.IntPtr, Spine.AnimationState.TrackEntryEventDelegate>(factory.Push_Spine_AnimationState_TrackEntryEventDelegate);
        LuaInterface.StackTraits<PathologicalGames.SpawnPool.InstantiateDelegate>.Push = new System.Action<System.IntPtr, PathologicalGames.SpawnPool.InstantiateDelegate>(factory.Push_PathologicalGames_SpawnPool_InstantiateDelegate);
        LuaInterface.StackTraits<PathologicalGames.SpawnPool.DestroyDelegate>.Push = new System.Action<System.IntPtr, PathologicalGames.SpawnPool.DestroyDelegate>(factory.Push_PathologicalGames_SpawnPool_DestroyDelegate);
        // The UniWebView push methods are assigned in the same order as in the other passes.
        LuaInterface.StackTraits<UniWebView.PageStartedDelegate>.Push = new System.Action<System.IntPtr, UniWebView.PageStartedDelegate>(factory.Push_UniWebView_PageStartedDelegate);
        LuaInterface.StackTraits<UniWebView.PageFinishedDelegate>.Push = new System.Action<System.IntPtr, UniWebView.PageFinishedDelegate>(factory.Push_UniWebView_PageFinishedDelegate);
        LuaInterface.StackTraits<UniWebView.PageErrorReceivedDelegate>.Push = new System.Action<System.IntPtr, UniWebView.PageErrorReceivedDelegate>(factory.Push_UniWebView_PageErrorReceivedDelegate);
        LuaInterface.StackTraits<UniWebView.MessageReceivedDelegate>.Push = new System.Action<System.IntPtr, UniWebView.MessageReceivedDelegate>(factory.Push_UniWebView_MessageReceivedDelegate);
        LuaInterface.StackTraits<UniWebView.ShouldCloseDelegate>.Push = new System.Action<System.IntPtr, UniWebView.ShouldCloseDelegate>(factory.Push_UniWebView_ShouldCloseDelegate);
        LuaInterface.StackTraits<UniWebView.KeyCodeReceivedDelegate>.Push = new System.Action<System.IntPtr, UniWebView.KeyCodeReceivedDelegate>(factory.Push_UniWebView_KeyCodeReceivedDelegate);
        LuaInterface.StackTraits<UniWebView.OrientationChangedDelegate>.Push = new System.Action<System.IntPtr, UniWebView.OrientationChangedDelegate>(factory.Push_UniWebView_OrientationChangedDelegate);
        LuaInterface.StackTraits<UniWebView.OnWebContentProcessTerminatedDelegate>.Push = new System.Action<System.IntPtr, UniWebView.OnWebContentProcessTerminatedDelegate>(factory.Push_UniWebView_OnWebContentProcessTerminatedDelegate);
        LuaInterface.StackTraits<System.Action<UniWebViewNativeResultPayload>>.Push = new System.Action<System.IntPtr, System.Action<UniWebViewNativeResultPayload>>(factory.Push_System_Action_UniWebViewNativeResultPayload);
        // Action<string>, Action<bool> and the later Action<float> each have their own StackTraits
        // closed type, so these three assignments set three different Push members.
        LuaInterface.StackTraits<System.Action<string>>.Push = new System.Action<System.IntPtr, System.Action<string>>(factory.Push_System_Action_string);
        LuaInterface.StackTraits<System.Action<bool>>.Push = new System.Action<System.IntPtr, System.Action<bool>>(factory.Push_System_Action_bool);
        LuaInterface.StackTraits<System.Action<UnityEngine.UI.ListViewItemData>>.Push = new System.Action<System.IntPtr, System.Action<UnityEngine.UI.ListViewItemData>>(factory.Push_System_Action_UnityEngine_UI_ListViewItemData);
        LuaInterface.StackTraits<UnityEngine.UI.ListViewBase.OnGetSizeDelegate>.Push = new System.Action<System.IntPtr, UnityEngine.UI.ListViewBase.OnGetSizeDelegate>(factory.Push_UnityEngine_UI_ListViewBase_OnGetSizeDelegate);
        LuaInterface.StackTraits<System.Action<UnityEngine.RectTransform>>.Push = new System.Action<System.IntPtr, System.Action<UnityEngine.RectTransform>>(factory.Push_System_Action_UnityEngine_RectTransform);
        LuaInterface.StackTraits<System.Action<float>>.Push = new System.Action<System.IntPtr, System.Action<float>>(factory.Push_System_Action_float);
        // The project callbacks close the list in the same order as in every other pass.
        LuaInterface.StackTraits<PathComp.WayPointChangeDel>.Push = new System.Action<System.IntPtr, PathComp.WayPointChangeDel>(factory.Push_PathComp_WayPointChangeDel);
        LuaInterface.StackTraits<UnityDownloadComp.OnCompeleteEvent>.Push = new System.Action<System.IntPtr, UnityDownloadComp.OnCompeleteEvent>(factory.Push_UnityDownloadComp_OnCompeleteEvent);
        // This assignment completes the fourth pass. Each of the 86 listed types has now been
        // given to all four registrations, with every method read through factory.
        LuaInterface.StackTraits<Version.OnCompleteEvent>.Push = new System.Action<System.IntPtr, Version.OnCompleteEvent>(factory.Push_Version_OnCompleteEvent);
    }
}
