/*
 * Pre-instantiates prefab copies and recycles them, matching each object to its entry by name.
 * Awake creates a container object and one list per entry, filling each list with count disabled
 * copies. pool[i] pairs with entries[i] by position. getObjectForType hands out the first pooled
 * copy or, unless onlyPooled is set, a fresh instance. poolObject disables an object and puts it
 * back under the container.
 */
using UnityEngine;
using System.Collections.Generic;

public class SolranorObjectPool : MonoBehaviour
{
    [System.Serializable]
    public class ObjectPoolEntry
    {
        [SerializeField]
        public GameObject prefab;
        [SerializeField]
        public int count;
    }

    private static SolranorObjectPool instance = null;

    public static SolranorObjectPool getInstance()
    {
        return instance;
    }

    public List<ObjectPoolEntry> entries;

    public int defaultCount = 20;

    protected GameObject containerObject;

    [HideInInspector]
    public List<List<GameObject>> pool;

    void OnEnable()
    {
        instance = this;
    }

    void Awake()
    {
        instance = this;

        // Groups all idle objects under one parent.
        containerObject = new GameObject("ObjectPool");
        pool = new List<List<GameObject>>();
        for (int k = 0; k < entries.Count; ++k)
        {
            ObjectPoolEntry entry = entries[k];
            pool.Add(new List<GameObject>());
            for (int i = 0; i < entry.count; ++i)
            {
                GameObject newObj = Instantiate(entry.prefab);
                // The prefab name is reused because Instantiate appends "(Clone)", and both
                // lookups compare by name.
                newObj.name = entry.prefab.name;
                poolObject(newObj);
            }
        }
    }

    public GameObject getObjectForType(string objectType, bool onlyPooled)
    {
        for (int i = 0; i < entries.Count; ++i)
        {
            GameObject prefab = entries[i].prefab;

            if (prefab.name == objectType)
            {
                if (pool[i].Count > 0)
                {
                    // The object is returned still inactive and detached to the scene root, so the
                    // caller must activate it.
                    GameObject pooledObject = pool[i][0];
                    pool[i].RemoveAt(0);
                    pooledObject.transform.parent = null;
                    return pooledObject;
                }
                else if (!onlyPooled)
                {
                    // A new instance is not tracked by the pool until it is handed back through
                    // poolObject.
                    GameObject obj = Instantiate(entries[i].prefab);
                    obj.name = entries[i].prefab.name;
                    return obj;
                }
            }
        }
        return null;
    }

    public void poolObject(GameObject obj)
    {
        for (int i = 0; i < entries.Count; ++i)
        {

            // The first entry with a matching name wins; an object whose name matches no entry is
            // left as it is.
            if (entries[i].prefab.name == obj.name)
            {
                obj.SetActive(false);
                obj.transform.parent = containerObject.transform;
                pool[i].Add(obj);
                return;
            }
        }
    }
}
