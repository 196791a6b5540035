using UnityEngine;

public class Test : MonoBehaviour {

	public float speed = 1f;

	// Use this for initialization
	void Start () {
		// Set once at start: 1 is normal speed, 0.5 half speed, 0 freezes.
		Time.timeScale = speed;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
