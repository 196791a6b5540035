/*
 * Drives one sprite control of a ship selection screen; the right, left, back, select or buy flag
 * set on the instance decides which control it is. The controls share state only through
 * PlayerPrefs: "currentIndexNumber" holds the shown ship (0 to 3), "playername" the equipped ship,
 * "shipBought1" to "shipBought3" ownership and "point" the star balance. Releasing the mouse runs
 * the control's action: moving the ship strip, equipping, buying or leaving for the menu. Every
 * frame, Update re-reads those keys to choose between the equipped, buy and select buttons.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class selectionarrows : MonoBehaviour
{
    private SpriteRenderer ren;
    // this is the arrows selecction
    public GameObject spaceships;
    public bool right, left, back, select, buy;
    Vector2 velocity = Vector2.zero;
    public string shipname;
    private Vector2 pos;
    private bool go;
    public GameObject notEnoughStars;
    

    /// <summary>
    /// Indexed 0 to 3 by the stored index; the name written to "playername" when equipping or
    /// buying comes from this array.
    /// </summary>
    public string[] shipeNames;
    public int currentIndex;
    
    public GameObject equippedBtn;
    
    private readonly object sele;
    public GameObject selectBtn;
    public GameObject buyButton;


  

    void Start()
    {
        currentIndex = 0;

        // Every instance resets the shared index to 0 on Start, so the screen always opens with
        // ship 0 as the current one.
        PlayerPrefs.SetInt("currentIndexNumber", 0);
        go = true;
        ren = GetComponent<SpriteRenderer>();

    }

    /// <summary>
    /// Each frame copies the strip position into pos, so an arrow click shifts the strip from its
    /// current place. The button choice below only runs for select, arrow and buy controls, never
    /// for back.
    /// </summary>
    private void Update()
    {
        // this shows the current index of the ship in the array
        pos = spaceships.transform.position;
     
        currentIndex = PlayerPrefs.GetInt("currentIndexNumber");

        shipname = PlayerPrefs.GetString("playername");

        if (select == true || right == true || left == true || buy == true)
        {
            
                // The default "Player" applies only to this comparison. When the shown ship's name
                // matches the equipped name, the equipped button wins over any ownership check.
                if (PlayerPrefs.GetString("playername","Player") == shipeNames[PlayerPrefs.GetInt("currentIndexNumber")])
                {
               
                    selectBtn.SetActive(false);
                    equippedBtn.SetActive(true);
                    buyButton.SetActive(false);
                }
        
       else if (PlayerPrefs.GetString("playername") != shipeNames[PlayerPrefs.GetInt("currentIndexNumber")])
            {
            



                    // Ship 1 is tracked under "shipBought1", ship 2 under "shipBought2", and ship
                    // 3 under "shipBought3".
                    if (PlayerPrefs.GetInt("shipBought1") == 0 && PlayerPrefs.GetInt("currentIndexNumber") == 1)
                    {
                        buyButton.SetActive(true);
                    currentIndex = PlayerPrefs.GetInt("currentIndexNumber");
                        equippedBtn.SetActive(false);
                        selectBtn.SetActive(false);
                    }
                    else if (PlayerPrefs.GetInt("shipBought2") == 0 && PlayerPrefs.GetInt("currentIndexNumber") == 2)
                    {
                        buyButton.SetActive(true);
                    currentIndex = PlayerPrefs.GetInt("currentIndexNumber");
                        equippedBtn.SetActive(false);
                        selectBtn.SetActive(false);

                    }
                    else if (PlayerPrefs.GetInt("shipBought3") == 0 && PlayerPrefs.GetInt("currentIndexNumber") == 3)
                    {
                        buyButton.SetActive(true);
                    currentIndex = PlayerPrefs.GetInt("currentIndexNumber");
                        equippedBtn.SetActive(false);
                        selectBtn.SetActive(false);

                    }
                    else if (PlayerPrefs.GetInt("shipBought3") == 1)
                    {

                    
                        // Reached when the shown ship is neither equipped nor an unbought ship 1
                        // to 3. The select button then shows if any of ships 1 to 3 is owned,
                        // whichever index is shown; if none is, the buttons stay as the previous
                        // frame left them.
                        buyButton.SetActive(false);
                        equippedBtn.SetActive(false);
                        selectBtn.SetActive(true);
                    }
                    else if (PlayerPrefs.GetInt("shipBought1") == 1)
                    {
                        

                    
                        buyButton.SetActive(false);
                        equippedBtn.SetActive(false);
                        selectBtn.SetActive(true);
                    }
                    else if (PlayerPrefs.GetInt("shipBought2") == 1)
                    {
                      
                      
                        buyButton.SetActive(false);
                        equippedBtn.SetActive(false);
                        selectBtn.SetActive(true);
                    }
                }
            }


            }
   void OnMouseDown()
    {
        // Tints the sprite red while pressed, and OnMouseUp restores white; both mouse events need
        // a collider on this object.
        ren.material.color = UnityEngine.Color.red;
    }

    /// <summary>
    /// Moves the strip 5 units right to bring the previous ship into view. At index 0 the index
    /// stays and the strip is set back to its current position. Example: index 2 with the strip at
    /// x = -10 becomes index 1 at x = -5.
    /// </summary>
    public void LeftArrowClick()
    {
        if (PlayerPrefs.GetInt("currentIndexNumber")>0)
        {
            pos.x += 5;
            PlayerPrefs.SetInt("currentIndexNumber", PlayerPrefs.GetInt("currentIndexNumber") - 1);
        }
        spaceships.transform.position = pos;
    }


    /// <summary>
    /// Mirrors LeftArrowClick: below index 3 it moves the strip 5 units left and advances the
    /// index, so the four ship positions span 15 units.
    /// </summary>
    public void RightArrowClick()
    {
        if (PlayerPrefs.GetInt("currentIndexNumber") < 3)
        {
            pos.x += -5;
            PlayerPrefs.SetInt("currentIndexNumber", PlayerPrefs.GetInt("currentIndexNumber") + 1);
        }
        spaceships.transform.position = pos;
    }

    /// <summary>
    /// The arrow action runs first, so go, select and buy all act on the ship shown after the move.
    /// go is true when that ship is index 0 or its shipBought key is 1.
    /// </summary>
    void OnMouseUp()
    {
        ren.material.color = UnityEngine.Color.white;
        if (left == true) //arrows on the outside which move left or right and check on array
        {
            LeftArrowClick();
        }
        if (right == true)
        {
            RightArrowClick();
        }
        if (PlayerPrefs.GetInt("currentIndexNumber") == 1)
        {
            if (PlayerPrefs.GetInt("shipBought1") == 1) //condition to if player has bought ship to go to screen to select 
            {
                go = true;
            }
            else
            {
                go = false;
            }
        }
        if (PlayerPrefs.GetInt("currentIndexNumber") == 2) //condition to if player has bought ship to go to screen to select 
        {
            if (PlayerPrefs.GetInt("shipBought2") == 1)
            {
                go = true;
            }
            else
            {
                go = false;
            }
        }

        if (PlayerPrefs.GetInt("currentIndexNumber") == 3) //condition to if player has bought ship to go to screen to select 
        {
            if (PlayerPrefs.GetInt("shipBought3") == 1)
            {
                go = true;
            }
            else
            {
                go = false;
            }
        }

        if (PlayerPrefs.GetInt("currentIndexNumber") == 0)
        {
            go = true;
        }
        if (back == true)
        {
            SceneManager.LoadScene("menu");
        }
        // Selecting only equips an owned ship, and buying requires go to be false, so an owned
        // ship is never charged again; each purchase also equips the ship. Example: at index 2
        // with 6000 stars, ship 2 is marked bought, 1000 stars remain and it becomes equipped. At
        // index 3 with 6000 stars, the last branch shows the notice instead.
        if (select == true && go == true) //select arrow seleccts the current ship in the array then sets index as default
             {                               
                PlayerPrefs.SetString("playername",shipeNames[PlayerPrefs.GetInt("currentIndexNumber")]);
             }
        else if (buy == true && PlayerPrefs.GetFloat("point") >= 7500 && PlayerPrefs.GetInt("currentIndexNumber") == 3 && go == false)
        {
            PlayerPrefs.SetInt("shipBought3", 1);
            PlayerPrefs.SetFloat("point", (PlayerPrefs.GetFloat("point") - 7500));
            PlayerPrefs.SetString("playername",shipeNames[PlayerPrefs.GetInt("currentIndexNumber")]);
            
                  
        }
        else if (buy == true && PlayerPrefs.GetFloat("point")>=5000 && PlayerPrefs.GetInt("currentIndexNumber")==2 && go==false)
        {
            PlayerPrefs.SetInt("shipBought2",1);
            PlayerPrefs.SetFloat("point", (PlayerPrefs.GetFloat("point") - 5000));
            PlayerPrefs.SetString("playername", shipeNames[PlayerPrefs.GetInt("currentIndexNumber")]);
         
        }
        else if (buy == true && PlayerPrefs.GetFloat("point") >= 3500 && PlayerPrefs.GetInt("currentIndexNumber") == 1 && go == false)
        {
            PlayerPrefs.SetInt("shipBought1", 1);
            PlayerPrefs.SetFloat("point", (PlayerPrefs.GetFloat("point") - 3500)); // player buys ship after change of index
            PlayerPrefs.SetString("playername", shipeNames[PlayerPrefs.GetInt("currentIndexNumber")]);
           
        }
        else if (buy == true && go == false)
        {
            StartCoroutine(ShowNotEnoughStars());
        }
          
    }

    // this shows the player a warning if they dont have enough points to buy the ship
    IEnumerator ShowNotEnoughStars()
    {
        notEnoughStars.SetActive(true);
        yield return new WaitForSeconds(1);
        notEnoughStars.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        
    }

    //This scenes script is for the second screen
}
