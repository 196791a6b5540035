using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools of inactive copies, one for each prefab and keyed by its name. An empty pool grows by one
/// copy when asked.
/// </summary>
public class enemyPool : MonoBehaviour
{
    public static enemyPool Instance;
    public GameObject[] prefabs;
    public int size = 10;
    Dictionary<string, GameObject> prefabsByKey = new Dictionary<string, GameObject>();
    Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        Instance = this;
        foreach (GameObject prefab in prefabs)
        {
            prefabsByKey[prefab.name] = prefab;
            pools[prefab.name] = new List<GameObject>();
            for (int i = 0; i < size; i++)
            {
                addBackToPool(prefab.name, Instantiate(prefab));
            }
        }
    }

    public bool isKeyPresent(string key)
    {
        return pools.ContainsKey(key);
    }

    public GameObject spawnFromPool(string key, Vector3 position, Quaternion rotation)
    {
        List<GameObject> pool = pools[key];
        // Copies destroyed while out of the pool are dropped.
        pool.RemoveAll(pooled => pooled == null);
        GameObject obj = pool.Find(pooled => !pooled.activeSelf);
        if (obj == null)
        {
            obj = Instantiate(prefabsByKey[key]);
            pool.Add(obj);
        }
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        obj.SetActive(true);
        return obj;
    }

    public void addBackToPool(string key, GameObject obj)
    {
        obj.SetActive(false);
        if (pools.ContainsKey(key) && !pools[key].Contains(obj))
        {
            pools[key].Add(obj);
        }
    }
}
