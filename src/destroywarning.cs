using UnityEngine;

public class destroywarning : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Schedules removal 3.5 seconds ahead and is called again every frame.
        Destroy(gameObject, 3.5f);
    }
}
