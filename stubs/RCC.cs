// Stand-in for the vehicle physics package's car controller (RCC_CarControllerV3) and camera (RCC_Camera).
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public bool engineRunning = true;

    public void KillOrStartEngine()
    {
        engineRunning = !engineRunning;
        Debug.Log(engineRunning ? "[engine] on" : "[engine] off");
    }
}

public class RCC_Camera : MonoBehaviour
{
    public void UnPauseScene() => Time.timeScale = 1;
    public void Distroy() => Destroy(gameObject);
}
