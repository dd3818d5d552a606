using UnityEngine;

namespace LuaFramework {
    // Base of the framework's managers; the code calls nothing on it.
    public class Manager : MonoBehaviour {
    }
}
