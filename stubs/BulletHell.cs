// Stand-in for the bullet-hell plug-in (UbhSingletonMonoBehavior, UbhObjectPool and its shooter).
// Not the plug-in's code: a pool that hides released objects and hands them out again, and a
// shooter that, while its object is active, fires its bullet prefab from that pool at a fixed
// interval of game time.
using UnityEngine;

public class UbhSingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    static T instance;

    /// <summary>The scene's one instance, made on first use.</summary>
    public static T Instance
    {
        get
        {
            if (!instance) instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }
}

public class UbhObjectPool : UbhSingletonMonoBehavior<UbhObjectPool>
{
    readonly System.Collections.Generic.Dictionary<GameObject, System.Collections.Generic.List<GameObject>> pools =
        new System.Collections.Generic.Dictionary<GameObject, System.Collections.Generic.List<GameObject>>();

    public GameObject GetGameObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        if (!pools.TryGetValue(prefab, out var pool)) pools[prefab] = pool = new System.Collections.Generic.List<GameObject>();
        pool.RemoveAll(go => !go);
        var free = pool.Find(go => !go.activeSelf);
        if (free == null)
        {
            free = Instantiate(prefab, position, rotation);
            pool.Add(free);
        }
        free.transform.position = position;
        free.transform.rotation = rotation;
        free.SetActive(true);
        return free;
    }

    public void ReleaseGameObject(GameObject go, bool destroy = false)
    {
        if (destroy) Destroy(go);
        else go.SetActive(false);
    }
}

public class UbhShooter : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float interval = 0.2f;
    float waited;

    void Update()
    {
        waited += Time.deltaTime;
        if (waited < interval) return;
        waited -= interval;
        UbhSingletonMonoBehavior<UbhObjectPool>.Instance.GetGameObject(bulletPrefab, transform.position, transform.rotation);
    }
}
