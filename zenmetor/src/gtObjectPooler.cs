/*
 * Keeps instantiated copies of one prefab and reuses them, treating any copy that is inactive in
 * the hierarchy as free. Copies are made up front or on demand, and the caller takes one by
 * activating it and frees it by deactivating it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class gtObjectPooler
{
    List<GameObject> pooledObjects;
    GameObject poolObject;
    bool canGrow;

    public gtObjectPooler(int capacity, GameObject poolObject, bool canGrow = true, bool lazy = true)
    {
        this.poolObject = poolObject;
        this.canGrow = canGrow;
        pooledObjects = new List<GameObject>(capacity);

        if (!lazy)
        {
            for (int i = 0; i < capacity; i++)
            {
                CreateNewPooledObject();
            }
        }
    }

    public int Capacity 
    {
	    get
	    {
		    return pooledObjects.Capacity;
	    }
    }

    public GameObject GetPooledObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            // The copy comes back still inactive, so a later call returns the same one until the
            // caller activates it.
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        // With canGrow false and capacity 3, three active copies give null.
        if (pooledObjects.Count < pooledObjects.Capacity || canGrow)
        {
            return CreateNewPooledObject();
        }

        return null;
    }

    public int ObjectsInUse() 
    {
        int count = 0;
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            if (pooledObjects[i].activeInHierarchy)
            {
                count++;
            }
        }
        return count;
    }

    GameObject CreateNewPooledObject()
    {
        GameObject result = GameObject.Instantiate(poolObject) as GameObject;
        // A fresh copy starts inactive, so it counts as free.
        result.SetActive(false);
        pooledObjects.Add(result);

        return result;
    }
}
