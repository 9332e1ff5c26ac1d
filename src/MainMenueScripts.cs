/*
 * Runs the main menu audio and two on/off toggles. The menu-sound preference mutes the looping
 * Sounds[1] music and the Sounds[0] click, and picks which of the two Buton objects is shown. The
 * gameplay-music preference picks which BgBtn is shown, and it is the value HornSound reads before
 * starting music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainMenueScripts : MonoBehaviour {
    private AudioSource audio;
    public AudioClip[] Sounds = new AudioClip[2];
    public GameObject[] Buton = new GameObject[2];
    public GameObject[] BgBtn = new GameObject[2];

    void Start()
    {
        BgBtn[PlayerPrefManager.GetOnOffMusic()].SetActive(true);
        audio = GetComponent<AudioSource>();
        audio.loop = true;
        Play();

        if (PlayerPrefManager.GetMainOnOffMusic() == 1)
        {
            audio.mute = true;
        }
        Buton[PlayerPrefManager.GetMainOnOffMusic()].SetActive(true);
    }

    void Play()
    {
        audio.clip = Sounds[1];
        audio.Play();
        audio.loop = true;
    }

    public void MusicOnOf()
    {
        audio.mute = !audio.mute;
        // The button for the old value is hidden before the preference is flipped, and then the
        // one for the new value is shown; reversing this order would hide the wrong button.
        Buton[PlayerPrefManager.GetMainOnOffMusic()].SetActive(false);
        PlayerPrefManager.SetMainOnOffMusic();
        Buton[PlayerPrefManager.GetMainOnOffMusic()].SetActive(true);
    }
    public void ButtonClickSound()
    {
        if (PlayerPrefManager.GetMainOnOffMusic() == 0)
        {
            audio.PlayOneShot(Sounds[0]);
        }

    }
    public void GameplayMusicOnOFf()
    {
        BgBtn[PlayerPrefManager.GetOnOffMusic()].SetActive(false);
        PlayerPrefManager.SetOnOffMusic();
        BgBtn[PlayerPrefManager.GetOnOffMusic()].SetActive(true);
    }
}
