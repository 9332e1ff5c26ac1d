using UnityEngine;
using System.Collections;

public class TestPause : MonoBehaviour {

    public void Pause(bool Paused)
    {
        if (Paused)
        {
            StartCoroutine(WaitForSec());
        }
        else
        {
            StopAllCoroutines();
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the pause lands one second later. Unpausing is
    /// immediate and drops a pause that is still waiting.
    /// </summary>
    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
    }
}
