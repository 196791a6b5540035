using UnityEngine;

public class LevelLock : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
