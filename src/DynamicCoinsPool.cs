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

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// An inactive coin, from the scene's ObjectPool.
    /// </summary>
    public GameObject GetSilverCoin()
    {
        return ObjectPool.current.GetObject(silverCoin);
    }
}
