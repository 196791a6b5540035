/*
 * Shop button that spends 10000 from the saved point balance and sets the points flag to 1, which
 * Update reads to hide the button; with too few points it shows a message for one real-time
 * second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class buy : MonoBehaviour {
    Renderer ren;
    // Use this for initialization
    public GameObject notgemstext; 
    public GameObject spaceships;
    void Awake()
    {
        ren = GetComponent<Renderer>();
    }
    void Start () {

    }

    /// <summary>
    /// Real-time wait, so the message hides even while the game is paused.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSecondsRealtime(1);
        notgemstext.gameObject.SetActive(false);
        StopCoroutine("wait");
    }

    // Update is called once per frame
    void Update () {
		if(PlayerPrefs.GetFloat("points") == 1)
        {
            gameObject.SetActive(false);
        }
        if(spaceships.transform.position.x == -15)
        {
            gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The red tint marks the press until release resets it.
    /// </summary>
    void OnMouseDown ()
    {
        ren.material.color = Color.red;
    }

    void OnMouseUp()
    {
       
        if (PlayerPrefs.GetFloat("point") >= 10000)
        {
            ren.material.color = Color.white;
            PlayerPrefs.SetFloat("points", 1);
            PlayerPrefs.SetFloat("point", PlayerPrefs.GetFloat("point") - 10000);

        }
        else if(PlayerPrefs.GetFloat("point") < 10000)
        {
            ren.material.color = Color.white;
            notgemstext.gameObject.SetActive(true);
            StartCoroutine("wait");
        }
    }

}
