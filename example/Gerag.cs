// The garage scene (Gerag): vehicle shop, free cash and mission select, as its scene file would hold it.
using System.Linq;
using StandIn;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Runs inside Host.Load while building is set, so no Awake fires until every object below
    /// exists and its fields are wired.
    /// </summary>
    static void Gerag()
    {
        var target = At(Obj("tPos", tag: "tPos"), 0, 0, 0);
        At(Obj("GarageCamera"), 0, 2, -8).AddComponent<swiper>().Target = target;

        var soundObject = Obj("GarageSound");
        var sound = soundObject.AddComponent<GerageSound>();
        soundObject.AddComponent<AudioSource>();
        sound.Sounds = Art<AudioClip>("Click", "GarageMusic");

        var garage = Obj("Garage");
        var select = garage.AddComponent<SelectCar>();
        var score = garage.AddComponent<highScore>();
        // Each vehicle is a prefab kept out of the scene list, so these four get no callbacks and
        // are not printed by show; index 0 is PeshawariRani.
        select.Vehicle = new[] { "PeshawariRani", "PaharonKiShezadi", "QuettaKaRaja", "HazaryDaPappu" }.Select(name =>
        {
            var vehicle = Host.Prefab(name);
            vehicle.tag = "Gerag";
            return vehicle;
        }).ToArray();

        var navigator = Obj("Navigator");
        var screens = navigator.AddComponent<UiNavigator>();
        var objectives = navigator.AddComponent<ObjectiveManager>();
        var loading = navigator.AddComponent<LoadingScreen>();
        var selection = navigator.AddComponent<ObjectiveSelection>();

        var carScreen = Obj("CarScreen");
        select.VechileNameShow = Txt("VehicleName", carScreen);
        score.cash = Txt("Cash", carScreen);
        Btn("Next", carScreen, select.changeCar, sound.ButtonClickSound);
        Btn("Prev", carScreen, select.changeCarP, sound.ButtonClickSound);
        // Btn adds listeners in argument order, so a click runs NextScreen, then
        // StartMissionScreen, then the click sound.
        select.StartButton = Btn("Start", carScreen, screens.NextScreen, objectives.StartMissionScreen, sound.ButtonClickSound).gameObject;
        select.LockButton = Btn("Buy", carScreen, score.BuybtnClick).gameObject;
        select.LockpanelOnCash = Obj("PricePanel", carScreen);
        select.TruckAmount = Txt("Price", select.LockpanelOnCash);
        loading.FreeCashPanel = Obj("FreeCashPanel", carScreen);
        score.WatchAddBtn = Btn("FreeCash", loading.FreeCashPanel, score.FreeCashBtnClick);
        Btn("Back", carScreen, sound.BackButtonClick);

        var missionScreen = Obj("MissionScreen", null, false);
        objectives.BusTruck = new[] { Btn("BusTab", missionScreen, objectives.BusMissions).gameObject, Btn("TruckTab", missionScreen, objectives.TruckMissions).gameObject };
        objectives.allMissionsScreens = new[] { Obj("BusMissions", missionScreen), Obj("TruckMissions", missionScreen, false) };
        // Missions 1 and 2 go under BusMissions and 3 to 6 under TruckMissions. index is declared
        // inside the loop because the lambda would otherwise see the shared i, which is 7 once the
        // loop ends.
        for (int i = 1; i <= 6; i++)
        {
            int index = i - 1;
            var mission = Btn("Mission" + i, objectives.allMissionsScreens[i <= 2 ? 0 : 1], () => selection.Objective(index));
            // Only mission 1 starts clickable and unlocked; Host's click command refuses a button
            // whose interactable is false.
            mission.interactable = i == 1;
            var level = mission.gameObject.AddComponent<LevelButton>();
            level.MissionNumber = Txt("Number" + i, mission.gameObject, i == 1 ? "1" : "");
            level.stars = Enumerable.Range(1, 3).Select(k => Obj($"Star{i}_{k}", mission.gameObject, false)).ToArray();
            // These writes assume each of the three selection arrays already holds at least six
            // slots; mission i lands at i-1, so Mission4 goes to index 3.
            selection.Objectives[index] = mission;
            selection.Stars[index] = mission.gameObject;
            selection.LockPanel[index] = Obj("Lock" + i, mission.gameObject, i != 1);
        }
        objectives.ShowWarningP = Off(Txt("Warning", missionScreen));
        // Index 0 is the truck warning and 1 the bus one, the reverse of BusTruck's tab order.
        objectives.WarningShow = new[] { Off(Txt("TruckWarning", missionScreen)), Off(Txt("BusWarning", missionScreen)) };
        Btn("PlayMission", missionScreen, objectives.PlayBtnClicked, sound.ButtonClickSound);
        Btn("MissionBack", missionScreen, screens.PriviousScreen);

        loading.LoadingPanel = Obj("LoadingPanel", null, false);
        // Index 0 is the car screen, 1 the mission screen and 2 the loading panel; only the first
        // starts active.
        screens.allUiScreens = new[] { carScreen, missionScreen, loading.LoadingPanel };
    }
}
