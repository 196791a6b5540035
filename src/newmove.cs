/*
 * Drags the object toward the mouse while the left button is held and restart.pausego is true,
 * keeping it inside the visible screen. Start waits three real-time seconds, then switches off the
 * child Animator and sets the child sprite to white. VictoryPlayerMovement steps toward a random
 * point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;

public class newmove : MonoBehaviour
{

    private Vector3 targetPos;
    [SerializeField]
    private Transform traget;
    private Vector3 _offSet;
    public float speed = 10f;

    // Start is called before the first frame update
    void Start()
    {
        targetPos = transform.position;
        StartCoroutine("fade");
    }

    IEnumerator fade()
    {
        // Real time, so a zero Time.timeScale does not delay this.
        yield return new WaitForSecondsRealtime(3f);

        gameObject.GetComponentInChildren<Animator>().enabled = false;
        gameObject.GetComponentInChildren<SpriteRenderer>().color=Color.white;
        StopCoroutine("fade");
    }


    // Update is called once per frame
    void Update()
    {
        // Offset is taken only on press, so the grab point stays under the cursor instead of
        // snapping the center to it.
        if (Input.GetMouseButtonDown(0))
            _offSet = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (Input.GetMouseButton(0) && restart.pausego)
        {

            targetPos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            targetPos = targetPos + _offSet;
            // Step is capped at speed * deltaTime, e.g. 10 * 1/60 ≈ 0.17 units per frame.
            transform.position = Vector2.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);



            Vector3 bottomLeftCorner = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
            Vector3 topRightCorner = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
            // Clamping leaves a one-unit margin inside the screen edges.
            transform.position = new Vector3(   Mathf.Clamp(transform.position.x ,                         bottomLeftCorner.x + 1f,topRightCorner.x - 1f),                         Mathf.Clamp(transform.position.y,
          bottomLeftCorner.y + 1f,topRightCorner.y - 1f), transform.position.z);
        }
    }

    public void VictoryPlayerMovement()
    {
        // Each call draws a new point, 15 to 20 on each axis.
        var targetspos2 = new Vector2(UnityEngine.Random.Range(15,20f),UnityEngine.Random.Range(15,20f));
        transform.position = Vector2.MoveTowards(transform.position, targetspos2, speed * Time.deltaTime);
    }
}
