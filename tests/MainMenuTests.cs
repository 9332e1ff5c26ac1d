/*
 * Tests that drive the MainMenu scene the way a player would. Each test first calls Begin, which
 * clears saved prefs, resets the ad flags and loads the scene. Do then runs typed commands such as
 * clicks, keys and waits. Shown and Part inspect scene objects, and Said returns the printed log
 * and clears it, so each check sees only new output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void TapToStartFadesInTheMenuAndShowsAnInterstitial()
    {
        Begin("MainMenu");
        // The prompt is visible at 0.5s and gone by 1.0s. By then the fade panel's alpha has
        // dropped to 0.6–0.7, and it reaches zero by 3.1s.
        Do("wait 0.5");
        Assert.True(Shown("TapToStart"));
        Do("wait 0.5");
        Assert.False(Shown("TapToStart"));
        Assert.InRange(Part<Image>("FadePanel").color.a, 0.6f, 0.7f);
        Do("wait 2.1");
        Assert.Equal(0, Part<Image>("FadePanel").color.a);

        Do("click TapButton");
        Assert.True(Shown("MainScreen") && Shown("Showroom"));
        Assert.False(Shown("FadeManager"));
        // No interstitial is printed at the moment of the tap, only within the next 0.3s, so the
        // ad call is delayed.
        Assert.DoesNotContain("[ad] interstitial", Said());
        Do("wait 0.3");
        Assert.Contains("[ad] interstitial", Said());
    }

    [Fact]
    public void MusicButtonsMuteTheMenuAndSaveBothSwitches()
    {
        Begin("MainMenu");
        Do("click TapButton", "click MusicOn", "click GameMusicOn");
        Assert.True(Part<AudioSource>("Menu").mute);
        Assert.True(Shown("MusicOff") && Shown("GameMusicOff"));
        Assert.False(Shown("MusicOn") || Shown("GameMusicOn"));
        // Muting saves 1 under both keys, one for the menu music button and one for the game music
        // button.
        Assert.Equal(1, PlayerPrefs.GetInt("SoundMain"));
        Assert.Equal(1, PlayerPrefs.GetInt("BgMusic"));

        Do("click MusicOff", "click GameMusicOff");
        Assert.False(Part<AudioSource>("Menu").mute);
        Assert.True(Shown("MusicOn") && Shown("GameMusicOn"));
        // The sum checks both keys at once after unmuting.
        Assert.Equal(0, PlayerPrefs.GetInt("SoundMain") + PlayerPrefs.GetInt("BgMusic"));
        Assert.Contains("[audio] Menu: one-shot Click", Said());
    }

    [Fact]
    public void EscapeOpensTheExitDialogOnlyAfterTheTap()
    {
        Begin("MainMenu");
        // Escape before the tap must not open the dialog.
        Do("key Escape");
        Assert.False(Shown("ExitPanel"));
        Do("click TapButton", "key Escape");
        Assert.True(Shown("ExitPanel"));
        Do("click No");
        Assert.False(Shown("ExitPanel"));
        Do("key Escape");
        Assert.True(Shown("ExitPanel"));
        Do("click Yes");
        Assert.Contains("[quit]", Said());
    }

    [Fact]
    public void ShareRateAndMoreOpenTheStore()
    {
        // The setup runs after Begin clears prefs, so the 350 survives and appears as the best
        // score in the share text.
        Begin("MainMenu", () => PlayerPrefManager.RemainingCash(350));
        Do("click TapButton", "click Share", "click Rate", "click More");
        var said = Said();
        // Removing "\r" keeps the check independent of line endings.
        Assert.Contains("[share] PK Bus Transport Simulator \nMy Best Score: 350", said.Replace("\r", ""));
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.pkbus.transport.simulator", said);
        Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Example%20Studio", said);
    }

    [Fact]
    public void PromotionChangesItsIconEveryThreeSecondsAndOpensItsLink()
    {
        Begin("MainMenu");
        Do("click TapButton", "wait 0.1");
        var first = Part<Image>("Promo").overrideSprite;
        // The icon holds through 2.9s after the tap and has changed by 3.1s.
        Do("wait 2.8");
        Assert.Same(first, Part<Image>("Promo").overrideSprite);
        Do("wait 0.2");
        var second = Part<Image>("Promo").overrideSprite;
        Assert.NotSame(first, second);
        // Drains the log so the next check sees only the click's output.
        Said();
        Do("click Promo");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.game" + second.name.Substring(4), Said());
    }

    [Fact]
    public void SettingsCycleTheControlBothWaysAndThirtyNextsGiveCash()
    {
        Begin("MainMenu");
        Do("click TapButton", "click Settings");
        string[] buttons = { "UIControl", "TiltControl", "SteeringControl" };
        // Exactly the button at index is shown, and the saved ControlType equals index.
        void Only(int index)
        {
            for (int i = 0; i < 3; i++) Assert.Equal(i == index, Shown(buttons[i]));
            Assert.Equal(index, PlayerPrefs.GetInt("ControlType"));
        }
        Only(0);
        Do("click NextControl");
        Only(1);
        // Next wraps from 2 back to 0, and Prev wraps from 0 to 2.
        Do("click NextControl", "click NextControl");
        Only(0);
        Do("click PrevControl");
        Only(2);
        Do("click SettingsBack");
        Assert.False(Shown("SettingsPanel"));

        Do("click Settings");
        // Cash starts at 0 because Begin cleared prefs. It stays 0 after 29 clicks, and the 30th
        // click adds 1000.
        for (int i = 0; i < 29; i++) Do("click NextControl");
        Assert.Equal(0, PlayerPrefManager.GetCurrentCash());
        Do("click NextControl");
        Assert.Equal(1000, PlayerPrefManager.GetCurrentCash());
    }
}
