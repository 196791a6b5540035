/*
 * Removes this object once its matching purchase key is stored. When notgems is set, it also hides
 * the not-enough-gems text one real-time second after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
	
	
public class playerlock : MonoBehaviour

	{

    		private Renderer ren;
	
		public bool player;
		public bool player1;
		public bool player2;
		public bool player3;
		public bool discard;
		public bool discard1;
		public bool discard2;
		public bool buy;
		public bool notgems;
		public GameObject notgemstext;
		
		
		
	
		void Awake()
{		
		ren = GetComponent<Renderer>();	
}
void Start()
{
   if(notgems==true)
   {
       StartCoroutine("wait");
   }
}
   IEnumerator wait()
    {
        yield return new WaitForSecondsRealtime(1);
        notgemstext.gameObject.SetActive(false);
        StopCoroutine("wait");
    }
void Update() 
{
            
		// Each flag is tied to one key: discard to shipBought1, discard1 to shipBought2 and
		// discard2 to shipBought3. A stored value of 1 destroys the object at the next per-frame
		// check.
		if(discard==true && PlayerPrefs.GetInt ("shipBought1")==1)
		{
			Destroy(gameObject);
			                           
		}
		
		    
		if(discard1==true && PlayerPrefs.GetInt ("shipBought2")==1)
		{
		
                            Destroy (gameObject);
		}
		
		
		if(discard2==true && PlayerPrefs.GetInt ("shipBought3")==1)
		{
		
                            Destroy (gameObject);
		}
		
	
}
    }
