using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Ship shop that shows one ship object at a time and keeps ownership in "shipBought0" to
/// "shipBought3".
/// </summary>
public class ShipSelect : MonoBehaviour
{
    //first item in array will already be unlocked each time they unlock the spaceship
  public GameObject[] playerShip;
  
    [SerializeField] int currentIndex;
   
    bool equipped;
    bool selected;
    
    public string playerName;
    public string currentPlayer;

    public GameObject equippedButton;
    public GameObject buyButton;
    public GameObject selectbutton;
    [SerializeField] bool[] bought;
    public GameObject notEnoughResourcesText;

    void Start()
    {
        // Ship 0 is marked bought on every start so the default ship can always be equipped.
        PlayerPrefs.SetInt("shipBought0", 1); //the first ship of the game is bought by default
        currentPlayer = PlayerPrefs.GetString("playername", "Player");
        currentIndex = 0;
        // The loop runs for indices 0 to 3, so the serialized bought array must hold at least four
        // entries.
        for (int i = 0; i <= 3; i++)    //logic for which button should be displayed for each ship
        {
            if (PlayerPrefs.GetInt("shipBought" + i) == 1)
            {
                print(PlayerPrefs.GetInt("shipBought" + i).ToString());
                bought[i] = true;   //if this is not stored in playerprefs it will revert to false after restart
            }
            else
            {
                bought[i] = false;      //if the value in playerpref is 0 then the ship is not bought by the player
            }
        }
        ButtonsViewUpdate();    //sets the buttons to buy, equipped or select based on bought values. 
    }
    public void BackButtonClick()
    {
        SceneManager.LoadScene("menu");

    }

   public void ChangeShipToSelect(string direction)
    {
        // The current ship is hidden before the index moves; the new one is shown after, so only
        // one ship is visible.
        if (direction == "right" && currentIndex < 3)
        {
            playerShip[currentIndex].SetActive(false);
            currentIndex++;
            ButtonsViewUpdate();
        }

        else if (direction == "left" && currentIndex > 0)
        {
            playerShip[currentIndex].SetActive(false);
            currentIndex--;
            ButtonsViewUpdate();
        }

        playerName = PlayerPrefs.GetString("playername");
        playerShip[currentIndex].SetActive(true);
    }
   
    private void ButtonsViewUpdate()
    {
        // Button state follows ownership and whether the ship object's name matches the equipped
        // name saved under "playername".
        if (playerShip[currentIndex].name == currentPlayer && bought[currentIndex]==true) { EquippedButtonActive(); }  //if the ship is both equipped and bought display equipped button
        else if (bought[currentIndex]==true && playerShip[currentIndex].name!=currentPlayer)  {SelectButtonActive(); } //if the ship is bought and its not the current player display select button
        else if (bought[currentIndex] == true && playerShip[currentIndex].name != currentPlayer) { SelectButtonActive(); }
        else if (bought[currentIndex] == false) { BuyButtonActive(); }
    }
    public void BuyShip()
    {
        // Price is chosen by the GameObject name, so the ship objects must be named "Player 1",
        // "Player 2" and "Player 3".
        if (playerShip[currentIndex].name== "Player 1" && PlayerPrefs.GetFloat("point")>=3500)    //checks if player has enough resources and ship not bought
        {
            PlayerPrefs.SetInt("shipBought" + currentIndex, 1);
            float points = PlayerPrefs.GetFloat("point") - 3500;
             PlayerPrefs.SetFloat("point",points);
            bought[currentIndex] = true;
            SelectShip();
           
        }
       else if (playerShip[currentIndex].name == "Player 2" && PlayerPrefs.GetFloat("point") >= 5000)
        {
            PlayerPrefs.SetInt("shipBought" + currentIndex, 1);
            float points = PlayerPrefs.GetFloat("point") - 5000;
            PlayerPrefs.SetFloat("point", points);
            bought[currentIndex] = true;
            SelectShip();
        }
       else if(playerShip[currentIndex].name== "Player 3" && PlayerPrefs.GetFloat("point")>=7500)
        {
            PlayerPrefs.SetInt("shipBought" + currentIndex, 1);
            float points = PlayerPrefs.GetFloat("point") - 7500;
            PlayerPrefs.SetFloat("point", points);
            bought[currentIndex] = true;
            SelectShip();
        }
        else
        {
            StartCoroutine(ShowResourcesText());
        }
        Debug.Log(PlayerPrefs.GetFloat("point").ToString());
        ButtonsViewUpdate();
    }
    IEnumerator ShowResourcesText()
    {
        notEnoughResourcesText.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        notEnoughResourcesText.SetActive(false);
    }
    // and if its bought then the user will have the option to use it
    public void SelectShip()
    {
        PlayerPrefs.SetString("playername", playerShip[currentIndex].name);
        currentPlayer = playerShip[currentIndex].name;
        ButtonsViewUpdate();
    }
    public void SelectButtonActive()
    {
        equippedButton.SetActive(false);
        buyButton.SetActive(false);
        selectbutton.SetActive(true);
    }
    public void EquippedButtonActive()
    {
        equippedButton.SetActive(true);
        buyButton.SetActive(false);
        selectbutton.SetActive(false);
    }
    public void BuyButtonActive()
    {
        equippedButton.SetActive(false);
        buyButton.SetActive(true);
        selectbutton.SetActive(false);
    }
 
}
