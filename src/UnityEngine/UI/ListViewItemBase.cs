/*
 * A row's template instance, its RectTransform, and whether it counts as shown.
 */
namespace UnityEngine.UI
{
    public abstract class ListViewItemBase
    {
        [System.NonSerialized]
        public GameObject gameObject;

        [System.NonSerialized]
        public RectTransform rectTransform;

        [System.NonSerialized]
        public bool visible;
    }
}
