/*
 * Holds the on-screen state of one mission: cash text, stop counter, life icons, wait counter and
 * stars earned. UpdateScore stores the stars, pays any reward and sets the game-over flag that
 * PosuePanel polls to open its end panel. RestGame clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreUpdater : MonoBehaviour {

    public Text cashTxt;
    public GameObject[] LifesRemaning = new GameObject[3];
    private bool Uwin;
    private bool Gameover;
    public Text WaitCounter;
    public Text LevelText;
    private int countStops = 0;
    private int crntCash = 0;
    public Text CrntLevelCashText;
    private int TotalStarsGet = 0;
    public AudioSource Shitman;
    private bool stop ;
    private AudioSource audio;
    public AudioClip Sounds;
    // Use this for initialization
    void Start () {
        Shitman = GetComponent<AudioSource>();

        audio = GetComponent<AudioSource>();
		cashTxt.text = string.Empty + crntCash;
		CurrntStops();
		stop = false;
       

    }

    public void PersonHit()
    {
        Shitman.Play();
    }

    public void TempCashShow()
    {
        // Only the local display total rises by 225; the stored cash is not changed here.
        crntCash += 225;
        cashTxt.text = string.Empty + crntCash;
    }

    public void CurrntStops()
    {
		// The counter is written before it is incremented, so the call in Start shows 0 : 4 (or 0
		// : 1 after mission 1), and the next call shows 1.
		if (PlayerPrefManager.GetSelectedMission () <= 1) 
		{
			LevelText.text = string.Empty + countStops + " : " +  4;
		} else {
			LevelText.text = string.Empty + countStops + " : " +  1;
		}
		
        countStops += 1;
    }



  

    public void ShowLifesReamaining(int lifes)
    {

        // All icons are hidden first, then the first lifes are shown; a value of 2 shows icons 0
        // and 1.
        for (int i = 0; i < LifesRemaning.Length;i++)
        {
            LifesRemaning[i].SetActive(false);
        }
        for (int i = 0; i < lifes; i++)
        {
            LifesRemaning[i].SetActive(true);
        }
    }
    public void ShowWaitCounter(int counter)
   {
       // A negative counter blanks the text.
       if (counter >= 0)
        {
            WaitCounter.text = string.Empty + counter;
        }
       else
       {
            WaitCounter.text = string.Empty;
       }
   }

   public void UpdateScore(int Stars)
    {
        
        TotalStarsGet = Stars;
        CheckMissionReward(Stars);
        SetGameOver();
    }

    private void CheckMissionReward(int Stars)
    {
        // Only an improvement on the saved stars pays out, at 300 per new star. With 1 saved and 3
        // earned there are 2 new stars and 600 cash; earning 1 again pays nothing.
        if(PlayerPrefManager.GetStarsOnCrntMission(PlayerPrefManager.GetSelectedMission()) < Stars)
        {
            int NewStars = Stars - PlayerPrefManager.GetStarsOnCrntMission(PlayerPrefManager.GetSelectedMission());
            PlayerPrefManager.SetStarsOnCrntMission(Stars);
            PlayerPrefManager.SetCurrentCash(NewStars * 300);
            CrntLevelCashText.text = "Total Cash : 900\n Cash Earned : " + NewStars * 300 + "\nCar Repaired Cost : " + (900 - NewStars * 300);
            cashTxt.text = string.Empty + PlayerPrefManager.GetCurrentCash();
        }

    }
    public int GetMissionStars()
    {
        return TotalStarsGet;
    }

    public void SetGameOver()
    {
        Gameover = true;
    }
    public bool getGameOver()
    {
        return Gameover;
    }
    public void RestGame()
    {
        Gameover = false;
    }
}
