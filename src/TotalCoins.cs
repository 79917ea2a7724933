using UnityEngine;

/// <summary>
/// The player's coin balance. Static is the one in the scene, set in Awake.
/// </summary>
public class TotalCoins : MonoBehaviour
{
    public static TotalCoins Static;

    public int totalCoins;

    void Awake()
    {
        Static = this;
    }
}
