/*
 * Runs the upgrade shop screen, where stars (the "point" balance) buy six one-time power-ups.
 * Start reads one purchase flag per power-up and makes its button clickable only while that flag
 * is 0. Each purchase method follows the same order: check that the flag is 0 and the balance
 * covers the cost, write the effect key, deduct the cost, set the flag to 1, play the upgrade
 * sound, disable the button and show a one-second notice. A failed check, whether from too few
 * stars or an upgrade already bought, shows the not-enough-stars notice.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Upgrades : MonoBehaviour
{
    /// <summary>
    /// Indexed 0 to 5 in the order assist, attack power, attack power 2, shield time, max attack,
    /// boost power. Start and the purchase methods index it directly, so it must hold all six
    /// buttons.
    /// </summary>
    public Button[] PowerUps;

    public Text notifyText;

    void Start()
    {
        // An unset float flag reads as 0, so on a fresh install every button starts enabled.
        if (PlayerPrefs.GetFloat("assists")==0)
        {
          
            PowerUpNotUpgraded(0);
        }
        else
        {
            PowerUpEquipped(0);
        }
        if (PlayerPrefs.GetFloat("at") == 0)
        {
          
            PowerUpNotUpgraded(1);
        }
        else
        {
            PowerUpEquipped(1);
        }
        if (PlayerPrefs.GetFloat("at2") == 0)
        {
           
            PowerUpNotUpgraded(2);
        }
        else
        {
            PowerUpEquipped(2);
        }
        if (PlayerPrefs.GetFloat("st")==0)
        {
           
            PowerUpNotUpgraded(3);
        }
        else
        {
            PowerUpEquipped(3);
        }
        if (PlayerPrefs.GetFloat("mt") == 0)
        {
           
            PowerUpNotUpgraded(4);
        }
        else
        {
            PowerUpEquipped(4);
        }
        if (PlayerPrefs.GetFloat("bt") == 0)
        {
           
            PowerUpNotUpgraded(5);
        }
        else
        {
            PowerUpEquipped(5);
        }


    }

    public void AssistUpgrade()
    {

        // The purchase flag checked here is the float key "assists", which is separate from the
        // int key "assist" written below. Example: with 1400 stars the check passes, 400 stars
        // remain and button 0 is disabled.
        if (PlayerPrefs.GetFloat("assists")==0 && PlayerPrefs.GetFloat("point")>= 1000)
        {
            PlayerPrefs.SetInt("assist", 1);
            float stars = PlayerPrefs.GetFloat("point") - 1000;
            PlayerPrefs.SetFloat("point", stars);
            PlayerPrefs.SetFloat("assists",1f);
           
            Singleton<audiomanager>.instance.PlayUpgradeButtonSound();
            PowerUpEquipped(0);
            // The coroutine is started by its method name as a string, so renaming BoughtUpgrade
            // or NotEnoughStars still compiles but these calls find no coroutine.
            StartCoroutine("BoughtUpgrade");
            
        }
        else
        {
            StartCoroutine("NotEnoughStars");
        }
    }

    public void AttackPowerUpgrade()
    {
      

        if (PlayerPrefs.GetFloat("at") == 0 && PlayerPrefs.GetFloat("point") >= 1200)
        {
            // Only raises attack power to 1, so if the second attack upgrade already stored 2,
            // that value is kept when the upgrades are bought in the other order.
            if (PlayerPrefs.GetInt("attackpower") < 1)
                PlayerPrefs.SetInt("attackpower", 1);
            float stars = PlayerPrefs.GetFloat("point") - 1200;
            PlayerPrefs.SetFloat("point", stars);
            PlayerPrefs.SetFloat("at", 1f);
            Singleton<audiomanager>.instance.PlayUpgradeButtonSound();
            PowerUpEquipped(1);
            StartCoroutine("BoughtUpgrade");

        }
        else
        {
            StartCoroutine("NotEnoughStars");
        }
    }

    public void AttackPower_2_Upgrade()
    {
        if (PlayerPrefs.GetFloat("at2") == 0 && PlayerPrefs.GetFloat("point") >= 1500 )
        {
            // This writes 2 to the same "attackpower" key the first attack upgrade raises to 1.
            PlayerPrefs.SetInt("attackpower", 2);
            float stars = PlayerPrefs.GetFloat("point") - 1500;
            PlayerPrefs.SetFloat("point", stars);
            PlayerPrefs.SetFloat("at2", 1f);
            Singleton<audiomanager>.instance.PlayUpgradeButtonSound();
            PowerUpEquipped(2);
            StartCoroutine("BoughtUpgrade");
        }
        else
        {
            StartCoroutine("NotEnoughStars");
        }
    }

    public void ShieldTimeUpgrade()
    {
      
        if (PlayerPrefs.GetFloat("st")==0 && PlayerPrefs.GetFloat("point")>= 2200)
        {            
            PlayerPrefs.SetInt("shieldtime", 1);
            float stars = PlayerPrefs.GetFloat("point") - 2200;
            PlayerPrefs.SetFloat("point", stars);
            PlayerPrefs.SetFloat("st", 1f);
            Singleton<audiomanager>.instance.PlayUpgradeButtonSound();
            PowerUpEquipped(3);
            StartCoroutine("BoughtUpgrade");
        }
        else
        {
            StartCoroutine("NotEnoughStars");
        }
    }

    public void MaxAttackUpgrade() 
    {
    if (PlayerPrefs.GetFloat("mt") == 0 && PlayerPrefs.GetFloat("point") >= 2700 )
        {
            PlayerPrefs.SetInt("maxattack", 1);
            float stars = PlayerPrefs.GetFloat("point") - 2700;
            PlayerPrefs.SetFloat("point", stars);
            PlayerPrefs.SetFloat("mt", 1f);
            Singleton<audiomanager>.instance.PlayUpgradeButtonSound();
            PowerUpEquipped(4);
            StartCoroutine("BoughtUpgrade");
        }
    else {
            StartCoroutine("NotEnoughStars");
        }
    }
    public void BoostPowerUpgrade()
    {
        if (PlayerPrefs.GetFloat("bt") == 0 && PlayerPrefs.GetFloat("point") >= 3000)
        {
            PlayerPrefs.SetInt("boostpower", 1);
            float stars = PlayerPrefs.GetFloat("point") - 3000;
            PlayerPrefs.SetFloat("point", stars);
            PlayerPrefs.SetFloat("bt", 1f);
            Singleton<audiomanager>.instance.PlayUpgradeButtonSound();
            PowerUpEquipped(5);
            StartCoroutine("BoughtUpgrade");
        }
        else
        {
            StartCoroutine("NotEnoughStars");
        }
    }

    /// <summary>
    /// Disabling the button is what keeps a bought upgrade from being offered again on this screen,
    /// and the flag check inside each purchase method repeats that guard.
    /// </summary>
    private void PowerUpEquipped(int index)
    {
        PowerUps[index].interactable = false;
    }

    private void PowerUpNotUpgraded(int index)
    {
        PowerUps[index].interactable = true;
    }

    public void BackButton()
    {
        SceneManager.LoadScene("menu");
    }
    /// <summary>
    /// Shows the text for one second of scaled time, then clears it; WaitForSeconds does not
    /// advance while Time.timeScale is 0.
    /// </summary>
    IEnumerator BoughtUpgrade() 
    {
        notifyText.text = "Upgrade Purchased";
        yield return new WaitForSeconds(1);
        notifyText.text = string.Empty;
    }
    IEnumerator NotEnoughStars()
    {
        notifyText.text = "Not Enough Stars";
        yield return new WaitForSeconds(1);
        notifyText.text = string.Empty;
    }
}
