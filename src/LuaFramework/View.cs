using UnityEngine;

namespace LuaFramework {
    // Base of the Lua-driven views; the code calls nothing on it.
    public class View : MonoBehaviour {
    }
}
