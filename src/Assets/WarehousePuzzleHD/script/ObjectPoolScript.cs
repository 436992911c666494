using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a fixed set of prefab instances and hands out inactive ones, so callers don't have to
/// Instantiate and Destroy over and over.
/// </summary>
public class ObjectPoolScript : MonoBehaviour
{
    //we need to drag a prefab into the editor at the beginning to start the pool of that prefab
    public GameObject pooledObject;

    //the instances in the pool and how many to create at the start
    public List<GameObject> pooledObjects;
    public int pooledAmount = 20;

    //if we need the pool to grow, put this to true so we can make objects while is playing
    public bool willGrow = true;      

    void Start()//initialise the pool
    {
        pooledObjects = new List<GameObject>();

        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject obj = Instantiate(pooledObject); //we create an instance of the prefab
            obj.SetActive(false); //disable the instance
            pooledObjects.Add(obj); //add the instance to a list of instances                 
        }
    }

    /// <summary>
    /// Returns an inactive instance, or null when none is free and willGrow is false. The caller
    /// must activate it to claim it, because an instance that stays inactive is handed out again.
    /// </summary>
    public GameObject GetPooledObject() //the method that allows our script to get hold of an instance from the pool
    {
        //go through all the list to find an instance available from the pool
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            //if its null it means we have got rid of it so make a new one
            if (pooledObjects[i] == null)
            {
                // An entry destroyed elsewhere is replaced in the same slot, so the pool keeps its
                // size.
                GameObject obj = Instantiate(pooledObject);
                obj.SetActive(false);
                pooledObjects[i] = obj;

                return pooledObjects[i];
            }
            if (!pooledObjects[i].activeInHierarchy)//the object is available
            {
                //return it
                return pooledObjects[i];
            }
        }

        //if we cant find one available we likely run out of pooled objects; lets try growing the pool
        if (willGrow) {

            // The grown instance is added to the list as well, so later calls can reuse it.
            GameObject obj = Instantiate(pooledObject);
            pooledObjects.Add(obj);
            return obj;
        }
        return null;

    }
}
