/*
 * Maintains named pools of objects instantiated from prefabs, reached through a singleton set in
 * Awake. Every instance is marked DontDestroyOnLoad and is inactive while free. Handing an
 * instance out activates it, and freeing it deactivates it again. Getting an object creates the
 * pool on demand and adds one new instance when none is free. Freeing matches the exact instance
 * by reference. Destroying a pool, resetting all pools, or destroying the pool manager itself
 * destroys the pooled GameObjects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pellaNo;

/* Usage
    Create a public Prefab
    StarObjectPool.Instance.AllocateObjectForObjectPool(prefab.gameObject, "asdf"); for init
    StarObjectPool.Instance.FreeObjectFromObjectPool(this.gameObject, "asdf"); normal destroy
    StarObjectPool.Instance.GetObjectFromObjectPool(prefab.gameObject, "asdf"); for instatiate
    StarObjectPool.Instance.DestroyPool(poolName); remove the pool.
    StarObjectPool.Instance.ResetPools(); remove all pools.
*/
public class StarObjectPool : MonoBehaviour
{
    /// <summary>
    /// Holds wrappers for one pool name. The list only grows, until DestroyPool empties it.
    /// </summary>
    public class Pool
    {	
	    public class PooledObject
        {
		    public bool isAllocated;
		    public object pooledObject;

            /// <summary>
            /// The stored object may be a MonoBehaviour, whose GameObject is activated, or a
            /// GameObject. Any other type is only flagged as allocated.
            /// </summary>
            public void Allocate ()
            {
                MonoBehaviour m = pooledObject as MonoBehaviour;
                GameObject go = m != null ? m.gameObject : pooledObject as GameObject;
                if (go != null)
                {
		            go.SetActive(true);
			    }
			    this.isAllocated = true;
		    }

		    public void Free ()
            {
		        MonoBehaviour m = pooledObject as MonoBehaviour;
		        GameObject go = m != null ? m.gameObject : pooledObject as GameObject;
		        if (go != null)
                {
		            go.SetActive(false);
			    }
			    this.isAllocated = false;
		    }
	    }

        List<PooledObject> objectPool = new List<PooledObject>();

	    /// <summary>
	    /// Prewarms the pool: the new instance is stored already freed and inactive.
	    /// </summary>
	    public void AddObject<T>(T prefab) where T : UnityEngine.Object
        {
            PooledObject pooledObject = new PooledObject(); 
		    pooledObject.pooledObject = UnityEngine.Object.Instantiate (prefab);
            // Lets pooled instances survive scene loads, so the same instance can be reused across
            // scenes.
            UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object)pooledObject.pooledObject);
            pooledObject.Free();
            this.objectPool.Add(pooledObject);
	    }

	    /// <summary>
	    /// Returns the first free wrapper it finds, otherwise grows the pool by one. The prefab is
	    /// used only when growing, so if a pool name is reused with a different prefab, a free
	    /// instance of the earlier prefab is still returned.
	    /// </summary>
	    public PooledObject GetAvailableObject<T>(T prefab) where T : UnityEngine.Object
        {
            for(int i = 0; i < objectPool.Count; i++)
            {
                if (objectPool[i].isAllocated == false)
                {
                    objectPool[i].Allocate();
                    return objectPool[i];
                }
            }                            
		    PooledObject newPooledObject = new PooledObject(); 
		    newPooledObject.pooledObject = UnityEngine.Object.Instantiate (prefab);
            UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object)newPooledObject.pooledObject);
            newPooledObject.Allocate();
            objectPool.Add(newPooledObject);
		    return newPooledObject;			
	    }
				
	    /// <summary>
	    /// Compares by reference identity. An object that is not in this pool is ignored, and
	    /// freeing an object that is already free simply deactivates it again.
	    /// </summary>
	    public void FreeObject(System.Object obj)
        {
		    for(int i = 0; i < objectPool.Count; i++)
            {
		        if (object.ReferenceEquals (objectPool[i].pooledObject, obj))
                {
		            objectPool[i].Free ();
				    return;
			    }					
		    }			
    	}

        /// <summary>
        /// For MonoBehaviour entries the whole GameObject is destroyed, not just the component.
        /// </summary>
        public void DestroyPool()
        {
            for (int i = 0; i < objectPool.Count; i++)
            {
                MonoBehaviour m = objectPool[i].pooledObject as MonoBehaviour;
                GameObject go = m != null ? m.gameObject : objectPool[i].pooledObject as GameObject;
                if (go != null)
                {
                    UnityEngine.Object.Destroy(go);
                }
            }

            this.objectPool.Clear();
        }
    }

    private Dictionary<string, StarObjectPool.Pool> objectPool = new Dictionary<string, Pool>();

    protected static StarObjectPool s_OPInstance = null;
    /// <summary>
    /// Logs a warning and returns null if no instance has run Awake yet.
    /// </summary>
    public static StarObjectPool Instance
    {
        get
        {
            if (s_OPInstance == null)
            {
                gtLogger.LogWarning("objects", "Singleton never created: ObjectPool");
            }
            return s_OPInstance;
        }
    }

    public void Awake()
    {
        // The first instance wins. A later one on a different GameObject destroys that entire
        // GameObject immediately, and one on the same GameObject just returns.
        if (s_OPInstance!= null)
        {
            if (s_OPInstance.gameObject != this.gameObject)
            {
                UnityEngine.Object.DestroyImmediate(this.gameObject);                               
            }

            return;
        }

        s_OPInstance = this;
    }

	// Use this for initialization
	void Start ()
    {		
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// Tearing down the manager also destroys every pooled instance, even though those instances
    /// were set to persist across scene loads.
    /// </summary>
    public void OnDestroy()
    {
        ResetPools();
    }

    public void AllocateObjectForObjectPool<T>(T prefab, string poolName) where T : UnityEngine.Object
    {
        if (!objectPool.ContainsKey(poolName))
        {
            objectPool.Add(poolName, new Pool());
        }

        objectPool[poolName].AddObject<T>(prefab);
    }

    public T GetObjectFromObjectPool<T>(T prefab, string poolName) where T : UnityEngine.Object
    {
        if (!objectPool.ContainsKey(poolName))
        {
            objectPool.Add(poolName, new Pool());
        }

        // Creates the named pool if needed, so this call always yields an instance.
        return objectPool[poolName].GetAvailableObject<T>(prefab).pooledObject as T;
    }

    /// <summary>
    /// A pool name that does not exist is silently ignored.
    /// </summary>
    public void FreeObjectFromObjectPool<T>(T obj, string poolName) where T : UnityEngine.Object
    {
        if (objectPool.ContainsKey(poolName))
        {
            objectPool[poolName].FreeObject(obj);
        }
        else
        {
        }
    }

    public void DestroyPool(string poolName)
    {
        if (objectPool.ContainsKey(poolName))
        {
            objectPool[poolName].DestroyPool();
            // Removing the name means a later get or allocate under it starts an empty pool.
            objectPool.Remove(poolName);
        }
        else
        {
        }        
    }

    public void ResetPools()
    {
        foreach (var pool in objectPool.Values)
        {
            pool.DestroyPool();
        }

        // The dictionary is cleared only after the loop, because changing it while enumerating
        // Values would throw.
        objectPool.Clear();
    }
};
