/*
 * Initializes the Google Mobile Ads SDK in Awake and ignores the status it returns.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using TMPro;

public class PlayMade : MonoBehaviour
{

    private void Awake()
    {
         MobileAds.Initialize(initStatus => { });
    }
    void Update()
    {

    }

    
}
