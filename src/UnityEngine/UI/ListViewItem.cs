/*
 * A pooled row; data is its bound entry, null while pooled.
 */
namespace UnityEngine.UI {
	public class ListViewItem: ListViewItemBase {
		[System.NonSerialized]
		public ListViewItemData data;
	}
}
