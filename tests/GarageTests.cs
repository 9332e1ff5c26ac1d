/*
 * Exercises the main menu and garage scenes through scripted commands: browsing and buying
 * vehicles, free cash from videos, the orbiting garage camera, mission selection and loading the
 * chosen mission. Tests start with Begin on a scene name, optionally with an action that seeds
 * saved preferences, then click, wait or send touches, and check labels, shown objects, saved
 * values and logged output.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : Play
{
    /// <summary>
    /// True when the named button can be pressed.
    /// </summary>
    static bool Clickable(string name) => Part<Button>(name).interactable;

    [Fact]
    public void PlayClicksAndLoadsTheGarage()
    {
        Begin("MainMenu");
        Do("click TapButton", "click Play");
        Assert.Contains("[audio] Menu: one-shot Click", Said());
        Assert.NotNull(Get("Garage"));
        Assert.Null(Get("Menu"));
    }

    [Fact]
    public void NextAndPrevBrowseTheFourVehiclesWithPrices()
    {
        Begin("Gerag");
        // Checks one vehicle page: an owned vehicle (null price) shows Start, an unowned one Buy,
        // the price panel and its price; exactly one Gerag-tagged model must exist, named from the
        // vehicle name without spaces, so Peshawari Rani gives PeshawariRani(Clone).
        void Showing(string name, string price)
        {
            Assert.Equal(name, Text("VehicleName"));
            Assert.Equal(price == null, Shown("Start"));
            Assert.Equal(price != null, Shown("Buy") && Shown("PricePanel"));
            if (price != null) Assert.Equal(price, Text("Price"));
            var models = GameObject.FindGameObjectsWithTag("Gerag");
            Assert.Equal(name.Replace(" ", "") + "(Clone)", Assert.Single(models).name);
        }
        Do("wait 0.1");
        Showing("Peshawari Rani", null);
        // Next steps through four vehicles (owned, 500, 1000, 2000) and wraps to the first; Prev
        // from the first wraps to the last.
        Do("click Next");
        Showing("Paharon Ki Shezadi", "500");
        Do("click Next");
        Showing("Quetta Ka Raja", "1000");
        Do("click Next");
        Showing("Hazary Da Pappu", "2000");
        Do("click Next");
        Showing("Peshawari Rani", null);
        Do("click Prev");
        Showing("Hazary Da Pappu", "2000");
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenCashIsEnough()
    {
        // With 600 cash the third vehicle at 1000 cannot be bought, so cash, the Buy button and
        // the selected car stay as they were.
        Begin("Gerag", () => PlayerPrefManager.RemainingCash(600));
        Do("click Next", "click Next", "click Buy");
        Assert.Equal("600", Text("Cash"));
        Assert.True(Shown("Buy"));
        Assert.Equal(0, PlayerPrefManager.GetSelectedCar());

        // The second vehicle at 500 can: 600 − 500 = 100 remains, and it is marked bought and
        // selected as index 1.
        Do("click Prev", "click Buy");
        Assert.Equal("100", Text("Cash"));
        Assert.Equal(100, PlayerPrefManager.GetCurrentCash());
        Assert.True(Shown("Start"));
        Assert.False(Shown("Buy"));
        Assert.True(PlayerPrefManager.GetCarBought(1));
        Assert.Equal(1, PlayerPrefManager.GetSelectedCar());
    }

    [Fact]
    public void FreeCashPaysTwentyOnceAVideoAndWaitsForOne()
    {
        Begin("Gerag");
        Do("click FreeCash", "wait 0.5");
        Assert.Contains("[ad] rewarded video", Said());
        Assert.Equal("20", Text("Cash"));
        Assert.Equal(20, PlayerPrefManager.GetCurrentCash());

        // With no video ready the button turns non-interactable within 0.1 s and a click pays
        // nothing.
        UnityAdsManager.Instance.isVideoReady = false;
        Do("wait 0.1");
        Assert.False(Clickable("FreeCash"));
        Do("click FreeCash");
        Assert.Equal(20, PlayerPrefManager.GetCurrentCash());
    }

    [Fact]
    public void ButtonsClickAndBackReturnsToTheMenuASecondLater()
    {
        Begin("Gerag");
        Do("click Next");
        Assert.Contains("[audio] GarageSound: one-shot Click", Said());
        // The menu returns only after a second: the garage is still there at 0.9 s and the menu at
        // 1.0 s.
        Do("click Back", "wait 0.9");
        Assert.NotNull(Get("Garage"));
        Do("wait 0.1");
        Assert.NotNull(Get("Menu"));
    }

    [Fact]
    public void CameraOrbitsSlowlyUntilASwipeTurnsIt()
    {
        Begin("Gerag");
        var camera = Get("GarageCamera").transform;
        // Camera bearing around the vertical axis in degrees, measured from the negative z axis by
        // atan2(x, -z).
        double Angle() => Math.Atan2(camera.position.x, -camera.position.z) * 180 / Math.PI;
        Do("wait 1");
        // Left alone the camera turns about 2.3 to 2.6 degrees a second at a fixed sqrt(68) ≈ 8.25
        // from tPos.
        Assert.InRange(Angle(), 2.3, 2.6);
        Assert.Equal(Math.Sqrt(68), Vector3.Distance(camera.position, Get("tPos").transform.position), 3);

        Do("touch Began 100 100");
        double before = Angle();
        // A 20-pixel drag left adds 2.2 to 3 degrees over the next second, and a further second
        // adds nothing, so the slow orbit has stopped.
        Do("touch Moved 80 100", "wait 1");
        double left = Angle() - before;
        Assert.InRange(left, 2.2, 3);
        Do("wait 1");
        Assert.Equal(before + left, Angle(), 3);

        // A 20-pixel drag right turns it back by more than 2 degrees.
        Do("touch Began 100 100", "touch Moved 120 100", "wait 1");
        Assert.True(Angle() < before + left - 2);
    }

    [Fact]
    public void MissionSelectUnlocksLabelsAndStarsTheDoneMissions()
    {
        Begin("Gerag", () =>
        {
            PlayerPrefs.SetInt("MissionsDone", 2);
            PlayerPrefs.SetInt("MissioStars0", 3);
            PlayerPrefs.SetInt("MissioStars1", 2);
        });
        Do("click Start");
        Assert.True(Shown("MissionScreen") && Shown("BusMissions"));
        Assert.True(Clickable("Mission2") && !Shown("Lock2"));
        Assert.Equal("2", Text("Number2"));
        // Mission 1 shows all three stars and mission 2 its first two, matching the saved 3 and 2.
        Assert.Equal(new[] { true, true, true, true, true, false }, new[] { "1_1", "1_2", "1_3", "2_1", "2_2", "2_3" }.Select(s => Get("Star" + s).activeSelf));

        Do("click TruckTab");
        Assert.True(Shown("BusWarning"));
        Assert.True(Clickable("Mission3") && !Shown("Lock3"));
        // Truck missions are numbered from 1 on their own tab, so Mission3 reads 1.
        Assert.Equal("1", Text("Number3"));
        Assert.False(Clickable("Mission4"));
        Assert.True(Shown("Lock4"));
        // Clicking the locked Mission4 leaves the selection at 0; Mission3 selects index 2.
        Do("click Mission4");
        Assert.Equal(0, PlayerPrefManager.GetSelectedMission());
        Do("click Mission3");
        Assert.Equal(2, PlayerPrefManager.GetSelectedMission());
    }

    [Fact]
    public void PlayMissionLoadsTheSavedMissionAfterFiveSeconds()
    {
        Begin("Gerag");
        // Loading shows at once, an interstitial after a second, and the driving scene with
        // mission 1 after five.
        Do("click Start", "click PlayMission");
        Assert.True(Shown("LoadingPanel"));
        Assert.False(Shown("MissionScreen") || Shown("FreeCashPanel"));
        Assert.Contains("[indicator] on", Said());
        Assert.Equal(0, PlayerPrefManager.GetSelectedMission());
        Do("wait 1");
        Assert.Contains("[ad] interstitial", Said());
        Do("wait 4");
        Assert.Contains("[indicator] off", Said());
        Assert.True(Shown("Canvas") && Shown("Mission1"));
    }

    [Fact]
    public void PlayMissionStartsATruckAfterTheBusMissionsAndWarnsWhenNoneIsLeft()
    {
        // Owns and selects vehicle 2 with saved mission 1 and the given missions-done count.
        void Truck(int done) => Begin("Gerag", () =>
        {
            PlayerPrefs.SetInt("MissionsDone", done);
            PlayerPrefManager.SetCarBought(2);
            PlayerPrefManager.SetSelectedCar(2);
            PlayerPrefManager.SetSelectedMission(1);
        });
        Truck(2);
        Do("click Start");
        Assert.True(Shown("TruckMissions"));
        Do("click BusTab");
        Assert.True(Shown("TruckWarning"));
        // PlayMission picks index 2, the first truck mission, rather than the saved 1.
        Do("click PlayMission");
        Assert.True(Shown("LoadingPanel"));
        Assert.Equal(2, PlayerPrefManager.GetSelectedMission());

        // With 6 done no truck mission is left: a warning shows instead of loading and is gone a
        // second later.
        Truck(6);
        Do("click Start", "click PlayMission");
        Assert.True(Shown("Warning"));
        Assert.False(Shown("LoadingPanel"));
        Do("wait 1");
        Assert.False(Shown("Warning"));

        // The default vehicle with both bus missions done gets the same warning.
        Begin("Gerag", () => PlayerPrefs.SetInt("MissionsDone", 2));
        Do("click Start", "click PlayMission");
        Assert.True(Shown("Warning"));
        Assert.False(Shown("LoadingPanel"));
    }
}
