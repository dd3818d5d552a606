/*
 * One entry: its index in datas, its bound row if any, and DListView's cached offset and size.
 */
namespace UnityEngine.UI
{
    public class ListViewItemData
    {
        [System.NonSerialized]
        public int dataIndex; // index of current data item

        [System.NonSerialized]
        public ListViewItemBase item;

        [System.NonSerialized]
        public float cachedPosition;

        [System.NonSerialized]
        public float cachedItemSize;
    }
}
