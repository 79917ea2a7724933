/*
 * Drives a gun-picking screen. The Previous and Next buttons step a static GunIndex through
 * GunMeshObjs with wraparound, keeping one mesh visible, and each step calls showGunINFO to
 * refresh the name, price and Play/Buy buttons. Ownership comes from PlayerPrefs purchase flags,
 * and the chosen index is saved under "gunindex" only for a free or unlocked gun. Buy checks the
 * coin total; if it covers the price, it hands the price to buyPopUPForGun through a static field
 * and swaps this menu for the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gunselection : MonoBehaviour
{
  /// <summary>
  /// Static, so every instance shares the value and it survives scene loads while the app runs; it
  /// starts at 0 on launch and is not read back from "gunindex" here.
  /// </summary>
  public static  int GunIndex = 0;

    public GameObject buyButton;
    public GameObject playButton;
    public GameObject buyPopUp;
    public GameObject GunSelectionMenu;
    public GameObject UnsufficentCoinsForPlayerselection;
    public GameObject currentequpmentmenu;


    public GameObject vehicleMeshObjectParent;
    public GameObject gunMeshObjectParent;

    /// <summary>
    /// Element i is the mesh for gun i in showGunINFO and purchasePlayer. The array must hold at
    /// least one element, because the step methods index an element after wrapping.
    /// </summary>
    public GameObject[] GunMeshObjs;


    public Text GunNameText;
    public Text GunPriceDisplayText;
    public Text headingText;



    // Use this for initialization
    void Start()
    {
      
    
       


    }

    // Update is called once per frame
    void Update()
    {



    }

    /// <summary>
    /// UI buttons pass their own name here, and the match is exact and case-sensitive. Names
    /// outside the five cases fall to default and do nothing.
    /// </summary>
    public void OnButtonClick(string ButtonName)
    {
        switch (ButtonName)
        {
            case "Select":
                SoundController.Static.PlayClickSound();
                // Refreshing before leaving writes "gunindex" for the shown gun if it is unlocked;
                // a locked gun leaves the last saved index unchanged.
                showGunINFO();
                GunSelectionMenu.SetActive(false);
                currentequpmentmenu.SetActive(true);
                SoundController.Static.PlayClickSound();

                break;
            case "Previous":
                SoundController.Static.PlayClickSound();
                showPreviousGun();
                break;
            case "Next":
                SoundController.Static.PlayClickSound();
                showNextGun();
                break;
            case "Buy":
                SoundController.Static.PlayClickSound();
                purchasePlayer();
                break;
            case "Back":
                SoundController.Static.PlayClickSound();
                showGunINFO();
                GunSelectionMenu.SetActive(false);
                currentequpmentmenu.SetActive(true);
                vehicleMeshObjectParent.SetActive(false);
                gunMeshObjectParent.SetActive(false);
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Moves one gun forward with wraparound, then shows only that gun. With six meshes, 5 becomes
    /// 6, which is greater than 5, so it resets to 0.
    /// </summary>
    private void showNextGun()
    {
        GunIndex++;
        if (GunIndex > GunMeshObjs.Length - 1)
        {
            GunIndex = 0;
        }
        // Hiding every mesh first means exactly one is active after the next line, whatever was
        // shown before.
        for (int i = 0; i <= GunMeshObjs.Length - 1; i++)
        {
            GunMeshObjs[i].SetActive(false);
        }
        GunMeshObjs[GunIndex].SetActive(true);
        // Updates texts and buttons for the new index, and this call is also where an unlocked
        // gun's index gets saved.
        showGunINFO();
    }
    /// <summary>
    /// Mirror of showNextGun: from 0 the index drops to -1 and wraps to Length - 1, which is 5 with
    /// six meshes.
    /// </summary>
    private void showPreviousGun()
    {
        GunIndex--;
        if (GunIndex < 0)
        {
            GunIndex = GunMeshObjs.Length - 1;
        }
        for (int i = 0; i <= GunMeshObjs.Length - 1; i++)
        {
            GunMeshObjs[i].SetActive(false);
        }
        GunMeshObjs[GunIndex].SetActive(true);

        showGunINFO();
    }

    /// <summary>
    /// Each case sets the heading, name and price, then chooses Play or Buy from the purchase flag.
    /// GetInt returns the default 0 for a key that was never set, so an unbought gun shows its
    /// price and the Buy button. Indices above 5 hit default and leave the screen as it was.
    /// </summary>
    public void showGunINFO()
    {
        switch (GunIndex)
        {
            case 0:
                headingText.text = "Select Player ";
                GunNameText.text = "Shot Gun";
                GunPriceDisplayText.text = "FREE ";
                playButton.SetActive(true);
                buyButton.SetActive(false);
                PlayerPrefs.SetInt("gunindex", 0);
                break;

            case 1:
                headingText.text = "Select Player ";
                GunNameText.text = "Refill Gun";
                GunPriceDisplayText.text = "1000 ";

                if (PlayerPrefs.GetInt("isPlayer1Purchased", 0) == 1)
                {
                    // An owned gun shows "UnLocked" instead of its price and becomes the saved
                    // selection.
                    GunPriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("gunindex", 1);

                }
                else
                {
                    // Locked: only Buy is offered and "gunindex" is not touched.
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }
                break;

            case 2:
                headingText.text = "Select Player ";
                GunNameText.text = "Sniper Gun";
                GunPriceDisplayText.text = "3000 ";

                if (PlayerPrefs.GetInt("isPlayer2Purchased", 0) == 1)
                {
                    GunPriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("gunindex", 2);


                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            case 3:
                headingText.text = "Select Player ";
                GunNameText.text = "Name : DDD";
                GunPriceDisplayText.text = "4000 ";

                if (PlayerPrefs.GetInt("isPlayer3Purchased", 0) == 1)
                {
                    GunPriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("gunindex", 3);


                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            case 4:
                headingText.text = "Select Player ";
                GunNameText.text = "Name : EEE";
                GunPriceDisplayText.text = "5000 ";
                if (PlayerPrefs.GetInt("isPlayer4Purchased", 0) == 1)
                {
                    GunPriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("gunindex", 4);


                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            case 5:


                headingText.text = "Select Player ";
                GunNameText.text = "Name : FFF";
                GunPriceDisplayText.text = "7000 ";
                if (PlayerPrefs.GetInt("isPlayer5Purchased", 0) == 1)
                {
                    GunPriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("gunindex", 5);

                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Only checks affordability and opens the confirmation popup; coins and purchase flags are not
    /// changed here. Index 0 and any index above 5 fall to default and do nothing.
    /// </summary>
    private void purchasePlayer()
    {
        switch (GunIndex)
        {

            case 1:
                // With 1200 coins, 1200 >= 1000, so the popup opens with cost 1000. With 800 coins
                // the insufficient-coins panel appears and the selection menu stays visible.
                if (TotalCoins.Static.totalCoins >= 1000)
                {
                    // The cost is stored before the popup is activated, so it is already in place
                    // when the popup turns on.
                    buyPopUPForGun.PlayerCost = 1000;
                    buyPopUp.SetActive(true);
                    GunSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);

                }


                break;

            case 2:
                if (TotalCoins.Static.totalCoins >= 3000)
                {
                    buyPopUPForGun.PlayerCost = 3000;
                    buyPopUp.SetActive(true);
                    GunSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);
                }

                break;
            case 3:
                if (TotalCoins.Static.totalCoins >= 4000)
                {
                    buyPopUPForGun.PlayerCost = 4000;
                    buyPopUp.SetActive(true);
                    GunSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);


                }


                break;
            case 4:
                if (TotalCoins.Static.totalCoins >= 5000)
                {
                    buyPopUPForGun.PlayerCost = 5000;
                    buyPopUp.SetActive(true);
                    GunSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);
                    // In this case and the next, the selection menu is also hidden behind the
                    // insufficient-coins panel.
                    GunSelectionMenu.SetActive(false);

                }

                break;
            case 5:
                if (TotalCoins.Static.totalCoins >= 6000)
                {
                    buyPopUPForGun.PlayerCost = 6000;
                    buyPopUp.SetActive(true);
                    GunSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);
                    GunSelectionMenu.SetActive(false);
                }
                break;

            default:
                break;
        }



    }

}
