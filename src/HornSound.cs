/*
 * Drives one AudioSource for both looping background music and the horn. Music starts only when
 * GetOnOffMusic returns 0, and BackgroundMusicChange steps through BackgroundMusic. The horn clip
 * is picked by the selected car index and, while the pointer is held, plays at most once every
 * four seconds. GamePoused flips mute on the shared source, so music and horn go silent together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HornSound : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    AudioSource _audio;
    public AudioClip[] Sounds = new AudioClip[4];

    public AudioClip[] BackgroundMusic = new AudioClip[4];
    private int crntMusic = 0;
    private int crntHorn;


    private bool pressing;
    private bool HornOn;




    public void OnPointerDown(PointerEventData eventData)
    {
        pressing = true;
    }



    public void GamePoused()
    {
        if (_audio)
        {
            _audio.mute = !_audio.mute;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        pressing = false;
    }
    void Start()
	{
        crntHorn = PlayerPrefManager.GetSelectedCar();
        HornOn = false;
        _audio = GetComponent<AudioSource>();


        if (PlayerPrefManager.GetOnOffMusic() == 0)
        {
            PlayMusic();
        }
         

    }
    public void BackgroundMusicChange()
    {
        if (PlayerPrefManager.GetOnOffMusic() == 0)
        {
            _audio.Stop();
            crntMusic += 1;
            PlayMusic();
        }


    }
    private void PlayMusic()
    {
        _audio.loop = true;
        // Wraps after the increment in BackgroundMusicChange: with four clips, index 3 becomes 4
        // and then 0.
        if (crntMusic == BackgroundMusic.Length)
        {
            crntMusic = 0;
        }
        _audio.clip = BackgroundMusic[crntMusic];
        _audio.Play();

    }


	void Update () 
    {
        if(pressing)
        {
            if (!HornOn)
            {
                // Latched before the horn plays and cleared by HornOff after four seconds, so a
                // held press does not restart the clip every frame.
                HornOn = true;
                StartCoroutine(HornOff());
                _audio.PlayOneShot(Sounds[crntHorn]);
            }
        }

                
	}

    IEnumerator HornOff()
    {
        yield return new WaitForSeconds(4);
        HornOn = false;
    }



}
