/*
 * Loads the garage, main menu or mission scene by name; each name must be in the build's scene
 * list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGeragScene : MonoBehaviour {

    public void GerageScene()
    {
        SceneManager.LoadScene("Gerag");
    }

    public void MainMenuScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
    public void MissionScene()
    {
        SceneManager.LoadScene("TruckSim");
    }
}
