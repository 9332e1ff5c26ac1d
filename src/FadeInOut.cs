/*
 * Drives the title screen: fades a panel out on start, blinks a tap-to-start prompt from a
 * per-frame counter, and swaps to the garage and main screens when the start button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FadeInOut : MonoBehaviour
{
    public Image fadePanel;
    private Color colorToFadeTo;
     public float fadeTime = 3f;

    public GameObject garageScreen;
    public GameObject mainScreen;
    public GameObject tapetoStartOnoff;
    public GameObject Fademanager;
    private bool On = true;
    private int count;
    private bool off;
    private bool onOff = true;
    // Use this for initialization
    void Start()
    {
        fadeInOutCon();
    }

    void fadeInOutCon()
    {
            colorToFadeTo = new Color(1, 1, 1, 0);
            // Targets transparent white over fadeTime seconds, ignoring time scale and fading
            // alpha.
            fadePanel.CrossFadeColor(colorToFadeTo, fadeTime, true, true);
    }

    void onTap()
    {
        
        // Frame cycle: the prompt turns on while count is below 30 and off once it passes 30, and
        // count wraps after 60. The On and off flags make each toggle fire once per cycle.
        if(count < 30)
        {
            if (On == true)
            {
                On = false;
                off = true;
                tapetoStartOnoff.SetActive(true);
                Debug.Log("on");

            }
        }
        else if(count > 30 && off == true)
        {
            On = true;
            off = false;
            tapetoStartOnoff.SetActive(false);
            Debug.Log("off");
        }
        if(count > 60)
        {
            count = 0;
           Debug.Log("reset");
        }
        count++;
    }

  
    // Update is called once per frame
    void Update()
    {
        
            onTap();
        
        
    }

    public void GameStartBtnClick()
    {
        garageScreen.SetActive(true);
        mainScreen.SetActive(true);
        Fademanager.SetActive(false);
    }
}
