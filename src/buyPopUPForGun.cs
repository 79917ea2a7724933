using UnityEngine;

/// <summary>
/// The buy popup of the gun menu. Gunselection sets PlayerCost before it shows the popup; Yes pays
/// it and unlocks the gun at Gunselection.GunIndex, No only closes the popup.
/// </summary>
public class buyPopUPForGun : MonoBehaviour
{
    public static int PlayerCost;

    public Gunselection gunselection;

    public void OnButtonClick(string ButtonName)
    {
        switch (ButtonName)
        {
            case "Yes":
                SoundController.Static.PlayClickSound();
                TotalCoins.Static.totalCoins -= PlayerCost;
                PlayerPrefs.SetInt("isPlayer" + Gunselection.GunIndex + "Purchased", 1);
                gunselection.buyPopUp.SetActive(false);
                gunselection.GunSelectionMenu.SetActive(true);
                gunselection.showGunINFO();
                break;
            case "No":
                SoundController.Static.PlayClickSound();
                gunselection.buyPopUp.SetActive(false);
                gunselection.GunSelectionMenu.SetActive(true);
                break;

            default:
                break;
        }
    }
}
