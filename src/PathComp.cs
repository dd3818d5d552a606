/// <summary>
/// Holds only WayPointChangeDel, a delegate type taking a waypoint index.
/// </summary>
public class PathComp
{
	public delegate void WayPointChangeDel(int index);
}
