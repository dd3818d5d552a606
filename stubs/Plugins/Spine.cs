// Stand-in for the skeletal animation plugin's delegate types (Spine), as DelegateFactory names them.
namespace Spine
{
	public class AnimationState
	{
		public delegate void TrackEntryDelegate();
		public delegate void TrackEntryEventDelegate();
	}
}

namespace Spine.Unity
{
	public delegate void UpdateBonesDelegate();
	public delegate void MeshGeneratorDelegate();

	public class SkeletonRenderer
	{
		public delegate void SkeletonRendererDelegate(SkeletonRenderer skeletonRenderer);
		public delegate void InstructionDelegate();
	}
}
