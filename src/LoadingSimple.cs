using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSimple : MonoBehaviour {

    public GameObject LoadingPanel;

    public GameObject RcCamera;
    public GameObject RCanvas;
    private RCC_Camera Unpause;
    private PosuePanel Backbt;

    private int RestartCount=0;
    private int GameOverCount = 0;

    
    // Update is called once per frame
    void Update () {
        // Counts down one step per frame, so the load runs about 60 frames after Restart. This
        // gives the loading panel and indicator time to show first.
        if (RestartCount > 1)
        {
            RestartCount--;
        }
        else if (RestartCount == 1)
        {
            // Unpauses and cleans up the camera, and leaves the pause menu before reloading, so
            // the next scene does not start paused.
            Unpause = RcCamera.GetComponent<RCC_Camera>();
            Backbt = RCanvas.GetComponent<PosuePanel>();
            Unpause.UnPauseScene();
            Unpause.Distroy();
            Backbt.BackButtonClick();
            UnityEngine.SceneManagement.SceneManager.LoadScene("TruckSim");
            Handheld.StopActivityIndicator();

        }

        if (GameOverCount > 1)
        {
            GameOverCount--;
        }
        else if (GameOverCount == 1)
        {
           
            // Backbt is fetched but not used on this path.
            Unpause = RcCamera.GetComponent<RCC_Camera>();
            Backbt = RCanvas.GetComponent<PosuePanel>();
            Unpause.UnPauseScene();
            UnityEngine.SceneManagement.SceneManager.LoadScene("Gerag");
            Handheld.StopActivityIndicator();

        }

    }

    public void Restart() {
       
        // 60 frames of delay; see Update.
        RestartCount = 60;
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        LoadingPanel.SetActive(true);

    }

    public void GoToMain()
    {
        
        GameOverCount = 60;
       
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        LoadingPanel.SetActive(true);
    }}
