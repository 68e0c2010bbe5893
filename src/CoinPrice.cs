/*
 * Holds a coin's price as a plain integer set in the Inspector.
 */
using UnityEngine;

public class CoinPrice : MonoBehaviour {
    public int price;
}
