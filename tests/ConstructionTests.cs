/*
 * Drives four construction levels through the stubbed engine. Each test adds the level's scripts
 * through SceneTest, sends trigger entries with its Enter helper and steps time with Engine.Run.
 * It then checks which objects, materials, static fields and PlayerPrefs keys the scripts change.
 * Engine.Run advances in frames of 0.02 s, so Run(0.1f) is five frames, and a pair of runs
 * brackets when a delayed step fires to within the shorter run. The concrete checks compare
 * Material references with Assert.Same, which holds because the stub's materials getter copies
 * only the array, not the Material objects in it.
 */
using UnityEngine;
using Xunit;

public class ConstructionTests : SceneTest
{
    static Material First(GameObject piece)
    {
        return piece.GetComponent<Renderer>().materials[0];
    }

    [Fact]
    public void J13_ForestTruckDumpsLaysConcreteAndCompletes()
    {
        Prefs(1, 3);
        GameManager manager = Script<GameManager>();
        DampAnimation damp = Script<DampAnimation>();
        damp.ConcreteOff.SetActive(true);
        CubeOff cube = Script<CubeOff>();
        GeberatePoint points = Script<GeberatePoint>();
        points.GreenLines1.SetActive(true);
        TRuckReach reach = Script<TRuckReach>();
        EndPointCollide end = Script<EndPointCollide>();
        GameObject truck = Body("Player");
        // Run once before the first message, because Engine.Step makes the Awake and Start calls
        // only on a stepped frame.
        Engine.Run(0.1f);
        Enter(reach, truck);
        Engine.Run(0.1f);
        Assert.True(damp.GetComponent<Animator>().enabled);
        // The script reads as false through Object's bool conversion once it has been destroyed,
        // on its own or with its object; the stub applies a Destroy at the end of the frame.
        Assert.False(reach);
        Engine.Run(0.3f);
        // The dump animator is on 0.1 s after the entry and off again by 0.4 s after it.
        Assert.False(damp.GetComponent<Animator>().enabled);
        // Each Collide entry shows the next Concrete piece: the first shows Concrete[0] and hides
        // GreenLines1, and the second shows Concrete[1].
        Enter(Script<Collide>(), truck);
        Engine.Run(0.1f);
        Assert.True(points.Concrete[0].activeSelf);
        Assert.False(points.GreenLines1.activeSelf);
        Enter(Script<Collide>(), truck);
        Engine.Run(0.1f);
        Assert.True(points.Concrete[1].activeSelf);
        // Set to 1 beforehand, so reading 0 afterwards shows that the end point cleared it.
        TimeControl.StopLevelTime = 1;
        Enter(end, truck);
        Engine.Run(0.1f);
        Assert.Equal(0, TimeControl.StopLevelTime);
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        // At 0.1 s after the end entry Level1 is already saved but the camera is still off; by 1.1
        // s it is on.
        Assert.False(end.levelCompleteCamera.activeSelf);
        Engine.Run(1);
        Assert.True(end.levelCompleteCamera.activeSelf);
        Assert.False(cube.GetComponent<MeshRenderer>().enabled);
        Assert.False(damp.ConcreteOff.activeSelf);
        // The panel is still off at 7.9 s after the end entry (0.1 + 1 + 6.8) and on by 8.1 s.
        Engine.Run(6.8f);
        Assert.False(manager.LevelCompletePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(manager.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void J14_CityConcreteThenRollerStageCompletesWithLevel4()
    {
        Prefs(1, 1);
        GameManager manager = Script<GameManager>();
        Level1City city = Script<Level1City>();
        Level2RollerWork roller = Script<Level2RollerWork>();
        EndPointCollide end = Script<EndPointCollide>();
        GameObject truck = Body("Player");
        Engine.Run(0.1f);
        Enter(Script<Collide>(), truck);
        Engine.Run(0.1f);
        Assert.True(city.Concrete[0].activeSelf);
        Enter(end, truck);
        Engine.Run(1.1f);
        Assert.True(end.levelCompleteCamera.activeSelf);
        // The static flag is still false 1.1 s after the first end entry and true by 8.1 s, when
        // the first camera is off again; the roller stage then runs in the same scene.
        Assert.False(EndPointCollide.flag);
        Engine.Run(7);
        Assert.True(EndPointCollide.flag);
        Assert.False(end.levelCompleteCamera.activeSelf);
        Enter(Script<Collide2>(), truck);
        Engine.Run(0.1f);
        Enter(Script<Collide>(), truck);
        Engine.Run(0.1f);
        // After the Collide2 and Collide entries, exactly the first two pieces carry Tex[0] as
        // their first material, and Concrete[2] does not yet.
        Assert.Same(roller.Tex[0], First(roller.Concrete[0]));
        Assert.Same(roller.Tex[0], First(roller.Concrete[1]));
        Assert.NotSame(roller.Tex[0], First(roller.Concrete[2]));
        Enter(end, truck);
        Engine.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Level4"));
        // At 8.1 s after the second end entry, both the second camera and the panel are on.
        Engine.Run(8);
        Assert.True(end.levelCompleteCamera2.activeSelf);
        Assert.True(manager.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void J15_SnowRollerStageStartsThroughPlayUIAndCompletesWithLevel12()
    {
        Prefs(1, 4);
        GameManager manager = Script<GameManager>();
        Script<PlayUI>();
        Level1Snow snow = Script<Level1Snow>();
        Level1SnowRoller roller = Script<Level1SnowRoller>();
        EndPointCollide end = Script<EndPointCollide>();
        GameObject truck = Body("Player");
        Engine.Run(0.1f);
        Enter(Script<Collide>(), truck);
        Engine.Run(0.1f);
        Assert.True(snow.Concrete[0].activeSelf);
        Enter(end, truck);
        Engine.Run(1.1f);
        Assert.True(end.levelCompleteCamera.activeSelf);
        // The static counter goes from 0 to 1 between 1.1 s and 8.1 s after the end entry.
        Assert.Equal(0, PlayUI.rollerSnowactive);
        Engine.Run(7);
        Assert.Equal(1, PlayUI.rollerSnowactive);
        Enter(Script<Collide>(), truck);
        Engine.Run(0.1f);
        Assert.Same(roller.Tex[0], First(roller.Concrete[0]));
        Enter(end, truck);
        Engine.Run(0.1f);
        // On the roller stage the end entry itself swaps Concrete[1] and saves Level12, while the
        // panel waits for the 8-s run.
        Assert.Same(roller.Tex[0], First(roller.Concrete[1]));
        Assert.Equal(1, PlayerPrefs.GetInt("Level12"));
        Assert.False(manager.LevelCompletePanel.activeSelf);
        Engine.Run(8);
        Assert.True(end.levelCompleteCamera2.activeSelf);
        Assert.True(manager.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void J16_ForestLevel2RollsConcreteAndCompletesWithLevel2()
    {
        Prefs(2, 3);
        GameManager manager = Script<GameManager>();
        Lvl2ManageForestAgain forest = Script<Lvl2ManageForestAgain>();
        EndPointCollide end = Script<EndPointCollide>();
        GameObject truck = Body("Player");
        Engine.Run(0.1f);
        Enter(Script<Collide>(), truck);
        Engine.Run(0.1f);
        // Collide swaps Concrete[0] and the end entry swaps Concrete[1], saving Level2 at once;
        // the second camera is on 1.1 s after that entry and the panel by 8.1 s.
        Assert.Same(forest.Tex[0], First(forest.Concrete[0]));
        Enter(end, truck);
        Engine.Run(0.1f);
        Assert.Same(forest.Tex[0], First(forest.Concrete[1]));
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Engine.Run(1);
        Assert.True(end.levelCompleteCamera2.activeSelf);
        Engine.Run(7);
        Assert.True(manager.LevelCompletePanel.activeSelf);
    }
}
