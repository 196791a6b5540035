/*
 * Plays the upgrade button clip once on this object's AudioSource.
 */
using UnityEngine;

public class audiomanager : Singleton<audiomanager>
{
    public AudioClip upgradeButtonSound;

    public void PlayUpgradeButtonSound()
    {
        GetComponent<AudioSource>().PlayOneShot(upgradeButtonSound);
    }
}
