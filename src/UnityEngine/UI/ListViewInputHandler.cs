/*
 * Non-generic drag handler usable on any ListViewBase list.
 */
using UnityEngine;

namespace UnityEngine.UI {
	public class ListViewInputHandler: ListViewInputHandlerBase<ListViewBase> {
	}
}
