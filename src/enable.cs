/*
 * Two real seconds after start, activates child[0], stores 1 under the "adcount" key and reports a
 * completed level to AnalyticsManager.
 */
using System.Collections;
using UnityEngine;

public class enable : MonoBehaviour {

    public GameObject[] child;

    newmove Newmove;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine("enableobject");
        
	}

    IEnumerator enableobject()
    {
        yield return new WaitForSecondsRealtime(2f);
        child[0].gameObject.SetActive(true);
        PlayerPrefs.SetInt("adcount", 1);
        AnalyticsManager.LevelComplete();
    }

}
