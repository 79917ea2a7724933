/*
 * Runs the vehicle-picking screen. Previous and Next step the static vehicleIndex through
 * vehicleMeshObjs with wraparound, keeping one vehicle and its matching Nitrous object active.
 * showvehicleINFO then refreshes the name, price and Play/Buy buttons from PlayerPrefs purchase
 * flags and saves a free or owned vehicle under "VehicleIndex". Buy compares the coin total with
 * the price; if it is enough, it passes the price to buyPopUPForVehicles through a static field
 * and opens the popup. While Showcase is active, Update spins it about its vertical axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class Playerselection : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share it and it is kept across scene loads; it starts at 0 on
    /// launch.
    /// </summary>
    public  static  int vehicleIndex = 0;

    public GameObject buyButton;
    public GameObject playButton;
    public GameObject buyPopUp;
    public GameObject vehicleSelectionMenu;
    public GameObject UnsufficentCoinsForPlayerselection;
    public GameObject currentequpmentmenu;


    public GameObject vehicleMeshObjectParent;
    public GameObject gunMeshObjectParent;

    public GameObject Showcase;
    /// <summary>
    /// Element i is vehicle i in showvehicleINFO and purchaseVehicle. The array must be non-empty,
    /// because the step methods index an element after wrapping.
    /// </summary>
    public GameObject[] vehicleMeshObjs;
    /// <summary>
    /// Paired with vehicleMeshObjs by index and must be at least as long, because the step methods
    /// use the same i for both arrays.
    /// </summary>
    public GameObject[] Nitrous;


    public Text vehicleNameText;
    public Text vehiclePriceDisplayText;
    public Text headingText;
    /// <summary>
    /// Degrees per second about the Y axis, since Update scales it by the frame time.
    /// </summary>
    public float carRotationSpeed = 10;



    // Use this for initialization
    void Start()
    {       
       


    }

    // Update is called once per frame
    void Update()
    {



        // The spin only runs while Showcase's own active flag is set.
        if (Showcase.activeSelf)
        {
            // Frame-rate independent: at 60 fps one frame turns 10 × 1/60 ≈ 0.17°, so the default
            // speed takes 36 s for a full turn.
            Showcase.transform.Rotate(0, carRotationSpeed * Time.deltaTime, 0);
        }


      
    }

    /// <summary>
    /// Receives the button name as the gun screen does. Here Select also hides both preview mesh
    /// parents, so Select and Back do the same steps.
    /// </summary>
    public void OnButtonClick(string ButtonName)
    {
        switch (ButtonName)
        {
            case "Select":
                SoundController.Static.PlayClickSound();
                // Refreshing before closing saves the shown vehicle's index if it is free or
                // owned; a locked vehicle leaves the stored index as it was.
                showvehicleINFO();
                vehicleSelectionMenu.SetActive(false);
                currentequpmentmenu.SetActive(true);
                vehicleMeshObjectParent.SetActive(false);
                gunMeshObjectParent.SetActive(false);
                                                  
                break;
            case "Previous":
                SoundController.Static.PlayClickSound();
                showPreviousvehicle();
                break;
            case "Next":
                SoundController.Static.PlayClickSound();
                showNextvehicle();
                break;
            case "Buy":
                SoundController.Static.PlayClickSound();
                purchaseVehicle();
                break;
            case "Back":
                SoundController.Static.PlayClickSound();
                showvehicleINFO();
                vehicleSelectionMenu.SetActive(false);
                currentequpmentmenu.SetActive(true);
                vehicleMeshObjectParent.SetActive(false);
                gunMeshObjectParent.SetActive(false);
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Steps forward with wraparound: with six vehicles, 5 becomes 6, which exceeds 5, so it resets
    /// to 0.
    /// </summary>
    private void showNextvehicle()
    {
        vehicleIndex++;
        if (vehicleIndex > vehicleMeshObjs.Length - 1)
        {
            vehicleIndex =0;
        }
        // Clears every vehicle and its Nitrous object, so only the selected pair is active
        // afterwards.
        for (int i = 0; i <= vehicleMeshObjs.Length - 1; i++)
        {
            vehicleMeshObjs[i].SetActive(false);
            Nitrous[i].SetActive(false);
        }
        vehicleMeshObjs[vehicleIndex].SetActive(true);
        Nitrous[vehicleIndex].SetActive(true);
        showvehicleINFO();
    }
    /// <summary>
    /// From 0 the index drops to -1 and wraps to the last element.
    /// </summary>
    private void showPreviousvehicle()
    {
        vehicleIndex--;
        if (vehicleIndex < 0)
        {
            vehicleIndex = vehicleMeshObjs.Length - 1;
        }
        for (int i = 0; i <= vehicleMeshObjs.Length - 1; i++)
        {
            vehicleMeshObjs[i].SetActive(false);
            Nitrous[i].SetActive(false);
        }
        vehicleMeshObjs[vehicleIndex].SetActive(true);
        Nitrous[vehicleIndex].SetActive(true);
        showvehicleINFO();
    }

    /// <summary>
    /// The purchase flag read with GetInt defaults to 0 when never set, which counts as locked.
    /// Indices above 5 leave the display unchanged.
    /// </summary>
    public void showvehicleINFO()
    {
        switch (vehicleIndex)
        {
            case 0:
                headingText.text = "Select Player ";
                vehicleNameText.text = "vintage cutlass ::   Speed 80km/h";
                vehiclePriceDisplayText.text = "FREE ";
                playButton.SetActive(true);
                buyButton.SetActive(false);
                // Vehicle 0 is free and is saved without a flag check.
                PlayerPrefs.SetInt("VehicleIndex",0);
                break;

            case 1:
                headingText.text = "Select Player ";
                vehicleNameText.text = "Miltry car  ::   Speed 90km/h";
                vehiclePriceDisplayText.text = "1000 ";

                if (PlayerPrefs.GetInt("isPlayer1Purchased", 0) == 1)
                {
                    // An owned vehicle shows "UnLocked" instead of its price and becomes the saved
                    // choice.
                    vehiclePriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("VehicleIndex",1);

                }
                else
                {
                    // Locked: only Buy is available and "VehicleIndex" stays unchanged.
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }
                break;

            case 2:
                headingText.text = "Select Player ";
                vehicleNameText.text = "Max Rig  ::   Speed 110km/h";
                vehiclePriceDisplayText.text = "3000 ";

                if (PlayerPrefs.GetInt("isPlayer2Purchased", 0) == 1)
                {
                    vehiclePriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("VehicleIndex", 2);

                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            case 3:
                headingText.text = "Select Player ";
                vehicleNameText.text = "Name : DDD";
                vehiclePriceDisplayText.text = "4000 ";

                if (PlayerPrefs.GetInt("isPlayer3Purchased", 0) == 1)
                {
                    vehiclePriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("VehicleIndex", 3);


                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            case 4:
                headingText.text = "Select Player ";
                vehicleNameText.text = "Name : EEE";
                vehiclePriceDisplayText.text = "5000 ";
                if (PlayerPrefs.GetInt("isPlayer4Purchased", 0) == 1)
                {
                    vehiclePriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("VehicleIndex", 4);


                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            case 5:


                headingText.text = "Select Player ";
                vehicleNameText.text = "Name : FFF";
                vehiclePriceDisplayText.text = "7000 ";
                if (PlayerPrefs.GetInt("isPlayer5Purchased", 0) == 1)
                {
                    vehiclePriceDisplayText.text = "UnLocked ";
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("VehicleIndex", 5);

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
    /// Checks affordability and opens the popup; coins and purchase flags are not changed here.
    /// Index 0 and out-of-range indices do nothing.
    /// </summary>
    private void purchaseVehicle()
    {
        switch (vehicleIndex)
        {

            case 1:
                // With 3500 coins at index 2, 3500 >= 3000 passes and the popup opens with cost
                // 3000. With 2500 coins the insufficient-coins panel appears and the selection
                // menu stays open.
                if (TotalCoins.Static.totalCoins >= 1000)
                {
                    // The price is set before activation, so it is in place when the popup turns
                    // on.
                    buyPopUPForVehicles.PlayerCost = 1000;
                    buyPopUp.SetActive(true);
                    vehicleSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);
                    
                }


                break;

            case 2:
                if (TotalCoins.Static.totalCoins >= 3000)
                {
                    buyPopUPForVehicles.PlayerCost = 3000;
                    buyPopUp.SetActive(true);
                    vehicleSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);
                }

                break;
            case 3:
                if (TotalCoins.Static.totalCoins >= 4000)
                {
                    buyPopUPForVehicles.PlayerCost = 4000;
                    buyPopUp.SetActive(true);
                    vehicleSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);


                }


                break;
            case 4:
                if (TotalCoins.Static.totalCoins >= 5000)
                {
                    buyPopUPForVehicles.PlayerCost = 5000;
                    buyPopUp.SetActive(true);
                    vehicleSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);
                    

                }

                break;
            case 5:
                if (TotalCoins.Static.totalCoins >= 6000)
                {
                    buyPopUPForVehicles.PlayerCost = 6000;
                    buyPopUp.SetActive(true);
                    vehicleSelectionMenu.SetActive(false);

                }
                else
                {
                    UnsufficentCoinsForPlayerselection.SetActive(true);
                  
                }
                break;

            default:
                break;
        }



    }

}
