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


public partial class DelegateFactory
{
	/// <summary>
	/// One private static slot per delegate type, so each type has exactly one place to live for
	/// the whole process. Static fields start as null, and each slot stays null until something
	/// assigns it, so code reading a slot must allow for null.
	/// </summary>
	private static System.Action s_Action;
	private static UnityEngine.Events.UnityAction s_UnityAction;
	private static System.Predicate<int> s_PredicateInt;
	private static System.Action<int> s_ActionInt;
	private static System.Comparison<int> s_ComparisonInt;
	private static System.Func<int,int> s_FuncIntInt;




	/// <summary>
	/// The tween getters and setters come in matched DOGetter and DOSetter pairs, one pair per
	/// value type. When adding a tweenable type, add both halves together.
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
	/// <summary>
	/// RectOffset is a class, not a struct like the other tweened types, so this getter and setter
	/// pass a shared reference rather than a copy.
	/// </summary>
	private static DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> s_GetterRectOffset;
	private static DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> s_SetterRectOffset;




	/// <summary>
	/// A delegate holds a reference to its target object, so any instance method stored in one of
	/// these static slots keeps that object reachable until the slot is cleared or overwritten.
	/// </summary>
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
	/// <summary>
	/// WaitCallback belongs to the thread pool, so a delegate stored here can run off the main
	/// thread, where most Unity APIs must not be called.
	/// </summary>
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




	/// <summary>
	/// Spine callbacks, grouped by animation library.
	/// </summary>
	private static Spine.Unity.UpdateBonesDelegate s_UpdateBones;
	private static Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate s_SkeletonRendererDelegate;
	private static Spine.Unity.MeshGeneratorDelegate s_MeshGeneratorDelegate;
	private static Spine.Unity.SkeletonRenderer.InstructionDelegate s_InstructionDelegate;
	private static Spine.AnimationState.TrackEntryDelegate s_TrackEntryDelegate;
	private static Spine.AnimationState.TrackEntryEventDelegate s_TrackEntryEventDelegate;




	/// <summary>
	/// Slots for the PathologicalGames spawn pool's instantiate and destroy hooks.
	/// </summary>
	private static PathologicalGames.SpawnPool.InstantiateDelegate s_InstantiateDelegate;
	private static PathologicalGames.SpawnPool.DestroyDelegate s_DestroyDelegate;




	/// <summary>
	/// UniWebView callbacks plus the plain Action and Func shapes used by the web-view, list, path
	/// and download code below.
	/// </summary>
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
	/// <summary>
	/// These three delegate types are nested in game-side classes, so renaming PathComp,
	/// UnityDownloadComp or Version breaks these declarations.
	/// </summary>
	private static PathComp.WayPointChangeDel s_WayPointChange;
	private static UnityDownloadComp.OnCompeleteEvent s_DownloadComplete;
	private static Version.OnCompleteEvent s_VersionComplete;


	/// <summary>
	/// Init only forwards to Register, so whatever must happen at start-up goes there; calling Init
	/// twice runs Register twice.
	/// </summary>
	public static void Init()
	{
		Register();
	}



}
