// Stand-in for the ad service's script (mobile ads): it shows no ad and only says what was asked.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void HideBanner() => print("ad: hide banner");

    public void showBanner() => print("ad: show banner");

    public void showInterstitial() => print("ad: show interstitial");
}
