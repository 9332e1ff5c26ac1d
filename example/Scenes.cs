// The host's part: the game's scenes built in code, as Unity would load them from their scene files.
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Host.Begin and RequestLoad look up these names, so Register has to run before Begin; for any
    /// other name RequestLoad only prints a message.
    /// </summary>
    public static void Register()
    {
        Host.Register("MainMenu", MainMenu);
        Host.Register("Gerag", Gerag);
        Host.Register("TruckSim", TruckSim);
    }

    /// <summary>
    /// The parent is set before SetActive, and show does not print a tag left at Untagged.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Returns the component's GameObject rather than the component, so hidden texts and buttons
    /// can fill GameObject fields.
    /// </summary>
    static GameObject Off(Component c)
    {
        c.gameObject.SetActive(false);
        return c.gameObject;
    }

    /// <summary>
    /// Listeners are added in argument order and run in that order on a click; with none given, the
    /// button does nothing until a listener is added, as happens with Promo below.
    /// </summary>
    static Button Btn(string name, GameObject parent, params UnityAction[] onClick)
    {
        var b = Obj(name, parent).AddComponent<Button>();
        foreach (var call in onClick) b.onClick.AddListener(call);
        return b;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Makes bare assets that carry only a name; Art&lt;AudioClip&gt;("Click", "MenuMusic") gives
    /// two clips, and index 0 is Click.
    /// </summary>
    static T[] Art<T>(params string[] names) where T : Object, new() => names.Select(n => new T { name = n }).ToArray();

    /// <summary>
    /// All three start hidden, always in the order UI, tilt, steering; the suffix keeps names
    /// apart, as with UIControlPlay in the driving scene.
    /// </summary>
    static GameObject[] Controls(ControlType type, GameObject parent, string suffix) => new[]
    {
        Off(Btn("UIControl" + suffix, parent, type.UIcontrol)),
        Off(Btn("TiltControl" + suffix, parent, type.AccelrometerControl)),
        Off(Btn("SteeringControl" + suffix, parent, type.SteeringControl)),
    };

    static void MainMenu()
    {
        var menu = Obj("Menu");
        var scripts = menu.AddComponent<MainMenueScripts>();
        var garage = menu.AddComponent<StartGeragScene>();
        var rate = menu.AddComponent<RateShareMore>();
        menu.AddComponent<AudioSource>();
        scripts.Sounds = Art<AudioClip>("Click", "MenuMusic");

        var exitManager = Obj("ExitManager").AddComponent<ExitPanelMain>();
        var fadeManager = Obj("FadeManager");
        var fade = fadeManager.AddComponent<FadeInOut>();
        fade.Fademanager = fadeManager;
        fade.fadePanel = Obj("FadePanel", fadeManager).AddComponent<Image>();
        // Alpha is 1, so the fade panel starts fully opaque white.
        fade.fadePanel.color = new Color(1, 1, 1, 1);
        fade.tapetoStartOnoff = Off(Txt("TapToStart", fadeManager, "Tap to start"));
        // A tap runs GameStartBtnClick, ExitpanelOnOff and PlaybtnInter in that order.
        Btn("TapButton", fadeManager, fade.GameStartBtnClick, exitManager.ExitpanelOnOff, rate.PlaybtnInter);
        fade.garageScreen = Obj("Showroom", null, false);

        var control = Obj("ControlManager").AddComponent<ControlType>();
        var main = fade.mainScreen = Obj("MainScreen", null, false);
        Btn("Play", main, scripts.ButtonClickSound, garage.GerageScene);
        // Both music buttons start hidden; index 0 is the On button and 1 the Off one, and BgBtn
        // below keeps the same order.
        scripts.Buton = new[]
        {
            Off(Btn("MusicOn", main, scripts.MusicOnOf, scripts.ButtonClickSound)),
            Off(Btn("MusicOff", main, scripts.MusicOnOf, scripts.ButtonClickSound)),
        };
        scripts.BgBtn = new[]
        {
            Off(Btn("GameMusicOn", main, scripts.GameplayMusicOnOFf, scripts.ButtonClickSound)),
            Off(Btn("GameMusicOff", main, scripts.GameplayMusicOnOFf, scripts.ButtonClickSound)),
        };
        Btn("Share", main, rate.ShareNow);
        Btn("Rate", main, rate.CurrentRateNow);
        Btn("More", main, rate.MoreGame);
        // Made with no listener because InAppPermotion needs the button itself; the listener is
        // added once the component holds it.
        var promo = Btn("Promo", main);
        promo.gameObject.AddComponent<Image>();
        var permotion = promo.gameObject.AddComponent<InAppPermotion>();
        permotion.btnIAP = promo;
        permotion.gameIcons = Art<Sprite>("Icon1", "Icon2", "Icon3");
        // One link per icon, so link i-1 pairs with Icon i.
        permotion.gameLinks = Enumerable.Range(1, 3).Select(i => "https://play.google.com/store/apps/details?id=com.example.game" + i).ToArray();
        promo.onClick.AddListener(permotion.InAppPromotion);
        Btn("Settings", main, control.ShowSettingPanel, scripts.ButtonClickSound);

        var settings = control.Panel = Obj("SettingsPanel", null, false);
        control.ControlButton = Controls(control, settings, "");
        Btn("NextControl", settings, control.NextControl);
        Btn("PrevControl", settings, control.Privious);
        Btn("SettingsBack", settings, control.BackToMain);

        var exitPanel = exitManager.ExitPanel = Obj("ExitPanel", null, false);
        Btn("Yes", exitPanel, exitManager.YesButtonClick);
        Btn("No", exitPanel, exitManager.NoButtonClick);
    }
}
