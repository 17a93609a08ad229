// Stand-in for the ObjectPool utility: per-prefab pools of inactive instances that Spawn reuses and Recycle refills.
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
	static ObjectPool instance;
	readonly Dictionary<GameObject, List<GameObject>> pooled = new Dictionary<GameObject, List<GameObject>>();
	readonly Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	static ObjectPool Instance
	{
		get {
			if (instance == null) {
				instance = FindObjectOfType<ObjectPool>();
				if (instance == null) instance = new GameObject("ObjectPool").AddComponent<ObjectPool>();
			}
			return instance;
		}
	}

	public static void CreatePool<T>(T prefab, int initialPoolSize = 0) where T : Component
	{
		ObjectPool p = Instance;
		if (p.pooled.ContainsKey(prefab.gameObject)) return;
		List<GameObject> list = new List<GameObject>();
		p.pooled.Add(prefab.gameObject, list);
		for (int i = 0; i < initialPoolSize; i++) {
			GameObject obj = (GameObject)Instantiate(prefab.gameObject);
			obj.transform.SetParent(p.transform);
			obj.SetActive(false);
			list.Add(obj);
		}
	}

	// An inactive instance of the prefab's pool is taken again before a new one is made; without a pool, a plain copy.
	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		ObjectPool p = Instance;
		List<GameObject> list;
		if (!p.pooled.TryGetValue(prefab.gameObject, out list))
			return ((GameObject)Instantiate(prefab.gameObject, position, rotation)).GetComponent<T>();
		list.RemoveAll(o => o == null);
		GameObject obj;
		if (list.Count > 0) {
			obj = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
			obj.transform.SetParent(null);
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive(true);
		} else obj = (GameObject)Instantiate(prefab.gameObject, position, rotation);
		p.spawned[obj] = prefab.gameObject;
		return obj.GetComponent<T>();
	}

	// A spawned instance goes back, inactive, to its pool; anything else is destroyed.
	public static void Recycle<T>(T obj) where T : Component
	{
		ObjectPool p = Instance;
		GameObject go = obj.gameObject, prefab;
		if (!p.spawned.TryGetValue(go, out prefab)) { Destroy(go); return; }
		p.spawned.Remove(go);
		go.SetActive(false);
		go.transform.SetParent(p.transform);
		p.pooled[prefab].Add(go);
	}
}
