/// <summary>
/// Holds only DClick, a delegate type for a callback with no arguments and no result.
/// </summary>
public class ButtonAnimation
{
	public delegate void DClick();
}
