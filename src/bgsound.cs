using UnityEngine;

/// <summary>
/// Background sound of a level; a spawner sets bosswarn to have the boss warning played once.
/// </summary>
public class bgsound : MonoBehaviour
{
    public static bool bosswarn;
    public AudioClip bossWarningSound;
    AudioSource src;

    void Start()
    {
        src = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (bosswarn)
        {
            src.PlayOneShot(bossWarningSound);
            bosswarn = false;
        }
    }
}
