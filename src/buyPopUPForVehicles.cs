using UnityEngine;

/// <summary>
/// The buy popup of the vehicle menu. Playerselection sets PlayerCost before it shows the popup.
/// </summary>
public class buyPopUPForVehicles : MonoBehaviour
{
    public static int PlayerCost;
}
