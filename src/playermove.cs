/*
 * Drags the ship to follow the held mouse button or touch, placing it at the pointer's world
 * position raised by 1.6 units.
 */
using UnityEngine;

public class playermove : MonoBehaviour {

    float dist;
    Vector3 v3Offset;

    Ray ray;
    Vector2 v2Pos;
    Plane plane;
    Vector2 pos;

  
    Vector2 max;
    Vector2 min;

    bool dragmove = false;
    float LastXpos = 0.0f;
    float LastYpos = 0.0f;
    Vector2 TempVector2 = new Vector2(0, 0);
    // Use this for initialization
    void Start() {		
    }
    void Update() {

      
        move();

    }
    void move()
    {
        #region MouseInput
        if (Input.GetMouseButton(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            plane.Raycast(ray, out dist);
            // Takes the point on the ray at the raycast distance; assigning it to a Vector2 keeps
            // only x and y.
            v2Pos = ray.GetPoint(dist);
            // Puts the ship above the pointer: a pointer at world y 2.0 places the ship at y 3.6.
            v2Pos.y += 1.6f;
            TempVector2.x = (v2Pos.x - LastXpos) * 10;
            TempVector2.y = (v2Pos.y - LastYpos) * 10;
            // The ship goes to that raised point, so it follows the pointer whatever the frame rate.
            pos = v2Pos;

            transform.position = pos;
        }

        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Stores the release point, which TempVector2 uses as its reference on the next drag.
            LastXpos = v2Pos.x;
            LastYpos = v2Pos.y;
        }
        #endregion
    }

}
