/*
 * Plays looping garage music from Sounds[1] and a click from Sounds[0], and mutes the source when
 * the SoundMain preference is 1. The back button plays the click and loads the main menu one
 * second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class GerageSound : MonoBehaviour
{
    private AudioSource audio;
    public AudioClip[] Sounds = new AudioClip[2];
    // Use this for initialization
     void Start()
    {
        audio = GetComponent<AudioSource>();
        audio.loop = true;
        Play();

        if(PlayerPrefs.GetInt("SoundMain") == 1)
        {
            audio.mute = true;
        }
    }

    void Play()
    {
        audio.clip = Sounds[1];
        audio.Play();
        audio.loop = true;
    }

    public void ButtonClickSound()
    {
        if(PlayerPrefs.GetInt("SoundMain") == 0)
        {
            audio.PlayOneShot(Sounds[0]);
        }
    }
    public void AudioMute()
    {
        audio.mute = true;
    }
    public void BackButtonClick()
    {
        if (PlayerPrefs.GetInt("SoundMain") == 0)
        {
            audio.PlayOneShot(Sounds[0]);
        }
        // The one-second wait lets the click play before the scene load removes this source.
        StartCoroutine(WaitForSec());
    }
    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(1);

        SceneManager.LoadScene("MainMenu");
    }
   

}
