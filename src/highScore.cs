/*
 * Shows and changes the cash balance in the garage. A watched rewarded video passes 20 to
 * SetCurrentCash and refreshes the text, and the ad button is enabled only while a video is ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class highScore : MonoBehaviour {


    public Text cash;
    public Button WatchAddBtn;
    private SelectCar selectCar;
    private bool WatchAdBtn = true;
    void Start () {

       CurrentCash();
        selectCar = GetComponent<SelectCar>();

    }

    void CurrentCash()
    {
        cash.text = string.Empty + PlayerPrefManager.GetCurrentCash();
    }


    public void FreeCashBtnClick()
    {

        UnityAdsManager.Instance.ShowUnityRewardedVideoAd();
    }

    private void Update()
    {


        if (UnityAdsManager.Instance.isVideoWatched)
        {
        
            PlayerPrefManager.SetCurrentCash(20);
            cash.text = string.Empty + PlayerPrefManager.GetCurrentCash();



            UnityAdsManager.Instance.isVideoWatched = false;
        }

        if (UnityAdsManager.Instance.isVideoReady)
        {
            WatchAddBtn.interactable = true;
        }
        else
        {
            WatchAddBtn.interactable = false;
        }
    }
    public void BuybtnClick()
    {
       // BuyTruck returns 0 when nothing was bought, so the balance is written back unchanged.
       // With 1200 cash and a price of 1000, it becomes 200.
       int price =  selectCar.BuyTruck();
       int crntCash = PlayerPrefManager.GetCurrentCash();
        crntCash -= price;
         PlayerPrefManager.RemainingCash(crntCash);
       CurrentCash();


    }


}
