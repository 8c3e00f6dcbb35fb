/*
 * Drives the main menu, the loading scene and the remove-ads button through the engine and checks
 * what each one leaves visible. Each test builds a script with Script and advances Engine.Run a
 * little so Start runs. It then calls the script's handlers and checks panels, PlayerPrefs, audio
 * volume, the loaded scene and the lines written to the captured console, where ad, quit and URL
 * calls appear. Timed steps are checked on both sides of their deadline: a test first advances to
 * just short of it and then past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void J1_MenuOpensMutedWithUnlockedLevelsAndSwapsTheTunnel()
    {
        // A Sound value of 1 is expected to open the menu muted. Level2 and Level13 unlock the
        // second and thirteenth buttons, and Level1 is left unset.
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Level2", 1);
        PlayerPrefs.SetInt("Level13", 1);
        MainMenu menu = Script<MainMenu>();
        // Replaces the five-element array that Script fills in, so each of the thirteen level keys
        // has a button.
        menu.LevelButtons = new Button[13];
        for (int i = 0; i < 13; i++)
        {
            menu.LevelButtons[i] = new GameObject("Level" + (i + 1)).AddComponent<Button>();
            // Buttons start disabled, so the assertions show that Start enabled the unlocked ones.
            menu.LevelButtons[i].enabled = false;
            // Each button gets an Image child, which the menu is expected to hide on unlocked
            // buttons.
            new GameObject("Image").transform.parent = menu.LevelButtons[i].transform;
        }
        menu.Build2MObj.SetActive(true);
        Engine.Run(0.1f);
        Assert.True(menu.MainMenuPanel.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(menu.soundOff, menu.sound.image.sprite);
        Assert.True(menu.LevelButtons[1].enabled);
        Assert.False(menu.LevelButtons[1].transform.FindChild("Image").gameObject.activeSelf);
        Assert.True(menu.LevelButtons[12].enabled);
        Assert.False(menu.LevelButtons[0].enabled);
        // At 1.6 s the first swap has happened, with Build2MObj hidden and Tunnel1Mobj shown. At
        // 3.1 s Build2MObj is shown again.
        Engine.Run(1.5f);
        Assert.False(menu.Build2MObj.activeSelf);
        Assert.True(menu.Tunnel1Mobj.activeSelf);
        Engine.Run(1.5f);
        Assert.True(menu.Build2MObj.activeSelf);
    }

    [Fact]
    public void J2_NavigationOpensTheChosenEnvironmentPanelAndGoesBack()
    {
        MainMenu menu = Script<MainMenu>();
        Engine.Run(0.1f);
        menu.OnPlayClick();
        Assert.False(menu.MainMenuPanel.activeSelf);
        Assert.True(menu.EnvironmentPanel.activeSelf);
        // Environment 2 is saved under the Environment key and opens the desert panel. Choice 5
        // later opens none of the five panels.
        menu.OnEnvironmentSelection(2);
        Assert.Equal(2, PlayerPrefs.GetInt("Environment"));
        Assert.True(menu.DesertPanel.activeSelf);
        Assert.False(menu.EnvironmentPanel.activeSelf);
        menu.OnBackClick();
        Assert.False(menu.DesertPanel.activeSelf);
        Assert.True(menu.EnvironmentPanel.activeSelf);
        menu.OnEnvironmentSelection(5);
        Assert.DoesNotContain(new[] { menu.EnvironmentPanel, menu.CityPanel, menu.DesertPanel, menu.ForestPanel, menu.SnowPanel }, p => p.activeSelf);
        menu.OnEnvironmentBackClick();
        Assert.True(menu.MainMenuPanel.activeSelf);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void J3_LevelChoiceShowsLoadingWithAdsUnlessUnlockedThenLoadsGamePlay(int adsUnlock, bool ads)
    {
        PlayerPrefs.SetInt("ADSUNLOCK", adsUnlock);
        MainMenu menu = Script<MainMenu>();
        Engine.Run(0.1f);
        menu.ForestPanel.SetActive(true);
        menu.OnLevelSelection(3);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.False(menu.ForestPanel.activeSelf);
        Assert.True(menu.LoadingPanel.activeSelf);
        // Ads are expected only when ADSUNLOCK is 0, and the ad calls are found as lines in the
        // captured console.
        Assert.Equal(ads, console.ToString().Contains("Admob.showBannerRelative"));
        Assert.Equal(ads, console.ToString().Contains("Admob.isInterstitialReady"));
        // The choice was made at 0.1 s. After 4.9 s more nothing has loaded, and at 5.0 s after
        // the choice GamePlay has loaded and the banner has been removed.
        Engine.Run(4.9f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Contains("Admob.removeBanner defaultBanner", console.ToString());
        // Unity's bool conversion gives false for a destroyed object, so this checks that the
        // scene change destroyed the menu.
        Assert.False(menu);
    }

    [Fact]
    public void J4_SoundSwitchTogglesVolumeSpriteAndPref()
    {
        MainMenu menu = Script<MainMenu>();
        Engine.Run(0.1f);
        // Each toggle flips the volume and the sprite, and it stores 1 for muted and 2 for sound
        // on.
        menu.musicOnff();
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(menu.soundOff, menu.sound.image.sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        menu.musicOnff();
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(menu.soundOn, menu.sound.image.sprite);
        Assert.Equal(2, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void J5_ExitDialogSwapsTheBuildsReturnsOnNoAndQuitsOnYes()
    {
        MainMenu menu = Script<MainMenu>();
        menu.Build1Obj.SetActive(true);
        Engine.Run(0.1f);
        // While the exit panel is open, the two builds swap every 1.5 s, starting from Build1Obj
        // shown.
        menu.exitgame();
        Assert.True(menu.exitpanel.activeSelf);
        Assert.False(menu.MainMenuPanel.activeSelf);
        Engine.Run(1.5f);
        Assert.False(menu.Build1Obj.activeSelf);
        Assert.True(menu.Build2obj.activeSelf);
        Engine.Run(1.5f);
        Assert.True(menu.Build1Obj.activeSelf);
        Assert.False(menu.Build2obj.activeSelf);
        menu.NoExit();
        Assert.False(menu.exitpanel.activeSelf);
        Assert.True(menu.MainMenuPanel.activeSelf);
        menu.yesExit();
        Assert.Contains("Application.Quit", console.ToString());
    }

    [Fact]
    public void J6_StoreLinksOpenFiveAddresses()
    {
        MainMenu menu = Script<MainMenu>();
        menu.OnRateUsClick();
        menu.MoreGames();
        menu.BridgeBuilder1();
        menu.BridgeBuilder2();
        menu.Tunnel1();
        // Distinct keeps a repeated URL from counting twice, so a count of five means five
        // different addresses.
        string[] opened = console.ToString().Split('\n').Where(l => l.StartsWith("Application.OpenURL ")).Distinct().ToArray();
        Assert.Equal(5, opened.Length);
        Assert.StartsWith("Application.OpenURL market://details?id=", opened[0]);
    }

    [Fact]
    public void J7_ReplayLoadsGamePlayAndNextLevelOpensThePickerOnce()
    {
        // Restart goes through the menu. The next menu opens straight on the loading panel with a
        // banner and clears the static restart flag to 0, so the flag acts only once.
        Script<PlayUI>().OnRestartClick();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Engine.Run(0.1f);
        MainMenu menu = Script<MainMenu>();
        Engine.Run(0.1f);
        Assert.True(menu.LoadingPanel.activeSelf);
        Assert.False(menu.MainMenuPanel.activeSelf);
        Assert.Contains("Admob.showBannerRelative", console.ToString());
        Assert.Equal(0, MainMenu.restart);
        Engine.Run(5);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        // Next also returns to the menu, which now opens on the environment picker and clears
        // nextLevel to 0.
        Script<PlayUI>().OnNextClick();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Engine.Run(0.1f);
        menu = Script<MainMenu>();
        Engine.Run(0.1f);
        Assert.True(menu.EnvironmentPanel.activeSelf);
        Assert.False(menu.MainMenuPanel.activeSelf);
        Assert.Equal(0, MainMenu.nextLevel);
    }

    [Fact]
    public void J8_LoadingSceneRestoresTimeAndLoadsTheMenuFiveSecondsLater()
    {
        // Time is paused first, so the assertion shows that the loading script sets the time scale
        // back to 1.
        Time.timeScale = 0;
        Script<Loading>();
        Engine.Run(0.1f);
        Assert.Equal(1, Time.timeScale);
        // At 4.9 s the menu has not loaded, and at 5.1 s it has.
        Engine.Run(4.8f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Contains("Admob.removeBanner", console.ToString());
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(0, true)]
    public void J9_RemoveAdsButtonShowsUnlessAdsAreUnlockedAndOpensSceneTwo(int adsUnlock, bool shown)
    {
        PlayerPrefs.SetInt("ADSUNLOCK", adsUnlock);
        RemoveAdButton button = Script<RemoveAdButton>();
        // The button starts in the opposite state, so the assertion shows that Start set it. A
        // click loads scene index 2 whatever ADSUNLOCK holds.
        button.removeADSButton.SetActive(!shown);
        Engine.Run(0.1f);
        Assert.Equal(shown, button.removeADSButton.activeSelf);
        button.onClick();
        Assert.Equal(2, Application.loadedLevel);
    }
}
