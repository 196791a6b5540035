/*
 * Tints the button red while pressed and white on release, then acts on its rate or later flag and
 * destroys the rateus prompt object.
 */
using UnityEngine;

public class Rateus : MonoBehaviour {

	public bool rate; 
	public bool later;
	public GameObject rateus;

	Renderer ren; 
	void Start () {
		ren= GetComponent<Renderer>();
	}

	void OnMouseDown()
	{
	ren.material.color = Color.red;

	}

	void OnMouseUp()
	{
		ren.material.color = Color.white;
		if(rate)
			{Application.OpenURL ("http://play.google.com/store/apps/details?id=com.example.spaceshooter");
			PlayerPrefs.SetInt("rate",1);
			Destroy(rateus.gameObject);
			}
		if(later)
			{
			PlayerPrefs.SetInt("rate counter",0); Destroy(rateus.gameObject);
			}

	}
}
