// Stand-in for the ObjectPool utility's extension methods (CreatePool/Spawn/Recycle on a component).
using UnityEngine;

public static class ObjectPoolExtensions
{
	public static void CreatePool<T>(this T prefab) where T : Component { ObjectPool.CreatePool(prefab); }
	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component { return ObjectPool.Spawn(prefab, position, rotation); }
	public static void Recycle<T>(this T obj) where T : Component { ObjectPool.Recycle(obj); }
}
