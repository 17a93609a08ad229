// Stand-in for the pooling system with InstantiateAPS/DestroyAPS: pools by prefab name that reuse inactive instances.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
	[Serializable]
	public class PoolingItems
	{
		public GameObject prefab;
		public int amount;
	}

	public PoolingItems[] poolingItems = new PoolingItems[0];

	static PoolingSystem instance;
	readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

	public static PoolingSystem Instance
	{
		get {
			if (instance == null) {
				instance = FindObjectOfType<PoolingSystem>();
				if (instance == null) instance = new GameObject("PoolingSystem").AddComponent<PoolingSystem>();
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
		foreach (PoolingItems item in poolingItems) {
			if (item.prefab == null) continue;
			prefabs[item.prefab.name] = item.prefab;
			List<GameObject> pool = Pool(item.prefab.name);
			for (int i = 0; i < item.amount; i++) {
				GameObject obj = (GameObject)Instantiate(item.prefab);
				obj.name = item.prefab.name;
				obj.SetActive(false);
				pool.Add(obj);
			}
		}
	}

	List<GameObject> Pool(string name)
	{
		List<GameObject> pool;
		if (!pools.TryGetValue(name, out pool)) pools[name] = pool = new List<GameObject>();
		return pool;
	}

	// An inactive instance is taken again; when all are in use the pool grows by one. A name without a listed
	// prefab pools blank objects of that name (missing art is a blank placeholder).
	public GameObject InstantiateAPS(string prefabName, Vector3 position, Quaternion rotation)
	{
		List<GameObject> pool = Pool(prefabName);
		pool.RemoveAll(o => o == null);
		GameObject obj = pool.Find(o => !o.activeSelf);
		if (obj == null) {
			GameObject prefab;
			obj = prefabs.TryGetValue(prefabName, out prefab) ? (GameObject)Instantiate(prefab) : new GameObject();
			obj.name = prefabName;
			pool.Add(obj);
		}
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive(true);
		return obj;
	}

	// Puts the object back: inactive, ready to be taken again.
	public static void DestroyAPS(GameObject obj)
	{
		obj.SetActive(false);
	}
}
