// Stand-in for the AdMob ad service, which is not rebuilt: it shows no ads and only says which call
// arrived.
using System;
using UnityEngine;

public class AdMob : MonoBehaviour
{
    public static AdMob Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ReloadNormalBanner()
    {
        Console.WriteLine("[AdMob] ReloadNormalBanner");
    }

    public void ShowInterstitialBanner()
    {
        Console.WriteLine("[AdMob] ShowInterstitialBanner");
    }
}
