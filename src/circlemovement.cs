using UnityEngine;

public class circlemovement : MonoBehaviour {
    private float timer;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        float x = Mathf.Cos(timer) * 4;
        float y = Mathf.Sin(timer) * 4;
        // Radius-4 circle around the world origin. The timer is in radians, so one lap takes about
        // 2π ≈ 6.28 seconds.
        transform.position = new Vector2(x, y);

    }
}
