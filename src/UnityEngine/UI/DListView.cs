/*
 * Extends ListView to entries of differing sizes along the scroll axis. Each data entry caches its
 * start offset and size, seeded from the template size. Binding a row sets m_IsItemDirty, and on
 * the next ViewUpdate or LateUpdate the canvas layout is forced and every bound row is measured.
 * The size change is then carried onto all later offsets and onto contentSize. Visible rows are
 * found by binary search over the cached offsets and placed at them.
 */
namespace UnityEngine.UI {
	public class DListView: ListView {
		protected bool m_IsItemDirty;

		protected void UpdateContentSizeDelta () {
			// Running sum of size changes, so each entry first moves by the changes of the entries
			// before it. Example: cached sizes 100, 100, 100 and row 0 measuring 140 give delta
			// 40, so entries 1 and 2 start 40 later.
			float delta = 0;

			for (int i = 0, count = datas.Count; i < count; i++) {
				ListViewItemData data = datas[i];
				data.cachedPosition += delta;
				if (data.item != null) {
					// Only update the height of used items
					Vector2 itemSize = data.item.rectTransform.sizeDelta;
					if (onGetItemSizeEvent != null) {
						itemSize = onGetItemSizeEvent(data);
					}
					delta += itemSize[axis] - data.cachedItemSize;
					data.cachedItemSize = itemSize[axis];
				}
			}
			if (Mathf.Abs (delta) > float.Epsilon) {
				// Read before contentSize changes: whether the content used to fit inside the
				// view.
				bool needsFix = contentSize <= viewSize;
				contentSize += delta;
				if (contentSize > viewSize) {
					// Shift the list to fix the view when the list is scrolled to the bottom
					if (needsFix || scrollOffset != 0) {
						scrollOffset = Mathf.Max (scrollOffset - delta, -(contentSize - viewSize));
					}
				}

				isViewDirty = true;
				for (int i = 0; i < usedItems.Count; i++) {
					PlaceItem (usedItems[i]);
				}
			}
		}
		protected void EnsureLayoutHasRebuilt () {
			if (!CanvasUpdateRegistry.IsRebuildingLayout ())
				Canvas.ForceUpdateCanvases ();
		}

		/// <summary>
		/// Seeds each entry with the template size and with the running sum of size plus spacing as
		/// its offset, trailing spacing included and padding left out; size 100 and spacing 10 give
		/// offsets 0, 110, 220 and contentSize 330.
		/// </summary>
		protected override void UpdateContentSize () {
			contentSize = 0;
			for (int i = 0, count = datas.Count; i < count; i++) {
				ListViewItemData data = datas[i];
				data.dataIndex = i;
				data.cachedItemSize = fixedItemSize;
				data.cachedPosition = contentSize;
				contentSize += fixedItemSize + itemSpacing;
			}
		}

		public override void AddData (ListViewItemData data) {
			if (datas == null) return;

			// Before Awake the template size is still zero, so Start has to seed the entries
			// again.
			if (Mathf.Abs (fixedItemSize) < float.Epsilon) shouldUpdateContentSize = true;
			data.dataIndex = datas.Count;
			datas.Add (data);
			data.cachedItemSize = fixedItemSize;
			data.cachedPosition = contentSize;
			contentSize += fixedItemSize + itemSpacing;
			isViewDirty = true;
		}

		public override void RemoveData (int index) {
			if (datas == null) return;
			if (index < 0 || index >= datas.Count) return;
			for (int i = usedItems.Count - 1; i >= 0; i--) {
				if (usedItems[i].data.dataIndex == index) {
					usedItems.RemoveAt (i);
					break;
				}
			}
			contentSize -= datas[index].cachedItemSize + itemSpacing;
			RecycleItem (datas[index].item as ListViewItem);
			// Later entries move up one index and back by the removed row, and a shown row keeps
			// its usedDatas entry under the new index.
			for (int i = index + 1, count = datas.Count; i < count; i++) {
				datas[i].dataIndex = i - 1;
				datas[i].cachedPosition -= datas[index].cachedItemSize + itemSpacing;
				if (usedDatas.Remove (i)) usedDatas[i - 1] = true;
			}
			datas.RemoveAt (index);
			isViewDirty = true;

			// ScrollTo clamps index + 1 to the last entry.
			ScrollTo (index + 1);
		}

		public override void ScrollTo (int index) {
			if (datas == null) return;
			index = Mathf.Clamp (index, 0, datas.Count - 1);
			if (contentSize > viewSize) {
				float offset = -datas[index].cachedPosition;
				scrollOffset = Mathf.Clamp (offset, -(contentSize - viewSize), 0);
			}
			if (onStopAutoScroll != null) onStopAutoScroll ();
		}

		protected override void LateUpdate () {
			if (datas == null || datas.Count == 0) return;
			base.LateUpdate ();
			if (m_IsItemDirty) {
				EnsureLayoutHasRebuilt ();
				UpdateContentSizeDelta ();
				m_IsItemDirty = false;
			}
		}

		protected override void ViewUpdate () {
			base.ViewUpdate ();
			if (m_IsItemDirty) {
				EnsureLayoutHasRebuilt ();
				UpdateContentSizeDelta ();
				m_IsItemDirty = false;
			}
		}

		protected override void UpdateData (int dataIndex) {
			base.UpdateData (dataIndex);
			m_IsItemDirty = true;
		}

		protected override void PlaceItem (ListViewItem item) {
			float itemOffset = item.data.cachedPosition;
			float curScrollOffset = scrollOffset + itemOffset;
			Vector2 sizeDelta = item.rectTransform.sizeDelta;
			if (onGetItemSizeEvent != null) {
				sizeDelta = onGetItemSizeEvent (item.data);
			}
			float itemCenter = curScrollOffset + sizeDelta[axis] * 0.5f;
			Vector3 localPosition = m_LeftSide - axisVector2 * itemCenter;
			item.rectTransform.anchoredPosition = localPosition;
		}

		/// <summary>
		/// Binary search for the entry whose span, from its own offset up to the next entry's
		/// offset, holds offset; offsets 0, 110, 220, 330 and offset 150 give 1. Below the first
		/// entry the result is 0; with two or more entries, an offset at or past the last one's
		/// start gives -1, which GetDataIndexFromOffset maps to the last index.
		/// </summary>
		protected override int GetDataIndexFromOffsetInternal (float offset) {
			int l = 0;
			int r = datas.Count - 1;
			while (r > l) {
				int m = l + (r - l) / 2;
				float m0 = datas[m].cachedPosition;
				float m1 = datas[m + 1].cachedPosition;
				if (offset >= m0 && offset < m1) {
					return m;
				} else if (offset < m0) {
					r = m;
				} else {
					l = m + 1;
				}
			}
			if (l <= 0) return 0;
			return -1;
		}

		protected override ListViewItemData GetData (int dataIndex) {
			if (dataIndex >= 0 && dataIndex < datas.Count) {
				// dataIndex is not reassigned here; UpdateContentSize, AddData and RemoveData set it.
				return datas[dataIndex];
			}
			return null;
		}

		/// <summary>
		/// Marks the row for rebuild so the forced canvas update recomputes its size before it is
		/// measured.
		/// </summary>
		protected override ListViewItem GetItem (int dataIndex) {
			ListViewItem item = base.GetItem (dataIndex);
			LayoutRebuilder.MarkLayoutForRebuild (item.rectTransform);
			return item;
		}
	}
}
