using UnityEngine;
using Xunit;

public class TowAndLiftTests : SceneTest
{
    [Fact]
    public void J23_DesertTowLadderCompletesAfterTheSecondHitAndUnlocksLevel9()
    {
        Prefs(1, 2);
        GameManager manager = Script<GameManager>();
        Level3CityManager tow = Script<Level3CityManager>();
        LargeTowTruckRoate cylinder = Script<LargeTowTruckRoate>();
        CollideLadder ladder = Script<CollideLadder>();
        Engine.Run(0.1f);
        Hit(Script<Level3CityStop>(), Body("Truck"));
        Engine.Run(6.9f);
        Assert.True(tow.TowLargeCamera.activeSelf);
        Assert.False(tow.LadderControl.activeSelf);
        Engine.Run(0.2f);
        Assert.True(tow.LadderControl.activeSelf);
        tow.OnPointerDown();
        Engine.Run(0.1f);
        Assert.True(cylinder.GetComponent<Animator>().enabled);
        tow.OnPointerUp();
        Engine.Run(0.1f);
        Assert.False(cylinder.GetComponent<Animator>().enabled);

        Enter(ladder, Body("Ladder"));
        Engine.Run(0.1f);
        Assert.True(tow.DesertTrainConstBlock[0].activeSelf);
        Assert.False(tow.LadderControl.activeSelf);
        Engine.Run(5);
        Assert.True(tow.DesertLadderHit[1].activeSelf);
        Engine.Run(3);
        Enter(ladder, Body("Ladder"));
        Engine.Run(8.1f);
        Assert.True(tow.UserText.activeSelf);
        Assert.False(manager.LevelCompletePanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level9"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level8"));
        Engine.Run(2);
        Assert.False(tow.UserText.activeSelf);
        Assert.True(manager.LevelCompletePanel.activeSelf);
    }
}
