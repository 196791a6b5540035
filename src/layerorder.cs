using UnityEngine;

public class layerorder : MonoBehaviour {
    Renderer rend;
	// Use this for initialization
	void Start () {
        rend = gameObject.GetComponent<Renderer>();
        // Raises the sorting order so this renderer draws over lower orders in the same sorting
        // layer.
        rend.sortingOrder = 5;

    }
}
