using UnityEngine;
	
	
/// <summary>
/// Picks the projectile tag from the saved attack power level 0 to 2; other values keep the
/// prefab's tag.
/// </summary>
public class rockettag : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.GetInt("attackpower")==0)
        {
            this.gameObject.tag="bullet1";
        }
        
        if(PlayerPrefs.GetInt("attackpower") == 1)
        {
            this.gameObject.tag="bullet2";
        }
	
        if(PlayerPrefs.GetInt("attackpower")==2)
        {
            this.gameObject.tag="bullet3";
        }

	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
	
		
	}
}
