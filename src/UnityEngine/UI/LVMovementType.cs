namespace UnityEngine.UI {
	/// <summary>
	/// How a list handles scrolling past its ends: pulled back with a spring, or stopped at the ends.
	/// </summary>
	public enum LVMovementType {
		Elastic,
		Clamped
	}
}
