/*
 * Slides the object along its own down direction by moveSpeed each physics step at normal time
 * scale; after 2.67 real seconds it stops, and 0.1 seconds later it is deactivated.
 */
using UnityEngine;
using System.Collections;

public class cluster : MonoBehaviour {
    public float moveSpeed;
    bool movego;
    void Start () {
        movego = true;
        StartCoroutine("movepause");
    }

    void FixedUpdate () {
        if (Time.timeScale == 1 && movego == true) {
            transform.Translate(-transform.up * moveSpeed, Space.World);
        }
    }

    IEnumerator movepause () {
        yield return new WaitForSecondsRealtime(2.67f);
        movego = false;
        yield return new WaitForSecondsRealtime(0.1f);
        gameObject.SetActive(false);
        movego = true;
    }
}
