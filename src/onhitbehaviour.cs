using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class onhitbehaviour : MonoBehaviour {
	
	Renderer ren; 

	// Use this for initialization
	void Start () {
		ren= GetComponent<Renderer>();
	}

	IEnumerator colorchange()
	{
		ren.material.color= Color.red; 
		// Realtime wait, so the red flash still clears while Time.timeScale is 0.
		yield return new WaitForSecondsRealtime(0.06f);
		ren.material.color= Color.white; 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
