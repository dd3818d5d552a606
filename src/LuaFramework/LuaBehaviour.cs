/*
 * Connects a Unity object to a script named by luaScriptName. It passes the Awake, Start, click,
 * tween and OnDestroy events through Util.CallMethod, and it binds LuaFunction callbacks to UI
 * controls, pointer down and up, drag and drop. Callbacks are kept in the pointerDowns and
 * pointerUps dictionaries, the name-keyed buttons dictionary and the scrollrects list, so that
 * OnDestroy can dispose them after the script's own OnDestroy runs. Drag callbacks go to one
 * nested DragBehaviour per target object, which all AddDrag, AddBeginDrag and AddEndDrag overloads
 * reuse. EventTriggerListener turns EventTrigger pointer events into plain C# delegates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LuaInterface;

namespace LuaFramework {
    public class LuaBehaviour : View {
        /// <summary>
        /// Every Util.CallMethod call in this class passes luaScriptName as its first argument, so
        /// this serialized value selects which script's functions are called.
        /// </summary>
        [SerializeField]
        protected string luaScriptName;
        private string data;

        /// <summary>
        /// The script's Awake function receives this component's gameObject as its argument.
        /// </summary>
        protected void Awake() {
            Util.CallMethod<GameObject>(luaScriptName, "Awake", gameObject);
        }
        protected void Start() {
            Util.CallMethod(luaScriptName, "Start");
        }
        protected void OnClick() {
            Util.CallMethod(luaScriptName, "OnClick");
        }
        /// <summary>
        /// Calls the same "OnClick" function name as OnClick, but also passes the object that was
        /// clicked.
        /// </summary>
        protected void OnClickEvent(GameObject go) {
            Util.CallMethod<GameObject>(luaScriptName, "OnClick", go);
        }
        //拖拽
        private class DropBehaviour : MonoBehaviour, IDropHandler {
            private LuaFunction dropFunc;
            private GameObject obj;

            /// <summary>
            /// A null argument is ignored, so any object set earlier stays in place.
            /// </summary>
            public void SetGO(GameObject go) {
                if(null == go) {
                    return;
                }
                obj = go;
            }

            /// <summary>
            /// Calls OnDestroy first so that the previously stored function is disposed before the
            /// new one is kept.
            /// </summary>
            public void SetDrop(LuaFunction func) {
                OnDestroy();
                dropFunc = func;
            }
            public void OnDrop(PointerEventData data) {
                if(null == dropFunc) return;
                dropFunc.Call(obj, data);
            }

            void OnDestroy() {
                if (dropFunc != null) {
                    dropFunc.Dispose();
                }
                dropFunc = null;
            }
        }

        //拖拽
        private class DragBehaviour : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
            //拖动中回调
            private LuaFunction dragFunc;
            //开始拖动回调
            private LuaFunction beginDragFunc;
            //拖动结束回调
            private LuaFunction endDragFunc;
            //拖拽对象
            private GameObject obj;
            //父级的canvas
            private Canvas canvas;

            //判断左右翻页还是上下滑动 true是需要判断 false是不需要判断
            private bool needPanDing;
            //判断左右翻页还是上下滑动 true左右翻页 false上下滑动
            private bool mask;
            //判断左右翻页还是上下滑动 0无判断 1左右翻页 2上下滑动
            private int checkMask = 0;

            /// <summary>
            /// When pan detection is active, this ScrollRect receives the forwarded begin, drag and
            /// end events. OnBeginDrag uses it without a null check, so it must be set whenever
            /// SetMask enables detection.
            /// </summary>
            private ScrollRect scroll;
            public void SetGO(GameObject go) {
                if(null == go) {
                    return;
                }
                obj = go;
            }

            /// <summary>
            /// Only stores the settings. The actual direction check is armed in each OnBeginDrag.
            /// </summary>
            public void SetMask(bool _mask,ScrollRect _scroll) {
                needPanDing = _mask;
                scroll = _scroll;
               
            }

            public void SetDrag(LuaFunction func) {
                // The old function is disposed only if it is a different instance. Registering the
                // same LuaFunction again therefore keeps it alive, while a new one replaces and
                // frees the old.
                if (dragFunc != null && dragFunc != func) dragFunc.Dispose();
                dragFunc = func;
            }

            public void SetBeginDrag(LuaFunction func) {
                if (beginDragFunc != null && beginDragFunc != func) beginDragFunc.Dispose();
                beginDragFunc = func;
            }

            public void SetEndDrag(LuaFunction func) {
                if (endDragFunc != null && endDragFunc != func) endDragFunc.Dispose();
                endDragFunc = func;
            }

            public void SetCanvas(string panel) {
                // GameObject.Find looks the object up by name. The panel must name an active
                // object that has a Canvas, or the GetComponent call throws.
                canvas = GameObject.Find(panel).GetComponent<Canvas>();
            }


            /// <summary>
            /// 开始拖动回调
            /// </summary>
            /// <param name="data"></param>
            public void OnBeginDrag(PointerEventData data) {
                // With no begin callback, the whole method is skipped, including raycast changes
                // and arming direction detection. mask and checkMask then keep the values from the
                // previous drag.
                if(null == beginDragFunc) return;
                //开始拖拽的时候设置canvas不阻挡射线
                if (this.GetComponent<CanvasGroup>())
                {
                    // With raycasts passing through the dragged object, drop targets underneath it
                    // can receive OnDrop while it follows the pointer.
                    this.GetComponent<CanvasGroup>().blocksRaycasts = false;
                }
                beginDragFunc.Call(obj, data);

                // Detection only applies when the dragged object's grandparent is named "Grid".
                // checkMask is reset to 0 so the first OnDrag chooses the direction. The
                // ScrollRect also gets the begin event so it can take over if the gesture turns
                // out horizontal.
                if (needPanDing&& transform.parent.parent.name=="Grid")
                {
                    mask = true;
                    checkMask = 0;
                    scroll.OnBeginDrag(data);
                }
                else
                {
                    mask = false;
                }
            }



            /// <summary>
            /// 拖动中回调
            /// </summary>
            /// <param name="data"></param>
            public void OnDrag(PointerEventData data) {
                // The first drag event after an armed begin decides the direction from its delta.
                // For example, a delta of (12, 3) gives 12 > 3, so checkMask becomes 1 and every
                // later event scrolls the ScrollRect. A delta of (2, 9), or equal magnitudes,
                // gives checkMask 2, which drags the item itself.
                if (mask)
                {

                    if (checkMask == 0)
                    {
                        //如果x的绝对值>y的绝对值 走左右翻页
                        if (Mathf.Abs(data.delta.x) > Mathf.Abs(data.delta.y))
                        {
                           
                            checkMask = 1;
                        }
                        else
                        {
                            //执行滑动
                            checkMask = 2;
                            // Runs once, at the moment the vertical choice is made, not on every
                            // drag event.
                            Util.CallMethod("TeamPanel", "ScrollDragCall");
                        }
                    }

                    if (checkMask == 1)
                    {
                        scroll.OnDrag(data);
                    }
                    else
                    {
                        if (null == dragFunc) return;
                        // Converts the screen pointer to a world point on the canvas plane, using
                        // the canvas's worldCamera, and moves obj there so it follows the pointer.
                        // This is skipped when SetCanvas was never called.
                        if (canvas != null) {
                            Vector3 globalMousePos;
                            RectTransformUtility.ScreenPointToWorldPointInRectangle(canvas.transform as RectTransform, data.position, canvas.worldCamera, out globalMousePos);
                            (obj.transform as RectTransform).position = globalMousePos;
                        }
                        dragFunc.Call(obj, data);
                    }

                }
                else
                {
                    // The path without detection: the item always follows the pointer and the drag
                    // callback runs on every event.
                    if(null == dragFunc) return;
                    if(canvas != null) {
                        Vector3 globalMousePos;
                        RectTransformUtility.ScreenPointToWorldPointInRectangle(canvas.transform as RectTransform, data.position, canvas.worldCamera, out globalMousePos);
                        (obj.transform as RectTransform).position = globalMousePos;
                    }
                    dragFunc.Call(obj, data);
                }
            }
            /// <summary>
            /// 拖动结束回调
            /// </summary>
            /// <param name="data"></param>
            public void OnEndDrag(PointerEventData data) {

                // Only a drag that was judged horizontal ends the ScrollRect's drag. Other drags
                // leave the ScrollRect alone.
                if (checkMask==1)
                {
                    scroll.OnEndDrag(data);
                }
                // The end callback runs before raycast blocking is restored.
                if(null != endDragFunc) endDragFunc.Call(obj, data);
                //拖拽结束的时候设置canvas阻挡射线
                if (this.GetComponent<CanvasGroup>())
                {
                    this.GetComponent<CanvasGroup>().blocksRaycasts = true;
                }
            }

            /// <summary>
            /// Disposes all three drag callbacks, so registrations made through the Add methods are
            /// freed together with the target object.
            /// </summary>
            void OnDestroy() {
                if (endDragFunc != null) {
                    endDragFunc.Dispose();
                }
                endDragFunc = null;

                if (beginDragFunc != null) {
                    beginDragFunc.Dispose();
                }
                beginDragFunc = null;

                if (dragFunc != null) {
                    dragFunc.Dispose();
                }
                dragFunc = null;
            }
        }

        /// <summary>
        /// 添加拖拽
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="luafunc"></param>
        public void AddDrop(GameObject obj, LuaFunction luafunc) {
            // Adds a new DropBehaviour on every call rather than reusing one. Repeated calls on
            // the same object therefore leave several components, and each of them handles the
            // drop.
            if(null == obj) return;
            DropBehaviour drop = obj.AddComponent<DropBehaviour>();
            drop.SetGO(obj);
            drop.SetDrop(luafunc);
        }

        public void AddDrag(GameObject obj, LuaFunction luafunc) {
            if(null == obj) return;

            // Reuses an existing DragBehaviour, so begin, drag and end callbacks registered
            // through separate calls all end up on one component.
            DragBehaviour drag = obj.transform.GetComponent<DragBehaviour>();
            if (drag == null)
            {
                drag = obj.AddComponent<DragBehaviour>();

            }
            drag.SetGO(obj);
            drag.SetDrag(luafunc);
        }

        /// <summary>
        /// Same as AddDrag, but it also sets the canvas by name so the object follows the pointer
        /// while dragged.
        /// </summary>
        public void AddDrag(GameObject obj, LuaFunction luafunc,string panel) {
            if(null == obj) return;
            DragBehaviour drag = obj.transform.GetComponent<DragBehaviour>();
            if (drag == null)
            {
                drag = obj.AddComponent<DragBehaviour>();

            }
            drag.SetGO(obj);
            drag.SetDrag(luafunc);
            drag.SetCanvas(panel);
        }

        /// <summary>
        /// 添加拖拽开始
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="luafunc"></param>
        public void AddBeginDrag(GameObject obj, LuaFunction luafunc) {
            if(null == obj) return;

            DragBehaviour drag = obj.transform.GetComponent<DragBehaviour>();
            if (drag == null)
            {
                drag = obj.AddComponent<DragBehaviour>();

            }
            drag.SetGO(obj);
            drag.SetBeginDrag(luafunc);
        }

        /// <summary>
        /// isTrue switches the pan detection on or off.
        /// </summary>
        public void AddBeginDrag(GameObject obj, LuaFunction luafunc,bool isTrue,ScrollRect scroll)
        {
            if (null == obj) return;

            DragBehaviour drag = obj.transform.GetComponent<DragBehaviour>();
            if (drag == null)
            {
                drag = obj.AddComponent<DragBehaviour>();

            }
            drag.SetGO(obj);
            drag.SetBeginDrag(luafunc);
            // SetMask comes after the begin callback is stored. When isTrue is set, scroll must be
            // non-null, because OnBeginDrag and OnDrag call it directly.
            drag.SetMask(isTrue,scroll);
        }


        /// <summary>
        /// 添加拖拽结束
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="luafunc"></param>
        public void AddEndDrag(GameObject obj, LuaFunction luafunc) {
            if(null == obj) return;
            DragBehaviour drag = obj.transform.GetComponent<DragBehaviour>();
            if (drag == null)
            {
                drag = obj.AddComponent<DragBehaviour>();

            }
            drag.SetGO(obj);
            drag.SetEndDrag(luafunc);
        }

        /// <summary>
        /// Returns the EventTriggerListener already on the object, or adds one. It behaves the same
        /// as EventTriggerListener.Get.
        /// </summary>
        static public EventTriggerListener Get(GameObject go) {
            EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
            if(listener == null) {
                listener = go.AddComponent<EventTriggerListener>();
            }
            return listener;
        }

        static public EventTriggerListener Get(Transform transform) {
            EventTriggerListener listener = transform.GetComponent<EventTriggerListener>();
            if(listener == null) {
                listener = transform.gameObject.AddComponent<EventTriggerListener>();
            }
            return listener;
        }

        #region listener
        /// <summary>
        /// Overrides EventTrigger handlers to call one delegate per event with this component's
        /// gameObject. The event data itself is not passed on.
        /// </summary>
        public class EventTriggerListener : EventTrigger {
            public delegate void VoidDelegate(GameObject go);
            public delegate void FloatDelegate(GameObject go, float delta);
            public delegate void VectorDelegate(GameObject go, Vector2 delta);
            public delegate void ObjectDelegate(GameObject go, GameObject obj);
            public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
            public delegate void BoolDelegate(GameObject go, bool state);

            /// <summary>
            /// Public delegate fields: assigning one with = replaces the earlier handler for that
            /// event.
            /// </summary>
            public VoidDelegate onClick;
            public VoidDelegate onDown;
            public VoidDelegate onEnter;
            public VoidDelegate onExit;
            public VoidDelegate onUp;
            public VoidDelegate onSelect;
            public VoidDelegate onUpdateSelect;

            static public EventTriggerListener Get(GameObject go) {
                EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
                if(listener == null) {
                    listener = go.AddComponent<EventTriggerListener>();
                }
                return listener;
            }

            static public EventTriggerListener Get(Transform transform) {
                EventTriggerListener listener = transform.GetComponent<EventTriggerListener>();
                if(listener == null) {
                    listener = transform.gameObject.AddComponent<EventTriggerListener>();
                }
                return listener;
            }

            public override void OnPointerClick(PointerEventData eventData) {
                if(onClick != null) {
                    onClick(gameObject);
                }
            }
            public override void OnPointerDown(PointerEventData eventData) {
                if(onDown != null) {
                    onDown(gameObject);
                }
            }
            public override void OnPointerEnter(PointerEventData eventData) {
                if(onEnter != null) {
                    onEnter(gameObject);
                }
            }
            public override void OnPointerExit(PointerEventData eventData) {
                if(onExit != null) {
                    onExit(gameObject);
                }
            }
            public override void OnPointerUp(PointerEventData eventData) {
                if(onUp != null) {
                    onUp(gameObject);
                }
            }
            public override void OnSelect(BaseEventData eventData) {
                if(onSelect != null) {
                    onSelect(gameObject);
                }
            }
            public override void OnUpdateSelected(BaseEventData eventData) {
                if(onUpdateSelect != null) {
                    onUpdateSelect(gameObject);
                }
            }
        }
        #endregion

        /// <summary>
        /// Keyed by object, so each object has at most one pointer-down and one pointer-up
        /// callback. OnDestroy disposes the stored functions.
        /// </summary>
        private Dictionary<GameObject, LuaFunction> pointerDowns = new Dictionary<GameObject, LuaFunction>();
        private Dictionary<GameObject, LuaFunction> pointerUps = new Dictionary<GameObject, LuaFunction>();

        public void AddPointerDown(GameObject go, LuaFunction luafunc) {
            if(go == null || luafunc == null) return;
            // Only the first registration for an object is used. Later calls with the same object
            // are ignored.
            if(!pointerDowns.ContainsKey(go)) {
                pointerDowns.Add(go, luafunc);
                // Assigning onDown replaces any handler already on that listener. The anonymous
                // delegate keeps its own reference to luafunc.
                EventTriggerListener.Get(go).onDown = delegate (GameObject obj) {
                    luafunc.Call(obj);
                };
            }
        }
        public void AddPointerUp(GameObject go, LuaFunction luafunc) {
            if(go == null || luafunc == null) return;
            if(!pointerUps.ContainsKey(go)) {
                pointerUps.Add(go, luafunc);
                EventTriggerListener.Get(go).onUp = delegate (GameObject obj) {
                    luafunc.Call(obj);
                };
            }
        }

        /// <summary>
        /// Keyed by object name rather than by object. It is shared by sliders, toggles, input
        /// fields and clicks, so a later registration under the same name replaces the stored
        /// entry.
        /// </summary>
        private Dictionary<string, LuaFunction> buttons = new Dictionary<string, LuaFunction>();

        /// <summary>
        /// Slider滑动回调
        /// </summary>
        /// <param name="go"></param>
        /// <param name="luafunc"></param>
        public void AddSliderListener(Slider go, LuaFunction luafunc)
        {
            if (go == null || luafunc == null) return;
            // The callback receives the Slider itself, not the new value.
            buttons[go.name] = luafunc; //添加到缓存字典
            //滑动
            go.onValueChanged.AddListener(delegate(float a)
            {
                luafunc.Call(go);
            });
        }

        /// <summary>
        /// 添加点击事件
        /// </summary>
        /// <param name="go"></param>
        /// <param name="luafunc"></param>
        public void AddToggleListener(Toggle go, LuaFunction luafunc)
        {
            if (go == null || luafunc == null) return;
            buttons[go.name] = luafunc; //添加到缓存字典
            // The toggle's new state is passed along with the toggle.
            go.onValueChanged.AddListener(delegate(bool on)
            {
                luafunc.Call(go, on);
            });
        }

        public void AddInputFieldEndEditorListener(GameObject go, LuaFunction luafunc)
        {
            if (go == null || luafunc == null) return;
            InputField inputField = go.GetComponent<InputField>();
            if (inputField == null) return;
            buttons[go.name] = luafunc; //添加到缓存字典

            // Ignores the string argument and reads inputField.text at the moment editing ends.
            inputField.onEndEdit.AddListener(delegate(string a)
            {
                luafunc.Call(go,inputField.text);
            });
        }
        /// <summary>
        /// 添加点击事件
        /// </summary>
        /// <param name="go"></param>
        /// <param name="luafunc"></param>
        public void AddClick(GameObject go, LuaFunction luafunc) {
            if(go == null || luafunc == null) return;
            buttons[go.name] = luafunc; //添加到缓存字典
            // Adds a Button if the object has none, so any object can take a click callback.
            Button button = go.GetComponent<Button>();
            if (button == null)
            {
                button = go.AddComponent<Button>();
            }
            // AddListener appends, so calling AddClick twice on one object makes both callbacks
            // fire on each click.
            button.onClick.AddListener(delegate() {
                luafunc.Call(go); 
            });
        }

        /// <summary>
        /// 移除单个点击事件
        /// </summary>
        /// <param name="go"></param>
        public void RemoveClick(GameObject go) {
            if(go == null) return;
            Button button = go.GetComponent<Button>();
            if(button == null) return;
            // Removes every runtime listener on the button. If the object has no Button, the
            // method returns before the stored function is looked up.
            button.onClick.RemoveAllListeners();

            LuaFunction func = null;
            // The lookup uses go.name, the same key that AddClick and the other listener methods
            // use.
            if (buttons.TryGetValue(go.name, out func)) {
                func.Dispose();
                buttons.Remove(go.name);
            }
        }

        /// <summary>
        /// 清除所有点击事件
        /// </summary>
        public void ClearClick() {
            foreach(var de in buttons) {
                if(de.Value != null) {
                    de.Value.Dispose();
                }
            }
            buttons.Clear();
        }

        /// <summary>
        /// 当前行为销毁时
        /// </summary>
        protected void OnDestroy() {
            // The script's OnDestroy runs first, while its registered functions are still alive,
            // and only then are they disposed.
            Util.CallMethod(luaScriptName, "OnDestroy");//调用被管理脚本中的OnDestroy方法.
            ClearClick();
            ClearValueChange();
            foreach(var de in pointerDowns) de.Value.Dispose();
            foreach(var de in pointerUps) de.Value.Dispose();
            Debug.Log("~" + name + " was destroy!");
        }
        /// <summary>
        /// Holds the functions added by AddSliderChange and AddValueChange so that ClearValueChange
        /// can dispose them.
        /// </summary>
        private List<LuaFunction> scrollrects = new List<LuaFunction>();
        public void AddSliderChange(GameObject go, LuaFunction luafunc)
        {
            if (go == null) return;
            scrollrects.Add(luafunc);

            // go must have a Slider. Unlike AddSliderListener, this passes the new value along
            // with the object.
            go.GetComponent<Slider>().onValueChanged.AddListener(delegate(float arg)
            {
                luafunc.Call(go, arg);
            });
        }
        public void AddValueChange(GameObject go, LuaFunction luafunc) {
            if(go == null) return;
            scrollrects.Add(luafunc);

            // go must have a ScrollRect. Its onValueChanged passes the normalized scroll position
            // as a Vector2.
            go.GetComponent<ScrollRect>().onValueChanged.AddListener(delegate(Vector2 arg) {
                luafunc.Call(go, arg);
            });
        }
        

        public void ClearValueChange() {
            // Entries are set to null rather than removed, so a second call skips the functions it
            // has already disposed.
            for(int i = 0; i < scrollrects.Count; i++) {
                if(scrollrects[i] != null) {
                    scrollrects[i].Dispose();
                    scrollrects[i] = null;
                }
            }
        }

        /// <summary>
        /// Forwards a tween's message string to the script's OnTweenAnimCall function.
        /// </summary>
        public void OnTweenAnimCall(string msg)
        {
            Util.CallMethod(luaScriptName, "OnTweenAnimCall", msg);
        }
}
}
