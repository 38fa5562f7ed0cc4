/*
 * Drives one interstitial ad through the shared SaveIntertetial preference, polled every frame. At
 * 1 it creates and loads an ad and sets the value to 2 once loading finishes. At 3 it shows the ad
 * and sets the value to 0, and closing the ad destroys it.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

// Answers the scripts' SaveIntertetial protocol: 1 asks for an ad, 2 says it is ready, 3 says show it.
public class PublicidadIntersticial : MonoBehaviour
{
    public string idIntersticial = "YOUR_INTERSTITIAL_ID";
    private InterstitialAd intersticial;
    private bool cargando;

    void Update()
    {
        if (PlayerPrefs.GetInt("SaveIntertetial") == 1 && !cargando)
        {
            // cargando stops a second request on each later frame while the value is still 1; only
            // the load callback clears it.
            cargando = true;
            intersticial = new InterstitialAd(idIntersticial);
            intersticial.OnAdLoaded += AnuncioCargado;
            intersticial.OnAdClosed += AnuncioCerrado;
            intersticial.LoadAd(new AdRequest.Builder().Build());
        }
        else if (PlayerPrefs.GetInt("SaveIntertetial") == 3 && intersticial != null)
        {
            intersticial.Show();
            PlayerPrefs.SetInt("SaveIntertetial", 0);
        }
    }

    void AnuncioCargado(object sender, EventArgs args)
    {
        cargando = false;
        PlayerPrefs.SetInt("SaveIntertetial", 2);
    }

    void AnuncioCerrado(object sender, EventArgs args)
    {
        intersticial.Destroy();
        intersticial = null;
    }
}
