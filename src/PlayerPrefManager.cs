/*
 * Wraps PlayerPrefs as the game's saved state: selected mission and car, missions completed, cash,
 * stars, bought cars and sound toggles. PlayerPrefs.GetInt returns 0 for a missing key, so every
 * counter starts at 0 and every accumulator adds onto that.
 */
using UnityEngine;
 
public static class PlayerPrefManager {
 
    public static void SetSelectedMission(int CurrentMission)
    {
	    PlayerPrefs.SetInt("SelectedMission", CurrentMission);
    }
    public static int GetSelectedMission()
    {
        return PlayerPrefs.GetInt("SelectedMission");
    }

    public static void SetTotalMissionsDone()
    {
        // Read-increment-write, e.g. 2 stored becomes 3.
        int MissionsDone = PlayerPrefs.GetInt("MissionsDone");
        MissionsDone = MissionsDone + 1;
        PlayerPrefs.SetInt("MissionsDone" , MissionsDone);
    }

    public static int GetTotalMissionDone()
    {
        return PlayerPrefs.GetInt("MissionsDone");
    }
    
    public static void SetCurrentCash(int Reward)
    {
        // Adds onto the stored total; RemainingCash below overwrites it instead.
        int OldCash = PlayerPrefs.GetInt("CurrentCash");
        OldCash = OldCash + Reward;
        PlayerPrefs.SetInt("CurrentCash", OldCash);
    }

    public static int GetCurrentCash()
    {
        return PlayerPrefs.GetInt("CurrentCash");
    }

    public static void RemainingCash(int Cash)
    {
        PlayerPrefs.SetInt("CurrentCash", Cash);
    }

    public static void SetTotalStarsGet(int Stars)
    {
        // Running star total across missions, separate from each mission's own entry under
        // MissioStars keys.
        int TempStar = PlayerPrefs.GetInt("CurrentStars");
        TempStar += Stars;
        PlayerPrefs.SetInt("CurrentStars", TempStar);
    }

    public static int GetTotalStars()
    {
        return PlayerPrefs.GetInt("CurrentStars");
    }

    public static void ControlChanged()
    {
        // Sets the flag to 1; nothing here clears it.
        PlayerPrefs.SetInt("ChangeControl", 1);
    }
    /// <summary>
    /// The key comes from the saved mission, so set the mission before saving stars.
    /// </summary>
    public static void SetStarsOnCrntMission(int Stars)
    {
        int MissionIndex = GetSelectedMission();
        // Overwrites, so replaying a mission replaces its earlier stars; mission 2 writes
        // MissioStars2.
        PlayerPrefs.SetInt("MissioStars" + MissionIndex,  Stars);
    }

    public static int GetStarsOnCrntMission(int CrntMission)
    {
        return PlayerPrefs.GetInt("MissioStars" + CrntMission);
    }

    public static void SetCarBought(int CarIndex)
    {
        PlayerPrefs.SetInt("Car" + CarIndex,  1 );
    }

    public static bool GetCarBought(int CarIndex)
    {
        // Only the exact value 1 counts as bought; a missing key reads 0.
        if(PlayerPrefs.GetInt("Car" + CarIndex) == 1)
        {
            return true;
        }

        return false;
    }

    public static void SetSelectedCar(int index)
    {
        PlayerPrefs.SetInt("SelectedCar", index);
    }

    public static int GetSelectedCar()
    {
      return  PlayerPrefs.GetInt("SelectedCar");
    }

    public static void SetOnOffMusic()
    {
        // A missing key reads 0, so the first toggle stores 1; after that the value alternates
        // between 0 and 1.
        if (PlayerPrefs.GetInt("BgMusic") == 1)
        {
            PlayerPrefs.SetInt("BgMusic", 0);
        }
        else
        { 
            PlayerPrefs.SetInt("BgMusic", 1);
        }
    }

    public static int GetOnOffMusic()
    {
       return PlayerPrefs.GetInt("BgMusic");
    }

    public static void SetMainOnOffMusic()
    {
        // Same toggle as BgMusic, kept under SoundMain.
        if (PlayerPrefs.GetInt("SoundMain") == 1)
        {
            PlayerPrefs.SetInt("SoundMain", 0);
        }
        else
        { 
            PlayerPrefs.SetInt("SoundMain", 1);
        }
    }

    public static int GetMainOnOffMusic()
    {
       return PlayerPrefs.GetInt("SoundMain");
    }
 
}
