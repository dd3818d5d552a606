/*
 * Virtualizes a scrolling list whose entries share the template's size along the scroll axis. Only
 * entries in view hold a row object, and rows leaving the view are parked in a small cache or
 * returned to a pool. When the view is dirty, ViewUpdate maps the scroll offset to a range of
 * indices and UpdateDataRange reconciles usedItems with it. Missing indices are bound through
 * GetItem, which reuses a pooled row or instantiates the template. usedItems, usedDatas and the
 * pool must stay in step: RecycleItem unbinds a row and drops its usedDatas entry, and its callers
 * remove it from usedItems.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// 1,固定高度
    /// 2,固定间隔
    /// 3,启动时需要指定内容大小
    /// 4.每个栏目大小必须相同
    /// </summary>
    public class ListView : ListViewBase
    {
        [Tooltip("Item template prefab")]
        public GameObject template;
        /// <summary>
        /// Read from the template rect in Awake and zero until then, which is why a content size
        /// computed earlier is redone in Start.
        /// </summary>
        protected float fixedItemSize; // fixed primary axis size of current item
        public List<ListViewItemData> datas = new List<ListViewItemData>();
        /// <summary>
        /// Rows currently bound to data, whether shown or parked; with poolThreshold above zero
        /// they are sorted by dataIndex at the end of each UpdateDataRange.
        /// </summary>
        [System.NonSerialized]
        public List<ListViewItem> usedItems = new List<ListViewItem>(10);
        /// <summary>
        /// Unbound rows, reused before any new template instance is made.
        /// </summary>
        protected Queue<ListViewItem> pool = new Queue<ListViewItem>(10);
        /// <summary>
        /// Indices that have a bound row; only the keys are read.
        /// </summary>
        protected Dictionary<int, bool> usedDatas = new Dictionary<int, bool>();
        /// <summary>
        /// Indices waiting for a row because the pool was empty; LateUpdate binds one per frame and
        /// each UpdateDataRange starts the queue afresh.
        /// </summary>
        protected Queue<int> delayItemCreateQueue = new Queue<int>(10);
        /// <summary>
        /// How many out-of-range rows are parked off screen on each side instead of recycled,
        /// capped at poolThreshold.
        /// </summary>
        protected int cacheItemsLeft;
        protected int cacheItemsRight;
        protected bool isAwaken;
        /// <summary>
        /// Set when data arrives before Awake, so Start recomputes the content size with the real
        /// template size.
        /// </summary>
        protected bool shouldUpdateContentSize;

        protected override void Awake()
        {
            // Without a template, base Awake is skipped and neither isAwaken nor fixedItemSize is
            // set.
            if (null == template)
            {
                Debug.LogError("Setup failed: Template cannot be null!");
                return;
            }
            base.Awake();
            fixedItemSize = (template.transform as RectTransform).rect.size[axis];
            isAwaken = true;

        }

        protected override void Start()
        {
            base.Start();
            if (shouldUpdateContentSize)
            {
                if (datas != null && datas.Count > 0)
                {
                    UpdateContentSize();
                    isViewDirty = true;
                }
                shouldUpdateContentSize = false;
            }
        }

        protected override void LateUpdate()
        {
            if (datas == null || datas.Count == 0) return;
            base.LateUpdate();
            // Binds at most one queued index per frame, spreading template instantiation over
            // frames.
            if (delayItemCreateQueue.Count > 0)
            {
                UpdateData(delayItemCreateQueue.Dequeue());
            }
        }

        protected override void OnDestroy()
        {
            ClearDatas();
        }

        /// <summary>
        /// Compute full list size: contentSize
        /// </summary>
        protected virtual void UpdateContentSize()
        {
            // n entries take n sizes, n - 1 spacings and both paddings; size 100, spacing 10,
            // padding 5 and 5 and three entries give 110 * 3 - 10 + 10 = 330.
            contentSize = (fixedItemSize + itemSpacing) * datas.Count - itemSpacing;
            if (datas.Count > 0) contentSize += padding.x + padding.y;
        }

        public virtual void ReloadDatas(bool resetScrollOffset = true)
        {
            // m_Rect is filled the first time the rectTransform property is read, which
            // ListViewBase.Awake does.
            if (null == m_Rect)
            {
                Debug.LogError("ReloadDatas is called before Awake!");
                return;
            }
            if (!isAwaken) shouldUpdateContentSize = true;
            // All rows go back to the pool; the visible range is bound again from scratch on the
            // next ViewUpdate.
            RecycleAllItems();
            if (resetScrollOffset) scrollOffset = 0f;
            if (datas != null && datas.Count > 0)
            {
                UpdateContentSize();
                isViewDirty = true;
            }
            else contentSize = 0f;
            if (onReloadDatas != null) onReloadDatas();
        }

        public virtual void AddData(ListViewItemData data)
        {
            if (datas == null) return;
            if (!isAwaken) shouldUpdateContentSize = true;
            data.dataIndex = datas.Count;
            datas.Add(data);
            UpdateContentSize();
        }

        /// <summary>
        /// 自动添加一个
        /// </summary>
        public virtual void AddLuaData()
        {
            // Appends an empty entry through AddData.
            ListViewItemData listViewItemData = new ListViewItemData();
            AddData(listViewItemData);
        }

        public virtual void RemoveData(int index)
        {
            if (datas == null) return;
            if (index < 0 || index >= datas.Count) return;
            for (int i = usedItems.Count - 1; i >= 0; i--)
            {
                if (usedItems[i].data.dataIndex == index)
                {
                    usedItems.RemoveAt(i);
                    break;
                }
            }
            RecycleItem(datas[index].item as ListViewItem);
            // Later entries move up one index, and a shown row keeps its usedDatas entry under the
            // new index; the rows are placed again on the next update.
            for (int i = index + 1, len = datas.Count; i < len; i++)
            {
                datas[i].dataIndex = i - 1;
                if (usedDatas.Remove(i)) usedDatas[i - 1] = true;
            }
            datas.RemoveAt(index);
            // Every entry has the same size, so removal shrinks contentSize by one size plus
            // spacing.
            contentSize -= fixedItemSize + itemSpacing;
            isViewDirty = true;
        }

        public void ClearDatas()
        {
            if (datas != null) datas.Clear();
            RecycleAllItems();
            contentSize = 0f;
            scrollOffset = 0f;
        }

        /// <summary>
        /// Ask the initial scroll offset and item size based on dataIndex
        /// </summary>
        /// <param name="dataIndex"></param>
        /// <param name="initialOffset"></param>
        /// <param name="itemSize"></param>
        public virtual void GetDataScrollOffset(int dataIndex, ref float initialOffset, ref float itemSize)
        {
            if (isHorizontal)
            {
                initialOffset = dataIndex * (fixedItemSize + itemSpacing) + padding.x;
            }
            else
            {
                initialOffset = dataIndex * (fixedItemSize + itemSpacing) + padding.y;
            }
            itemSize = fixedItemSize;
        }

        public virtual void GetVisibleDataRange(out int dataStart, out int dataEnd)
        {
            // scrollOffset is zero or negative once scrolled, so its negation is the distance into
            // the content, and the view's far edge lies viewSize beyond it.
            dataStart = GetDataIndexFromOffset(-scrollOffset);
            dataEnd = GetDataIndexFromOffset(-scrollOffset + viewSize);
        }

        public virtual void ScrollTo(int index)
        {
            index = Mathf.Clamp(index, 0, datas.Count - 1);

            if (contentSize > viewSize)
            {
                // Entry index starts at index times the stride; size 100, spacing 10 and index 5
                // give -550 before clamping to between 0 and -(contentSize - viewSize).
                var offset = -index * (fixedItemSize + itemSpacing);
                scrollOffset = Mathf.Clamp(offset, -(contentSize - viewSize), 0);
            }
            // Lets a subscribed input handler zero its scroll speed after the jump.
            if (onStopAutoScroll != null) onStopAutoScroll();
        }

        protected override void ViewUpdate()
        {
            int i, j;
            GetVisibleDataRange(out i, out j);
            UpdateDataRange(i, j);
        }

        protected void UpdateDataRange(int idStart, int idEnd)
        {
            // Queued indices from the last pass are dropped; any still missing in range are queued
            // again below.
            delayItemCreateQueue.Clear();
            // Cache counts restart each pass and are rebuilt as out-of-range rows are met.
            if (poolThreshold > 0)
            {
                cacheItemsLeft = 0;
                cacheItemsRight = 0;
            }
            int farthestLeftIndex = 0;
            for (int i = 0, len = usedItems.Count; i < len; i++)
            {
                ListViewItem item = usedItems[i];
                // Rows recycled earlier in this loop have no data and are removed after the loop.
                if (item.data == null) continue;
                int index = item.data.dataIndex;
                if (index < idStart)
                {
                    if (item.visible)
                    {
                        item.visible = false;
                        if (onBecameInvisibleEvent != null)
                        {
                            onBecameInvisibleEvent(item.data);
                        }
                    }
                    if (poolThreshold > 0)
                    {
                        // With the left cache full, the row at farthestLeftIndex (the lowest
                        // index, given the sort at the end of the last pass) is recycled, and this
                        // row takes its slot.
                        if (cacheItemsLeft >= poolThreshold)
                        {
                            RecycleItem(usedItems[farthestLeftIndex]);
                            farthestLeftIndex++;
                            cacheItemsLeft--;
                            item.rectTransform.anchoredPosition = FAR_POSITION;
                        }
                        else
                        {
                            item.rectTransform.anchoredPosition = FAR_POSITION;
                        }
                        cacheItemsLeft++;
                    }
                    else RecycleItem(item);
                }
                else if (index > idEnd)
                {
                    if (item.visible)
                    {
                        item.visible = false;
                        if (onBecameInvisibleEvent != null)
                        {
                            onBecameInvisibleEvent(item.data);
                        }
                    }
                    if (poolThreshold > 0)
                    {
                        // The right cache keeps the first rows met past the range and recycles the
                        // rest.
                        if (cacheItemsRight >= poolThreshold)
                        {
                            RecycleItem(item);
                        }
                        else
                        {
                            item.rectTransform.anchoredPosition = FAR_POSITION;
                            cacheItemsRight++;
                        }
                    }
                    else RecycleItem(item);
                }
                else
                {
                    ItemBecameVisible(item);
                }
            }
            // Recycled rows have null data; dropping them keeps usedItems to bound rows only.
            for (int i = usedItems.Count - 1; i >= 0; i--)
            {
                if (usedItems[i].data == null) usedItems.RemoveAt(i);
            }
            // Indices in range with no row get one now if the pool has one, otherwise through the
            // delayed queue.
            for (int i = idStart; i <= idEnd; i++)
            {
                if (!usedDatas.ContainsKey(i))
                {
                    UpdateDataDelayed(i);
                }
            }

            if (poolThreshold > 0)
            {
                // Sorting by dataIndex puts the lowest rows first for the next pass's left cache.
                usedItems.Sort(delegate (ListViewItem a, ListViewItem b)
                {
                    return a.data.dataIndex.CompareTo(b.data.dataIndex);
                });
            }
        }

        protected virtual void UpdateData(int dataIndex)
        {
            // GetItem logs and returns null for an index outside datas, and then nothing is
            // recorded.
            ListViewItem itemTmp = GetItem(dataIndex);
            if (itemTmp != null)
            {
                ItemBecameVisible(itemTmp);
                usedItems.Add(itemTmp);
                usedDatas.Add(dataIndex, true);
            }
        }

        protected virtual void UpdateDataDelayed(int dataIndex)
        {
            if (pool.Count > 0)
            {
                UpdateData(dataIndex);
            }
            else
            {
                delayItemCreateQueue.Enqueue(dataIndex);
            }
        }

        protected void ItemBecameVisible(ListViewItem item)
        {
            // The visible event fires only on a change, but the row is placed every time because
            // the scroll offset may have moved.
            if (!item.visible)
            {
                item.visible = true;
                if (onBecameVisibleEvent != null) onBecameVisibleEvent(item.data);
            }
            PlaceItem(item);
        }

        protected void RecycleAllItems()
        {
            if (usedItems.Count > 0)
            {
                for (int i = 0, len = usedItems.Count; i < len; i++)
                {
                    RecycleItem(usedItems[i]);
                }
                usedItems.Clear();
            }
            if (usedDatas.Count > 0) usedDatas.Clear();
        }

        protected virtual void RecycleItem(ListViewItem item)
        {
            if (item == null) return;
            // Drops the usedDatas key so the index can be bound again later.
            if (item.data != null && usedDatas.ContainsKey(item.data.dataIndex)) usedDatas.Remove(item.data.dataIndex);
            if (onWillRecycleEvent != null) onWillRecycleEvent(item.data);
            if (item.data != null)
            {
                // we also use: data -> item
                item.data.item = null;
                item.data = null;
            }
            // Parked off screen while pooled.
            item.rectTransform.anchoredPosition = FAR_POSITION;
            pool.Enqueue(item);
        }

        protected virtual void PlaceItem(ListViewItem item)
        {
            // Example: size 100, spacing 10, padding.y 5, index 3 and scrollOffset -200 give
            // offset 335, view-relative start 135 and centre 185, so a vertical row sits 185 below
            // the top edge held in m_LeftSide.
            float computedOffset = item.data.dataIndex * (fixedItemSize + itemSpacing);
            if (isHorizontal)
            {
                computedOffset += padding.x;
            }
            else
            {
                computedOffset += padding.y;
            }
            var itemOffset = scrollOffset + computedOffset;
            var itemCenter = itemOffset + fixedItemSize * 0.5f;
            Vector3 localPosition = m_LeftSide - axisVector2 * itemCenter;
            item.rectTransform.anchoredPosition = localPosition;
            if (onItemPlaced != null) onItemPlaced(item.rectTransform);
        }

        protected int GetDataIndexFromOffset(float offset)
        {
            int dataIndex = GetDataIndexFromOffsetInternal(offset);
            // -1 from the internal lookup means past the end and maps to the last index; other
            // results are clamped into datas.
            if (dataIndex != -1)
            {
                dataIndex = Mathf.Clamp(dataIndex, 0, datas.Count - 1);
            }
            else
            {
                dataIndex = datas.Count - 1;
            }
            return dataIndex;
        }

        protected virtual int GetDataIndexFromOffsetInternal(float offset)
        {
            // Floor of offset over the stride; size 100, spacing 10 and offset 250 give 2, and
            // negative offsets give 0.
            var index = Mathf.FloorToInt(offset / (fixedItemSize + itemSpacing));
            if (index < 0) return 0;
            return index;
        }

        protected virtual ListViewItemData GetData(int dataIndex)
        {
            if (dataIndex >= 0 && dataIndex < datas.Count)
            {
                // dataIndex is resynced on each fetch, because entries added straight to datas are
                // not numbered.
                datas[dataIndex].dataIndex = dataIndex;
                return datas[dataIndex];
            }
            return null;
        }

        protected virtual ListViewItem GetItem(int dataIndex)
        {
            var data = GetData(dataIndex);
            if (data == null)
            {
                Debug.LogErrorFormat("Invalid data index = {0}.", dataIndex);
                return null;
            }
            ListViewItem item = null;
            if (pool.Count > 0)
            {
                // Pooled rows skip onInstantiatedEvent, while onSetupEvent below runs for every
                // row bound.
                item = pool.Dequeue();
                item.data = data;
                //bind the datas index for dynamic size item
                data.item = item;
            }
            else
            {
                // Created under this list with worldPositionStays false, so it keeps the
                // template's local placement.
                GameObject go = GameObject.Instantiate(template, rectTransform, false);
                item = new ListViewItem();
                item.gameObject = go;
                item.rectTransform = go.transform as RectTransform;
                item.data = data;
                //bind the datas index for dynamic size item
                data.item = item;
                // Invoke item instantiated event.
                if (onInstantiatedEvent != null) onInstantiatedEvent(data);
            }
            // Invoke item setup event.
            if (onSetupEvent != null) onSetupEvent(data);
            return item;
        }
    }
}
