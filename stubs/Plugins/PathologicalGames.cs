// Stand-in for the object pool plugin's delegate types (PathologicalGames), as DelegateFactory names them.
namespace PathologicalGames
{
	public class SpawnPool
	{
		public delegate void InstantiateDelegate(UnityEngine.GameObject prefab);
		public delegate void DestroyDelegate(UnityEngine.GameObject instance);
	}
}
