using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of silver coins for CoinCtrl.
/// </summary>
public class DynamicCoinsPool : MonoBehaviour
{
    public static DynamicCoinsPool instance;

    /// <summary>
    /// The coin prefab, with its CoinPrice.
    /// </summary>
    public GameObject silverCoin;

    List<GameObject> silverCoins = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// An inactive coin; a new one is instantiated when all are in use.
    /// </summary>
    public GameObject GetSilverCoin()
    {
        silverCoins.RemoveAll(coin => coin == null);
        GameObject freeCoin = silverCoins.Find(coin => !coin.activeSelf);
        if (freeCoin == null)
        {
            freeCoin = Instantiate(silverCoin);
            freeCoin.SetActive(false);
            silverCoins.Add(freeCoin);
        }
        return freeCoin;
    }
}
