using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton pool: hands out inactive instances of a prefab and takes them back by deactivating them.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool current;

    Dictionary<GameObject, List<GameObject>> pooledObjects = new Dictionary<GameObject, List<GameObject>>();

    void Awake()
    {
        current = this;
    }

    /// <summary>
    /// An inactive instance of prefab; a new one is instantiated when all are in use. The caller
    /// places it and calls SetActive(true).
    /// </summary>
    public GameObject GetObject(GameObject prefab)
    {
        if (!pooledObjects.ContainsKey(prefab))
        {
            pooledObjects[prefab] = new List<GameObject>();
        }
        List<GameObject> objects = pooledObjects[prefab];
        // Instances destroyed with their scene objects are dropped.
        objects.RemoveAll(obj => obj == null);

        GameObject freeObj = objects.Find(obj => !obj.activeSelf);
        if (freeObj == null)
        {
            freeObj = Instantiate(prefab);
            freeObj.SetActive(false);
            objects.Add(freeObj);
        }
        return freeObj;
    }

    public void PoolObject(GameObject obj)
    {
        obj.SetActive(false);
    }
}
