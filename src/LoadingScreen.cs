/*
 * Hides the free cash panel, then runs two timed coroutines side by side. One shows an
 * interstitial ad after one second. The other loads the TruckSim scene after five seconds, behind
 * a loading panel and activity indicator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {
    
    public GameObject LoadingPanel;
    public GameObject FreeCashPanel;

    public void StartLoading()
    {
        FreeCashPanel.SetActive(false);
        StartCoroutine(WaitForSec());
        StartCoroutine(waitForAd());
    }   
    
    IEnumerator waitForAd()
    {
        yield return new WaitForSeconds(1f);
        GoogleAdsManager.Instance.ShowInterstitial();
    }
    

    IEnumerator WaitForSec()
    {   Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        LoadingPanel.SetActive(true);
        // The five-second wait overlaps the ad, which starts at one second.
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("TruckSim");
        Handheld.StopActivityIndicator();

        
        
    }
}
