// Stand-in for the tweening plugin's delegate types (DG.Tweening), as DelegateFactory names them.
namespace DG.Tweening
{
	public delegate void TweenCallback();
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<T>();
	public delegate void DOSetter<T>(T pNewValue);
}
