/*
 * Toggles mute on this object's AudioSource and plays the engine clip on every other EngineStart
 * call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlaymodeSound : MonoBehaviour
{

    private AudioSource audio;
    public AudioClip Sounds;

    private bool engineSart = true;


    // Use this for initialization
    void Start()
    {

        audio = GetComponent<AudioSource>();

    }

    public void SoundOnOF()
    {

        audio.mute = !audio.mute;
    }
    public void ButtonClickSound()
    {

    }

    public void EngineStart()
    {
        // engineSart starts true, so the first call is silent, the second plays the clip, and so
        // on.
        if (!engineSart)
        {
            audio.PlayOneShot(Sounds);
        }
        engineSart = !engineSart;
    }

}
