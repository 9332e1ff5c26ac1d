// The driving scene (TruckSim): routes, vehicles, cargo and the canvas, as its scene file would hold it.
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Sets the world position and returns the same object, so calls can nest, as in Box(At(g, 0,
    /// 1, 40), 6, 2, 10).
    /// </summary>
    static GameObject At(GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Each call adds another BoxCollider. Size is the full extent, and Host tests overlap from the
    /// object's position, so boxes 6 and 2 wide along x meet when their centres are under 4 apart.
    /// </summary>
    static GameObject Box(GameObject g, float x, float y, float z, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return g;
    }

    /// <summary>
    /// Adds a Parking-tagged child of the stop whose renderer shows the given material.
    /// </summary>
    static void Bay(string name, GameObject stop, Material idle) =>
        Obj(name, stop, tag: "Parking").AddComponent<Renderer>().sharedMaterial = idle;

    static void TruckSim()
    {
        // The ground is 400 by 400, one unit thick and centred at y -0.5, so its top face lies at
        // y 0.
        Box(At(Obj("Ground", tag: "Ground"), 0, -0.5f, 0), 400, 1, 400);
        // The barrier has no Rigidbody, so Host only reports contacts between it and an object
        // that has one.
        Box(At(Obj("Barrier"), 15, 1, 20), 2, 2, 2);
        At(Obj("CPos", tag: "CPos"), 0, 1, 0);
        At(Obj("Daba", tag: "Daba"), 0, 3, 0);
        // Index 0 is Idle, 1 Arriving and 2 Waiting; every bay below starts on Idle.
        var parking = Art<Material>("Idle", "Arriving", "Waiting");

        var manager = Obj("GameManager");
        var cars = manager.AddComponent<CarScripts>();
        var loading = manager.AddComponent<LoadingSimple>();
        var pause = manager.AddComponent<TestPause>();
        manager.AddComponent<FpsCounter>();
        cars.Vehicle = new[] { "Bus1", "Bus2", "Truck1", "Truck2" }.Select(name =>
        {
            // Two colliders: a solid 2x2x6 body and a larger 4x2x8 trigger around it. Host never
            // pairs colliders of one object, so these two never meet each other.
            var vehicle = Box(Box(Host.Prefab(name), 2, 2, 6), 4, 2, 8, true);
            vehicle.tag = "Car";
            vehicle.AddComponent<Rigidbody>();
            vehicle.AddComponent<CoinCollector>().ParkingMat = parking;
            vehicle.AddComponent<RCC_CarControllerV3>();
            vehicle.AddComponent<PickPassangers>();
            vehicle.AddComponent<TriggerChacking>();
            return vehicle;
        }).ToArray();
        // Cargo1 to Cargo4, each a solid 1x1x1 box with a Rigidbody, tagged Daba like the Daba
        // marker above.
        cars.CargoThings = Enumerable.Range(1, 4).Select(i =>
        {
            var cargo = Box(Host.Prefab("Cargo" + i), 1, 1, 1);
            cargo.tag = "Daba";
            cargo.AddComponent<Rigidbody>();
            cargo.AddComponent<ObjectFallDetection>();
            return cargo;
        }).ToArray();

        var camera = At(Obj("RcCamera"), 0, 5, -10);
        camera.AddComponent<RCC_Camera>();
        var lights = camera.AddComponent<VechileLight>();
        lights.Camera = camera.transform;
        lights.LightV = Obj("CarLight").transform;
        lights.DirectionalLight = Obj("Sun").transform;
        At(Obj("Arrow"), 0, 4, 0).AddComponent<LookTowardDestination>();
        At(Obj("Marker"), 0, 6, 0).AddComponent<RotateAorrow>();
        var soundObject = Obj("Sound");
        var sound = soundObject.AddComponent<PlaymodeSound>();
        soundObject.AddComponent<AudioSource>();
        // Art returns an array, so [0] takes its single clip.
        sound.Sounds = Art<AudioClip>("EngineStart")[0];

        var missions = Obj("LM", tag: "LM").AddComponent<MissionsManager>();
        missions.ShowMission = new GameObject[6];
        for (int m = 1; m <= 6; m++)
        {
            var mission = missions.ShowMission[m - 1] = Obj("Mission" + m, null, false);
            var briefing = Obj("Briefing" + m, mission);
            // briefing is declared inside the loop, so each Go button hides its own briefing after
            // CarSpawn.
            Btn("Go" + m, briefing, cars.CarSpawn, () => briefing.SetActive(false));
            // Missions 3 to 6 get only a delivery point at z 80 tagged FDestination; continue
            // skips the four stops and the stop and drop assignment at the loop's end.
            if (m > 2)
            {
                Bay("DeliveryBay" + m, Box(At(Obj("Delivery" + m, mission, tag: "FDestination"), 0, 1, 80), 6, 2, 10, true), parking[0]);
                continue;
            }
            var stops = new GameObject[4];
            var drops = new GameObject[4];
            for (int k = 1; k <= 4; k++)
            {
                // Stops sit 40 apart along z: 40, 80, 120, 160.
                float z = 40 * k;
                // Only the first stop starts active; the fourth is tagged FDestination and the
                // others Destination.
                stops[k - 1] = Box(At(Obj($"Stop{m}_{k}", mission, k == 1, k == 4 ? "FDestination" : "Destination"), 0, 1, z), 6, 2, 10, true);
                Bay($"Bay{m}_{k}", stops[k - 1], parking[0]);
                // Walls are triggers at x 5 beside each stop; the drops at x -4 have no collider
                // and start hidden.
                Box(At(Obj($"Wall{m}_{k}", mission, tag: "SideWals"), 5, 1, z), 2, 2, 10, true);
                drops[k - 1] = At(Obj($"Drop{m}_{k}", mission, false), -4, 1, z);
                // Riders stand at x -6 and last riders at x -8. They are solid but have no
                // Rigidbody, so they only register contact with objects that have one, such as the
                // vehicles.
                Box(At(Obj($"Rider{m}_{k}", mission, tag: "People"), -6, 1, z), 1, 2, 1).AddComponent<NavMeshAgent>();
                Box(At(Obj($"LastRider{m}_{k}", mission, tag: "LastPeople"), -8, 1, z), 1, 2, 1).AddComponent<NavMeshAgent>();
            }
            // Mission 1 fills the Mission1 fields and mission 2 the Mission2 ones, each with four
            // stops and four drops in z order.
            if (m == 1) (missions.Mission1Stops, missions.Mission1Drops) = (stops, drops);
            else (missions.Mission2Stops, missions.Mission2Drops) = (stops, drops);
        }

        var canvas = Obj("Canvas", tag: "Canvas");
        var score = canvas.AddComponent<ScoreUpdater>();
        var panel = canvas.AddComponent<PosuePanel>();
        canvas.AddComponent<AudioSource>().clip = Art<AudioClip>("PersonHit")[0];
        score.cashTxt = Txt("Cash", canvas);
        score.LevelText = Txt("Stops", canvas);
        score.WaitCounter = Txt("Wait", canvas);
        score.LifesRemaning = Enumerable.Range(1, 3).Select(i => Obj("Life" + i, canvas)).ToArray();

        var buttons = panel.GamePlayB = Obj("GamePlayButtons", canvas, false);
        var hornObject = panel.BgSounMang = Obj("Horn", buttons);
        var horn = hornObject.AddComponent<HornSound>();
        hornObject.AddComponent<AudioSource>();
        horn.Sounds = Art<AudioClip>("Horn1", "Horn2", "Horn3", "Horn4");
        horn.BackgroundMusic = Art<AudioClip>("Track1", "Track2", "Track3", "Track4");
        // Runs PouseButtonClick, GamePoused and then pause.Pause(true), in that order.
        Btn("Pause", buttons, panel.PouseButtonClick, horn.GamePoused, () => pause.Pause(true));
        Btn("NextMusic", buttons, horn.BackgroundMusicChange);
        Btn("SoundToggle", buttons, sound.SoundOnOF);
        Btn("Engine", buttons, sound.EngineStart);

        var main = panel.MainPanel = Obj("MainPanel", canvas, false);
        // Index 0 is Paused, 1 FailedAd, 2 Won, 3 FailedPerson and 4 FailedCargo; all start
        // hidden.
        panel.GameOverWinnD = new[] { "Paused", "FailedAd", "Won", "FailedPerson", "FailedCargo" }.Select(n => Obj(n, main, false)).ToArray();
        var watch = Btn("WatchAd", main, panel.WatchAdBtnClick);
        watch.gameObject.AddComponent<HealthRefill>().WatchAddBtn = watch;
        panel.WatchAd = watch.gameObject;
        panel.backbtn = Btn("Resume", main, panel.BackButtonClick, () => pause.Pause(false)).gameObject;
        panel.Restartbtn = Btn("Restart", main, loading.Restart).gameObject;
        Btn("Home", main, loading.GoToMain);
        // NextJobBtnClick runs before loading.Restart, in listener order.
        panel.nextJobBtn = Btn("NextJob", main, missions.NextJobBtnClick, loading.Restart).gameObject;
        Btn("Controls", main, panel.ShowControlPanel);
        panel.CrntCashPanel = Obj("CashPanel", main, false);
        score.CrntLevelCashText = Txt("Reward", panel.CrntCashPanel);
        panel.StarsButtons = Obj("Stars", main, false);
        // These three stars start hidden; MissionNumber on this LevelButton stays unset.
        panel.StarsButtons.AddComponent<LevelButton>().stars = Enumerable.Range(1, 3).Select(i => Obj("Star" + i, panel.StarsButtons, false)).ToArray();

        var controls = panel.ControlPanel = Obj("ControlPanel", canvas, false);
        var control = controls.AddComponent<ControlType>();
        control.Panel = controls;
        control.ControlButton = Controls(control, controls, "Play");
        Btn("NextControlPlay", controls, control.NextControl);
        Btn("ControlBack", controls, panel.BackToPausePanel);

        loading.LoadingPanel = Obj("Loading", canvas, false);
        loading.RcCamera = camera;
        loading.RCanvas = canvas;
    }
}
