using UnityEngine;

/// <summary>
/// The buy popup of the gun menu. Gunselection sets PlayerCost before it shows the popup.
/// </summary>
public class buyPopUPForGun : MonoBehaviour
{
    public static int PlayerCost;
}
