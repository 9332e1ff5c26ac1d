/*
 * Exercises the driving scene through scripted commands and checks stops, lives, failures,
 * pausing, audio, rewards and unlocking. Each test calls Drive, which stores a vehicle, mission,
 * missions-done count and saved stars before starting the TruckSim scene, then clicks that
 * mission's Go button. Crash and Stop replay the moves that cost lives and finish a stop. Commands
 * passed to Do move objects, wait, click, press keys or hold buttons, and assertions read shown
 * objects, label text, components, saved preferences and logged output.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : Play
{
    /// <summary>
    /// Counts the shown life icons, so 3 means no life lost and 0 means all gone.
    /// </summary>
    static int Lives() => new[] { "Life1", "Life2", "Life3" }.Count(Shown);

    /// <summary>A saved game on that vehicle and mission, in the driving scene with the vehicle spawned.</summary>
    void Drive(int car, int mission, int done = 0, int savedStars = 0)
    {
        Begin("TruckSim", () =>
        {
            PlayerPrefManager.SetSelectedCar(car);
            PlayerPrefManager.SetSelectedMission(mission);
            PlayerPrefs.SetInt("MissionsDone", done);
            PlayerPrefManager.SetStarsOnCrntMission(savedStars);
        });
        // Mission indexes start at 0 while Go buttons are numbered from 1, so mission 2 clicks
        // Go3.
        Do($"click Go{mission + 1}");
    }

    /// <summary>
    /// Name of the object tagged Car, so Crash and Stop work for whichever vehicle Drive spawned,
    /// such as Bus1(Clone).
    /// </summary>
    static string Vehicle => GameObject.FindGameObjectWithTag("Car").name;

    static void Crash(int times)
    {
        // Each round jumps the vehicle to (15, 1, 20) and back to (0, 1, 0).
        for (int i = 0; i < times; i++) Do($"move {Vehicle} 15 1 20", $"move {Vehicle} 0 1 0");
    }

    static void Stop(int k)
    {
        // Finishes stop k: parks at z = 40·k, waits out the countdown, then walks Rider1_k and
        // LastRider1_k to x = -1.5 beside it, which removes them and restarts the engine.
        Do($"move {Vehicle} 0 1 {40 * k}", "wait 4", $"move Rider1_{k} -1.5 1 {40 * k}", $"move LastRider1_{k} -1.5 1 {40 * k}");
    }

    [Fact]
    public void GoSpawnsTheVehicleAndATrucksCargoASecondLater()
    {
        Drive(0, 0);
        // The vehicle appears at once at (0, 1, 0); the Daba-tagged object comes only after the
        // 1.1-second wait.
        Assert.Equal(new Vector3(0, 1, 0), Get("Bus1(Clone)").transform.position);
        Assert.False(Shown("Briefing1"));
        Do("wait 1.1");
        Assert.Single(GameObject.FindGameObjectsWithTag("Daba"));

        Drive(2, 2, 2);
        Assert.True(Shown("Truck1(Clone)"));
        Assert.Null(Get("Cargo1(Clone)"));
        Do("wait 1");
        Assert.Equal(new Vector3(0, 3, 0), Get("Cargo1(Clone)").transform.position);
    }

    [Fact]
    public void ParkingAtAStopCountsDownAndOpensTheNextStop()
    {
        Drive(0, 0);
        // Stop 1 is at z = 40: the countdown reads 3 half a second after parking, 2 at 1.7 s and 1
        // at 2.9 s, and by 3.7 s the stop is gone.
        Do("move Bus1(Clone) 0 1 40", "wait 0.5");
        Assert.Equal("3", Text("Wait"));
        Assert.Equal("Waiting", Part<Renderer>("Bay1_1").sharedMaterial.name);
        Do("wait 1.2");
        Assert.Equal("2", Text("Wait"));
        Do("wait 1.2");
        Assert.Equal("1", Text("Wait"));
        Assert.True(Shown("Stop1_1"));
        Do("wait 0.8");
        Assert.Null(Get("Stop1_1"));
        Assert.True(Shown("Drop1_1") && Shown("Stop1_2"));
        Assert.False(Shown("Stop1_3"));
        // 225 a stop, so four stops give 4 × 225 = 900, the total checked in the winning test.
        Assert.Equal("1 : 4", Text("Stops"));
        Assert.Equal("225", Text("Cash"));
        // 6409 = 80² + 3², so the expected z part is that of a direction 80 along z and 3 along
        // another axis.
        Assert.Equal(80 / Math.Sqrt(6409), Get("Arrow").transform.forward.z, 3);
    }

    [Fact]
    public void RidersWalkWithTheEngineOffAndTheLastOneStartsIt()
    {
        Drive(0, 0);
        Do("move Bus1(Clone) 0 1 40", "wait 4");
        Assert.Equal(1, Part<UnityEngine.AI.NavMeshAgent>("Rider1_2").speed);
        Assert.False(Part<RCC_CarControllerV3>("Bus1(Clone)").engineRunning);
        Do("move Rider1_1 -1.5 1 40");
        Assert.Null(Get("Rider1_1"));
        Assert.False(Part<RCC_CarControllerV3>("Bus1(Clone)").engineRunning);
        // Removing Rider1_1 leaves the engine off; only LastRider1_1 reaching the bus starts it
        // again.
        Do("move LastRider1_1 -1.5 1 40");
        Assert.Null(Get("LastRider1_1"));
        Assert.True(Part<RCC_CarControllerV3>("Bus1(Clone)").engineRunning);
        Assert.Contains("[engine] off", Said());
    }

    [Fact]
    public void FourStopsWinWithStarsCashAndTheNextMission()
    {
        Drive(0, 0);
        for (int k = 1; k <= 4; k++) Stop(k);
        Assert.True(Shown("Won") && Shown("NextJob") && Shown("CashPanel"));
        Assert.False(Shown("WatchAd") || Shown("Restart") || Shown("Resume"));
        Assert.True(Shown("Star1") && Shown("Star2") && Shown("Star3"));
        Assert.Equal("Total Cash : 900\n Cash Earned : 900\nCar Repaired Cost : 0", Text("Reward"));
        Assert.Equal(900, PlayerPrefManager.GetCurrentCash());
        Assert.Equal(3, PlayerPrefManager.GetStarsOnCrntMission(0));
        // Missions done rises from 0 to 1 because mission 0 was the highest one unlocked.
        Assert.Equal(1, PlayerPrefManager.GetTotalMissionDone());
    }

    [Fact]
    public void CrashesCostLivesUntilTheMissionFailsWithAVideoOffer()
    {
        Drive(0, 0);
        var lives = new int[6];
        for (int i = 0; i < 6; i++)
        {
            Crash(1);
            lives[i] = Lives();
        }
        // A life goes on every second crash: 3, 2, 2, 1, 1, 0 after crashes 1 to 6, and the sixth
        // fails the mission with a video offer.
        Assert.Equal(new[] { 3, 2, 2, 1, 1, 0 }, lives);
        Assert.True(Shown("FailedAd") && Shown("WatchAd"));
        Assert.False(Shown("Won") || Shown("NextJob") || Shown("Resume"));
    }

    [Fact]
    public void FailedPanelFollowsWhatWasHit()
    {
        Drive(0, 0);
        // Moving the rider onto the vehicle at (0, 1, 0) fails at once with every life gone and no
        // video offer.
        Do("move Rider1_1 0 1 0");
        Assert.Contains("[audio] Canvas: play PersonHit", Said());
        Assert.True(Shown("FailedPerson"));
        Assert.False(Shown("WatchAd") || Shown("FailedAd"));
        Assert.Equal(0, Lives());

        Drive(2, 2, 2);
        // Moving the cargo to (10, 0, 10), away from the truck, fails the cargo mission, again
        // without a video offer.
        Do("wait 1", "move Cargo1(Clone) 10 0 10");
        Assert.True(Shown("FailedCargo"));
        Assert.False(Shown("WatchAd") || Shown("FailedAd"));
    }

    [Fact]
    public void WatchingAVideoRefillsLivesAndPlayGoesOn()
    {
        Drive(0, 0);
        Crash(6);
        Do("click WatchAd");
        Assert.Contains("[ad] rewarded video", Said());
        Assert.Equal(3, Lives());
        Assert.True(Shown("Resume"));
        Assert.False(Shown("WatchAd"));
        Do("click Resume");
        Assert.False(Shown("MainPanel"));
        // The first crash after the refill costs no life, as the first crash did in the lives
        // test.
        Crash(1);
        Assert.Equal(3, Lives());
        Assert.False(Shown("MainPanel"));
    }

    [Fact]
    public void PauseMutesStopsTimeAndSavesTheControlChange()
    {
        Drive(0, 0);
        // The gameplay buttons appear between 10.9 and 11.1 seconds after Go, so later tests wait
        // 11.1 before pressing them.
        Do("wait 10.9");
        Assert.False(Shown("GamePlayButtons"));
        Do("wait 0.2");
        Assert.True(Shown("GamePlayButtons"));
        Do("click Pause");
        Assert.True(Shown("Paused"));
        Assert.True(Part<AudioSource>("Horn").mute);
        // Time keeps running for up to a second after pausing and stops by 1.0 s.
        Do("wait 0.9");
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Do("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Part<AudioSource>("Horn").mute || Shown("MainPanel"));
        // Resuming within that second still leaves the time scale at 1 afterwards.
        Do("click Pause", "wait 0.5", "click Resume", "wait 1");
        Assert.Equal(1, Time.timeScale);

        Said();
        Do("key Escape", "wait 1");
        Assert.True(Shown("Paused"));
        Assert.Contains("[ad] interstitial", Said());
        Do("click Controls", "wait 0.1");
        Assert.True(Shown("ControlPanel") && Shown("UIControlPlay"));
        Do("click ControlBack");
        Assert.False(Shown("ControlPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChangeControl"));
    }

    [Fact]
    public void RestartNextJobAndHomeLoadTheirScenes()
    {
        Drive(0, 0);
        Do("wait 11.1", "click Pause", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Do("click Restart");
        Assert.True(Shown("Loading"));
        var canvas = Get("Canvas");
        Do("wait 1.2");
        // A different Canvas object after 1.2 seconds shows the scene was loaded again, with time
        // running.
        Assert.NotSame(canvas, Get("Canvas"));
        Assert.Equal(1, Time.timeScale);

        Drive(2, 2, 2);
        // Reaching z = 80 completes truck mission 2; NextJob then selects index 3, shown as
        // Mission4.
        Do("move Truck1(Clone) 0 1 80", "wait 4", "click NextJob", "wait 1.2");
        Assert.Equal(3, PlayerPrefManager.GetSelectedMission());
        Assert.True(Shown("Mission4"));

        Do("key Escape", "click Home", "wait 1.2");
        Assert.NotNull(Get("Garage"));
    }

    [Fact]
    public void HornMusicAndSoundButtons()
    {
        Drive(0, 0);
        Do("wait 11.1");
        Assert.Contains("[audio] Horn: play Track1 (loop)", Said());
        // Holding the horn for 3.9 seconds gives exactly one Horn1 one-shot in the log.
        Do("down Horn", "wait 3.9");
        Assert.Single(Regex.Matches(Said(), "one-shot Horn1"));
        Do("wait 0.2", "up Horn", "wait 5");
        Assert.Single(Regex.Matches(Said(), "one-shot Horn1"));

        Do("click NextMusic");
        Assert.Contains("[audio] Horn: play Track2 (loop)", Said());
        Do("click SoundToggle");
        Assert.True(Part<AudioSource>("Sound").mute);
        // With sound toggled off, the first Engine click logs no EngineStart and the second logs
        // it as muted.
        Do("click Engine");
        Assert.DoesNotContain("EngineStart", Said());
        Do("click Engine");
        Assert.Contains("[audio] Sound: one-shot EngineStart (muted)", Said());
    }

    [Fact]
    public void ArrowFacesTheStopAndTheMarkerBobsInPlace()
    {
        Drive(0, 0);
        Do("wait 0.58");
        // The marker is at height 6.75 after 0.58 s and back at 6 after 1.18 s.
        Assert.Equal(6.75f, Get("Marker").transform.position.y, 3);
        Do("wait 0.6");
        Assert.Equal(6, Get("Marker").transform.position.y, 3);
        // 2·acos(w) turns the rotation back into degrees; 8 × 1.2 = 9.6 degrees is expected after
        // 1.18 s.
        Assert.Equal(8 * 1.2, 2 * Math.Acos(Get("Marker").transform.rotation.w) * 180 / Math.PI, 2);
        var forward = Get("Arrow").transform.forward;
        // 1609 = 40² + 3², so the arrow points 40 along z and 3 down, with no x part.
        Assert.Equal(-3 / Math.Sqrt(1609), forward.y, 3);
        Assert.Equal(0, forward.x, 3);
    }

    [Fact]
    public void LightsFollowTheCamera()
    {
        Drive(0, 0);
        Do("move RcCamera 10 2 30");
        // The car light stays 1 above the camera and the sun 80 above it: camera y = 2 gives 3 and
        // 82.
        Assert.Equal(new Vector3(10, 3, 30), Get("CarLight").transform.position);
        Assert.Equal(new Vector3(10, 82, 30), Get("Sun").transform.position);
    }

    [Fact]
    public void FpsCounterShowsTheFrameTime()
    {
        Drive(0, 0);
        Do("wait 2");
        Said();
        Do("show");
        // 20 ms per frame gives 1000 / 20 = 50 fps.
        Assert.Contains("label: 20.0 ms (50 fps)", Said());
    }

    [Fact]
    public void SideWallLogsEachStepAndHoldsTheStopCount()
    {
        Drive(0, 0);
        // Parked 3.5 units to the side of stop 1, the bus touches the side wall instead of
        // completing the stop.
        Do("move Bus1(Clone) 3.5 1 40");
        Said();
        Do("wait 1");
        // 50 lines in one second, one per 20 ms frame as in the frame-time test.
        Assert.Equal(50, Regex.Matches(Said(), "^Gola$", RegexOptions.Multiline).Count);
        Do("wait 4");
        Assert.True(Shown("Stop1_1"));
        Assert.Equal("", Text("Wait"));
    }

    [Fact]
    public void StarsFollowTheHitBands()
    {
        var stars = new int[3];
        for (int i = 0; i < 3; i++)
        {
            Drive(2, 2, 2);
            // 0, 2 and 4 crashes give 3, 2 and 1 stars.
            Crash(2 * i);
            Do("move Truck1(Clone) 0 1 80", "wait 4");
            stars[i] = new[] { "Star1", "Star2", "Star3" }.Count(Shown);
        }
        Assert.Equal(new[] { 3, 2, 1 }, stars);
    }

    [Fact]
    public void RewardPaysOnlyTheStarsAboveTheSavedBest()
    {
        // Saved best is 2 stars and the win earns 3, so only the one extra star is paid, giving
        // 300, and the best becomes 3.
        Drive(2, 2, 3, 2);
        Do("move Truck1(Clone) 0 1 80", "wait 4");
        Assert.Equal(300, PlayerPrefManager.GetCurrentCash());
        Assert.Equal(3, PlayerPrefManager.GetStarsOnCrntMission(2));
        Assert.Contains("Cash Earned : 300", Text("Reward"));

        // With 3 stars already saved nothing is paid, and missions done stays 3 because mission 2
        // is not the highest unlocked.
        Drive(2, 2, 3, 3);
        Do("move Truck1(Clone) 0 1 80", "wait 4");
        Assert.True(Shown("Won"));
        Assert.Equal(0, PlayerPrefManager.GetCurrentCash());
        Assert.Equal("", Text("Reward"));
        Assert.Equal(3, PlayerPrefManager.GetTotalMissionDone());
    }

    [Fact]
    public void OnlyTheHighestMissionUnlocksMoreAndTheLastHasNoNextJob()
    {
        // Finishing mission 4 with 4 done unlocks one more, making 5.
        Drive(3, 4, 4);
        Do("move Truck2(Clone) 0 1 80", "wait 4");
        Assert.Equal(5, PlayerPrefManager.GetTotalMissionDone());
        Assert.True(Shown("NextJob"));

        Drive(3, 5, 6);
        Do("move Truck2(Clone) 0 1 80", "wait 4");
        Assert.True(Shown("Won"));
        Assert.False(Shown("NextJob"));
        Assert.Equal(6, PlayerPrefManager.GetTotalMissionDone());

        // Bus mission 1 with 2 done also has no NextJob, and missions done stays 2.
        Drive(1, 1, 2);
        for (int k = 1; k <= 4; k++) Stop(k);
        Assert.True(Shown("Won"));
        Assert.False(Shown("NextJob"));
        Assert.Equal(2, PlayerPrefManager.GetTotalMissionDone());
    }
}
