using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    MainMenu Menu()
    {
        MainMenu menu = Script<MainMenu>();
        menu.soundOn = new Sprite();
        menu.soundOff = new Sprite();
        menu.LevelButtons = new Button[13];
        for (int i = 0; i < 13; i++)
        {
            menu.LevelButtons[i] = new GameObject("Level" + (i + 1)).AddComponent<Button>();
            menu.LevelButtons[i].enabled = false;
            new GameObject("Image").transform.parent = menu.LevelButtons[i].transform;
        }
        return menu;
    }

    [Fact]
    public void J1_MenuOpensMutedWithUnlockedLevelsAndSwapsTheTunnel()
    {
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Level2", 1);
        PlayerPrefs.SetInt("Level13", 1);
        MainMenu menu = Menu();
        menu.Build2MObj.SetActive(true);
        Engine.Run(0.1f);
        Assert.True(menu.MainMenuPanel.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(menu.soundOff, menu.sound.image.sprite);
        Assert.True(menu.LevelButtons[1].enabled);
        Assert.False(menu.LevelButtons[1].transform.FindChild("Image").gameObject.activeSelf);
        Assert.True(menu.LevelButtons[12].enabled);
        Assert.False(menu.LevelButtons[0].enabled);
        Engine.Run(1.5f);
        Assert.False(menu.Build2MObj.activeSelf);
        Assert.True(menu.Tunnel1Mobj.activeSelf);
        Engine.Run(1.5f);
        Assert.True(menu.Build2MObj.activeSelf);
    }
}
