/*
 * Manages the in-game pause and end-of-mission panels. Each frame, Update opens the panel once
 * when Escape is pressed or when ScoreUpdater reports game over, toggles the music mute through
 * HornSound, and shows an interstitial ad a second later. BackButtonClick clears the latch and
 * toggles the mute back. CurrentStatus picks which GameOverWinnD panel is shown, and a watched
 * rewarded video resets the car's hits and restores the back button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PosuePanel : MonoBehaviour {

	public GameObject WatchAd;
	public GameObject GamePlayB;
	public GameObject PausePanel;
	public GameObject PauseButton;
	public GameObject ControlPanel;
	public GameObject MainPanel;
	public GameObject Restartbtn;
	public GameObject CrntCashPanel;
	public GameObject StarsButtons;

    public GameObject BgSounMang;
    private HornSound BgSoundOnOff;

	public GameObject nextJobBtn;
    public GameObject[] GameOverWinnD = new GameObject[4];
    public GameObject backbtn;

    private bool isGameOver;
    private ScoreUpdater checkWin;

    /// <summary>
    /// This latch keeps Update from reopening the panel every frame; only BackButtonClick clears
    /// it.
    /// </summary>
    private bool EscapeButtonClick ;
   void Start () {
        StartCoroutine(GamePlay());
        BgSoundOnOff = BgSounMang.GetComponent<HornSound>();
        checkWin = GetComponent<ScoreUpdater>();
        isGameOver = false;
        
    }

    IEnumerator waitForAd()
    {
        yield return new WaitForSeconds(1);
       
        GoogleAdsManager.Instance.ShowInterstitial();

    }
    IEnumerator GamePlay()
    {
        yield return new WaitForSeconds(11);
        GamePlayB.SetActive(true);
    }
    void Update()
    {
        

        if (!EscapeButtonClick)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                EscapeButtonClick = true;
                PouseButtonClick();
                // GamePoused toggles mute rather than setting it, so each call here must be
                // matched by the call in BackButtonClick.
                BgSoundOnOff.GamePoused();
                StartCoroutine(waitForAd());
            }
            else if (checkWin.getGameOver() && !isGameOver)
            {
                EscapeButtonClick = true;
                GameStatusCheck();
                BgSoundOnOff.GamePoused();
                StartCoroutine(waitForAd());
            }



        }
        if (UnityAdsManager.Instance.isVideoWatched)
        {
            // The flag is cleared first so that the reward is applied on one frame only.
            UnityAdsManager.Instance.isVideoWatched = false;

            WatchAd.SetActive(false);
            GameObject CurrentCar = GameObject.FindGameObjectWithTag("Car");
            CoinCollector coinCollector = CurrentCar.GetComponent<CoinCollector>();
            coinCollector.ResetHits();
            backbtn.SetActive(true);
        }
    }
    public void WatchAdBtnClick()
    {


        UnityAdsManager.Instance.ShowUnityRewardedVideoAd();
    }


	

  private  void GameStatusCheck()
    {
        // Zero stars counts as a failure and any positive count as a win.
        int currentStars = checkWin.GetMissionStars();

        if(currentStars == 0)
        {
            MissionFailedPanel();
        }
        if(currentStars > 0)
        {
            GameWinPanel();
        }
    }

	private void CurrentStatus(int index)
	{

		// Shows only the element at index and hides the rest. Callers use 0 for pause, 1 for a
		// failure with the ad offer, 2 for a win, and 3 and 4 for the hit-based failures.
		for (int i = 0; i < GameOverWinnD.Length; i++) 
		{
			if (i != index) {
				GameOverWinnD [i].SetActive (false);
			} else {
				GameOverWinnD [i].SetActive (true);
			}

		}
			

	}
    private void MissionFailedPanel()
    {
        GameObject CurrentCar = GameObject.FindGameObjectWithTag("Car");
        CoinCollector coinCollector = CurrentCar.GetComponent<CoinCollector>();

        // Hit counts of -1 and -2 select their own failure panels without the ad offer; any other
        // value offers a rewarded video to continue.
        if (coinCollector.GetHits() == -1) {


			CurrentStatus(3);
			WatchAd.SetActive (false);
			showStars ();
		}
		else if (coinCollector.GetHits() == -2) {
			showStars ();
			CurrentStatus(4);
			WatchAd.SetActive (false);
		} 
		else {
            WatchAd.SetActive(true);
			CurrentStatus(1);
		}
		MainPanel.SetActive (true);
		nextJobBtn.SetActive (false);
        backbtn.SetActive(false);
    }

	private void showStars()
	{
		StarsButtons.SetActive (true);
		LevelButton lvlBtn = StarsButtons.GetComponent<LevelButton> ();
		// Enables the first N star objects, where N is the stored mission stars; with 2 stars,
		// stars[0] and stars[1] turn on.
		for (int i = 0; i < checkWin.GetMissionStars (); i++) {
			lvlBtn.stars [i].SetActive (true);
		}
	}
    private void GameWinPanel()
    {
		WatchAd.SetActive (false);
		Restartbtn.SetActive (false);
		CrntCashPanel.SetActive (true);
		CurrentStatus(2);
        MainPanel.SetActive(true);

        backbtn.SetActive(false);
        // for more then one level
        if (PlayerPrefManager.GetSelectedCar() <= 1 && PlayerPrefManager.GetSelectedMission() < 1)
        {
            // Cars 0 and 1 get this button only on mission 0. Higher cars get it on missions 0 to
            // 4, so car 2 shows it on mission 4 but not on mission 5.
            nextJobBtn.SetActive(true);
        }
        else if (PlayerPrefManager.GetSelectedCar() > 1 && PlayerPrefManager.GetSelectedMission() < 5)
        {
            nextJobBtn.SetActive(true);
        }
        else
        {
            nextJobBtn.SetActive(false);
        }
        showStars();
    }
    public void PouseButtonClick()
    {

		WatchAd.SetActive (false);

		nextJobBtn.SetActive (false);
		MainPanel.SetActive (true);

		CurrentStatus(0);


    }
    public void BackButtonClick()
    {
         EscapeButtonClick = false;
         MainPanel.SetActive(false);
         BgSoundOnOff.GamePoused();

    }

	public void ShowControlPanel()
	{
		ControlPanel.SetActive (true);
	}

	public void BackToPausePanel()
	{
        // The control choice is saved through PlayerPrefManager before the control panel closes.
        PlayerPrefManager.ControlChanged();
		ControlPanel.SetActive (false);
	}
}
