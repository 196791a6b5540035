using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of inactive copies of one prefab; the most recently awakened instance becomes current.
/// </summary>
public class objectpooler : MonoBehaviour { // initiates an object pooling obj

    public static objectpooler current; // singletion 
    public GameObject pooledobject;
    public int pooledamount = 20;
    public bool willgrow = true; // checks if the pool if object pool if true
    public List<GameObject> poolobjects; // object that will be pooled is the list
  
	void Awake () // singleton that can be called by other scripts
    {
        current = this;
	}
    void Start() {

        // The list is built in Start, so calls to getpooledobject before Start has run find no
        // list.
        poolobjects = new List<GameObject>(); // new list of gameobjects is created
        for (int i = 0; i < pooledamount; i++)
        {
            // for loop creates amount of pooled enemies specified,
            // sets them to inactive and adds to the list
            GameObject obj = Instantiate(pooledobject);
            obj.SetActive(false);
            poolobjects.Add(obj);

        }
    }
	
	public GameObject getpooledobject() // method that can be referenced by other classes
    {
        // Returns the first inactive object, still inactive; the caller must activate it or the
        // same object is returned again.
        for (int i = 0; i < poolobjects.Count; i++) // returns an inactive enemy from the pool
        {
            if(!poolobjects[i].activeInHierarchy)
            {

                return poolobjects[i];
            }
        }
        if(willgrow) // grows the pool when every pooled object is active
        {
            // A grown object is added while still active, unlike the prewarmed ones, which start
            // inactive.
            GameObject obj = Instantiate(pooledobject);
            poolobjects.Add(obj);
            return obj;
            
        }
        return null; // if all obecjts are active returns null
    }

}
