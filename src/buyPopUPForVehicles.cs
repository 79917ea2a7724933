using UnityEngine;

/// <summary>
/// The buy popup of the vehicle menu. Playerselection sets PlayerCost before it shows the popup; Yes
/// pays it and unlocks the vehicle at Playerselection.vehicleIndex, No only closes the popup.
/// </summary>
public class buyPopUPForVehicles : MonoBehaviour
{
    public static int PlayerCost;

    public Playerselection playerselection;

    public void OnButtonClick(string ButtonName)
    {
        switch (ButtonName)
        {
            case "Yes":
                SoundController.Static.PlayClickSound();
                TotalCoins.Static.totalCoins -= PlayerCost;
                PlayerPrefs.SetInt("isPlayer" + Playerselection.vehicleIndex + "Purchased", 1);
                playerselection.buyPopUp.SetActive(false);
                playerselection.vehicleSelectionMenu.SetActive(true);
                playerselection.showvehicleINFO();
                break;
            case "No":
                SoundController.Static.PlayClickSound();
                playerselection.buyPopUp.SetActive(false);
                playerselection.vehicleSelectionMenu.SetActive(true);
                break;

            default:
                break;
        }
    }
}
