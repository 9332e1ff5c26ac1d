/*
 * Handles the menu buttons for sharing, rating and opening the developer's store page, and shows
 * an interstitial ad 0.3 seconds after the play button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class RateShareMore : MonoBehaviour {

    public void ShareNow()
    {
        // The shared text reports the player's current cash as the best score, followed by the
        // store link.
        SocialNetworks.ShareURL("PK Bus Transport Simulator " + "\nMy Best Score: " + PlayerPrefManager.GetCurrentCash() + "\n\nDownload Now for Free!", "https://play.google.com/store/apps/details?id=com.example.pkbus.transport.simulator");



    }
    public void CurrentRateNow()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pkbus.transport.simulator");
    }
    public void MoreGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio");
    }
    public void PlaybtnInter()
    {
        StartCoroutine(waitForAd());
    }

   
    IEnumerator waitForAd()
    {
        yield return new WaitForSeconds(0.3f);
        GoogleAdsManager.Instance.ShowInterstitial();
    }
}
