/*
 * Keeps the player's currency on one static instance, reading it from PlayerPrefs in Awake and
 * writing it back after each AddCurrency call.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{
    public static ShopController Instance;

    public static string currencySaveKey = "Currency";

    public int currency;

    void Awake()
    {
        Instance = this;

        // Returns 0 when no currency has been saved yet.
        currency = PlayerPrefs.GetInt(currencySaveKey);
    }

    #region Currency

    public void AddCurrency(int value)
    {
        currency += value;
        PlayerPrefs.SetInt(currencySaveKey, currency);
    }

    #endregion
}
