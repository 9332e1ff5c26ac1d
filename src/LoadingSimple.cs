/*
 * Shows a loading panel and spinner, then after a frame countdown loads either the TruckSim scene
 * (Restart) or the Gerag scene (GoToMain). Each public method sets its counter to 60, and Update
 * counts it down to 1. At 1 it fetches the camera and pause components, unpauses the camera, and
 * then switches scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSimple : MonoBehaviour {

    public GameObject LoadingPanel;

    public GameObject RcCamera;
    public GameObject RCanvas;
    private RCC_Camera CarCamera;
    private PosuePanel PausePanel;

    private int RestartCount=0;
    private int GoToMainCount = 0;

    
    // Update is called once per frame
    void Update () {
        // From 60, the counter takes 59 decrements, so the load branch runs on the 60th Update
        // after the call.
        if (RestartCount > 1)
        {
            RestartCount--;
        }
        else if (RestartCount == 1)
        {
            CarCamera = RcCamera.GetComponent<RCC_Camera>();
            PausePanel = RCanvas.GetComponent<PosuePanel>();
            CarCamera.UnPauseScene();
            // The camera teardown and the pause-panel reset both run before the scene load is
            // requested.
            CarCamera.Distroy();
            PausePanel.BackButtonClick();
            SceneManager.LoadScene("TruckSim");
            Handheld.StopActivityIndicator();

        }

        if (GoToMainCount > 1)
        {
            GoToMainCount--;
        }
        else if (GoToMainCount == 1)
        {
           
            // PausePanel is fetched but not used on this path.
            CarCamera = RcCamera.GetComponent<RCC_Camera>();
            PausePanel = RCanvas.GetComponent<PosuePanel>();
            CarCamera.UnPauseScene();
            SceneManager.LoadScene("Gerag");
            Handheld.StopActivityIndicator();

        }

    }

    public void Restart() {
       
        RestartCount = 60;
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        LoadingPanel.SetActive(true);

    }

    public void GoToMain()
    {
        
        GoToMainCount = 60;
       
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        LoadingPanel.SetActive(true);
    }}
