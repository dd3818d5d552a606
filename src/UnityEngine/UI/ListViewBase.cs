/*
 * Holds the geometry and scroll state shared by list views and drives their refresh. Awake fixes
 * the scroll axis from isHorizontal. PreComputeConditions measures the view along that axis
 * whenever the rect or its parent changes. Each LateUpdate turns a dirty view, flagged by a scroll
 * change, a size change or a subclass, into one ViewUpdate call. Row placement relies on
 * m_LeftSide and axisVector2 computed here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    /// <summary>
    /// list的抽象基类
    /// </summary>
    public abstract class ListViewBase : UIBehaviour
    {
        /// <summary>
        /// Smallest scroll change that LateUpdate treats as movement.
        /// </summary>
        protected const float epsilon = 0.001f;
        public delegate Vector2 OnGetSizeDelegate(ListViewItemData data);

        [System.NonSerialized]
        public System.Action<ListViewItemData> onSetupEvent;

        [System.NonSerialized]
        public System.Action<ListViewItemData> onWillRecycleEvent;

        [System.NonSerialized]
        public System.Action<ListViewItemData> onInstantiatedEvent;

        [System.NonSerialized]
        public System.Action<ListViewItemData> onBecameVisibleEvent;

        [System.NonSerialized]
        public System.Action<ListViewItemData> onBecameInvisibleEvent;

        [System.NonSerialized]
        public OnGetSizeDelegate onGetItemSizeEvent;

        [System.NonSerialized]
        public System.Action onStopAutoScroll;

        [System.NonSerialized]
        public System.Action onViewSizeChanged;

        [System.NonSerialized]
        public System.Action onScrolling;

        [System.NonSerialized]
        public System.Action<RectTransform> onItemPlaced;

        [System.NonSerialized]
        public System.Action onReloadDatas;

        [System.NonSerialized]
        public float viewSize; // main axis (x/y) size of view window

        [System.NonSerialized]
        public float contentSize; // main axis (x/y) size of content

        [System.NonSerialized]
        public bool isViewDirty; // whether the view needs ViewUpdate()

        /// <summary>
        /// Vector2.up for vertical lists and Vector2.left for horizontal ones; subtracting it times
        /// an offset moves down or right.
        /// </summary>
        [System.NonSerialized]
        public Vector2 axisVector2;

        [System.NonSerialized]
        public int axis = 1; // 0: x(horizontal), 1: y(vertical)

        /// <summary>
        /// Start edge of the view in local space, half the view size along axisVector2: the top
        /// edge when vertical and the left edge when horizontal.
        /// </summary>
        protected Vector2 m_LeftSide;

        protected RectTransform m_Rect;

        /// <summary>
        /// 0 at the start; ScrollTo keeps it between 0 and -(contentSize - viewSize), though an
        /// elastic drag can pass those bounds.
        /// </summary>
        [System.NonSerialized]
        public float scrollOffset;//position

        public bool isHorizontal;

        public Vector2 padding = Vector2.zero;

        public float itemSpacing;

        protected float lastScrollOffset;

        /// <summary>
        /// Per side, how many out-of-range rows stay parked instead of recycled; zero recycles them
        /// at once.
        /// </summary>
        [Tooltip("缓存区阈值,可额外创建多少个")]
        public int poolThreshold;

        /// <summary>
        /// Anchored position for parked and pooled rows.
        /// </summary>
        protected static Vector2 FAR_POSITION = new Vector2(0, 10000);

        public Vector2 leftSide { get { return m_LeftSide; } }

        public RectTransform rectTransform
        {
            get
            {
                if (m_Rect == null)
                    m_Rect = GetComponent<RectTransform>();
                return m_Rect;
            }
        }

        /// <summary>
        /// view归一化位置
        /// </summary>
        public float normalizedOffset
        {
            get
            {
                // 0 at the start and 1 at the end; content 1000, view 400 and offset -300 give
                // 0.5. The divisor is zero when content and view sizes match.
                return scrollOffset / -(contentSize - viewSize);
            }
        }

        protected abstract void ViewUpdate();

        protected override void Awake()
        {
            base.Awake();
            axisVector2 = isHorizontal ? Vector2.left : Vector2.up;
            axis = isHorizontal ? 0 : 1;
            PreComputeConditions();
        }

        protected override void OnTransformParentChanged()
        {
            base.OnTransformParentChanged();
            PreComputeConditions();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            PreComputeConditions();
        }

        protected virtual void PreComputeConditions()
        {
            float size = rectTransform.rect.size[axis];
            m_LeftSide = axisVector2 * size * 0.5f;
            // Only a real size change marks the view dirty and raises onViewSizeChanged.
            if (Mathf.Abs(size - viewSize) > Mathf.Epsilon)
            {
                viewSize = size;
                isViewDirty = true;
                if (onViewSizeChanged != null) onViewSizeChanged();
            }
        }

        protected virtual void LateUpdate()
        {
            if (Mathf.Abs(scrollOffset - lastScrollOffset) > epsilon)
            {
                lastScrollOffset = scrollOffset;
                isViewDirty = true;
                if (onScrolling != null) onScrolling();
            }
            if (isViewDirty)
            {
                // Cleared before ViewUpdate, so anything ViewUpdate marks dirty is handled on the
                // next frame.
                isViewDirty = false;
                ViewUpdate();
            }
        }
    }
}
