using UnityEngine;

// The component AppMain adds to its object; nothing in the code calls it.
public class UnityMainThreadDispatcher : MonoBehaviour {
}
