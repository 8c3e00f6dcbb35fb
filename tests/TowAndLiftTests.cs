/*
 * Drives the tow and lift levels through the stubbed engine. Each test adds the level's scripts
 * through SceneTest, sends hits and trigger entries with its Hit and Enter helpers, calls UI
 * handlers directly and steps time with Engine.Run in frames of 0.02 s. Pairs of runs bracket when
 * a delayed step fires. The asserts read active objects, Animator and Animation state, transform
 * values, static fields and PlayerPrefs keys. GameManager.LevelCompleteStatus and TrainMove.drive
 * are static, so they are set or read straight on their classes.
 */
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
        // The hit comes after one 0.1-s run so that Awake and Start have happened. TowLargeCamera
        // is already on 6.9 s after the hit, and LadderControl appears between 6.9 s and 7.1 s.
        Hit(Script<Level3CityStop>(), Body("Truck"));
        Engine.Run(6.9f);
        Assert.True(tow.TowLargeCamera.activeSelf);
        Assert.False(tow.LadderControl.activeSelf);
        Engine.Run(0.2f);
        Assert.True(tow.LadderControl.activeSelf);
        // Pressing and then releasing the handler switches the cylinder's Animator on and then
        // off, each change seen within one 0.1-s run.
        tow.OnPointerDown();
        Engine.Run(0.1f);
        Assert.True(cylinder.GetComponent<Animator>().enabled);
        tow.OnPointerUp();
        Engine.Run(0.1f);
        Assert.False(cylinder.GetComponent<Animator>().enabled);

        // Within 0.1 s the first ladder entry shows DesertTrainConstBlock[0] and hides
        // LadderControl, and DesertLadderHit[1] is on 5.1 s after the entry.
        Enter(ladder, Body("Ladder"));
        Engine.Run(0.1f);
        Assert.True(tow.DesertTrainConstBlock[0].activeSelf);
        Assert.False(tow.LadderControl.activeSelf);
        Engine.Run(5);
        Assert.True(tow.DesertLadderHit[1].activeSelf);
        Engine.Run(3);
        // The second entry comes 8.1 s after the first. At 8.1 s after it, UserText is shown,
        // Level9 is saved and Level8 is not; within 2 s more UserText hides and the panel appears.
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

    [Fact]
    public void CityTowCompletesAtOnceOnTheSecondHitAndAThirdHitSwapsNothing()
    {
        Prefs(3, 1);
        Level3CityManager tow = Script<Level3CityManager>();
        Script<LargeTowTruckRoate>();
        CollideLadder ladder = Script<CollideLadder>();
        Engine.Run(0.1f);
        for (int hit = 0; hit < 3; hit++)
        {
            // Cleared on each pass so the status read after the run reflects only that hit: 1
            // after the second hit, 0 after the first and third.
            GameManager.LevelCompleteStatus = 0;
            Enter(ladder, Body("Ladder"));
            Engine.Run(8.1f);
            // Hits 0 and 1 show TrainCOnstructorBlock[0] and [1]; on the third hit block [2] stays
            // off, so the array needs at least three entries.
            Assert.Equal(hit < 2, tow.TrainCOnstructorBlock[hit].activeSelf);
            Assert.Equal(hit == 1 ? 1 : 0, GameManager.LevelCompleteStatus);
        }
        Assert.False(tow.LadderHit[1].activeSelf);
        Assert.False(tow.UserText.activeSelf);
    }

    [Fact]
    public void J24_CityLiftLowersAndPlacesFourTracksAndCompletesWithLevel8()
    {
        Prefs(5, 1);
        GameManager manager = Script<GameManager>();
        Level5 lift = Script<Level5>();
        UpDownRailTrack track = Script<UpDownRailTrack>();
        ButtonCheck buttons = Script<ButtonCheck>();
        RightTrailTrigger right = Script<RightTrailTrigger>();
        HookForward hook = Script<HookForward>();
        // Targets are set so the later checks can tell that the cylinder and the hook were moved
        // onto TowTruckCylndrPos and hookPos.
        lift.TowTruckCylndrPos.transform.position = Vector3.right;
        lift.hookPos.transform.position = Vector3.up;
        lift.cube.SetActive(true);
        Engine.Run(0.1f);
        Assert.True(lift.Blink[0].activeSelf);
        Assert.True(lift.Hitcheck[0].activeSelf);
        Hit(Script<StopLevel5Truck>(), Body("Truck"));
        Engine.Run(0.1f);
        Assert.True(lift.liftcontrol.activeSelf);
        Assert.False(lift.cube.activeSelf);
        Assert.True(lift.TowTruckCamera.GetComponent<Animator>().enabled);
        buttons.TrailDownPress();
        Engine.Run(0.1f);
        // The down button plays the DropDownLeader clip and shows BlackWire, and the pause button
        // stops the clip; the stub's Animation tracks only the name that is playing.
        Assert.True(track.GetComponent<Animation>().IsPlaying("DropDownLeader"));
        Assert.True(track.BlackWire.activeSelf);
        buttons.TrailDownPause();
        Engine.Run(0.1f);
        Assert.False(track.GetComponent<Animation>().IsPlaying("DropDownLeader"));

        Enter(right, Body("Track"));
        Engine.Run(0.1f);
        Assert.True(lift.TrailTrack[0].activeSelf);
        Assert.False(lift.Blink[0].activeSelf);
        Assert.False(lift.liftcontrol.activeSelf);
        Assert.True(lift.extraMoveButton.activeSelf);
        // The cylinder is moved away so the 0.3-s run shows it being put back at Vector3.right,
        // with liftcontrol shown again.
        lift.TowTruckCylinder.transform.position = Vector3.zero;
        Engine.Run(0.3f);
        Assert.Equal(Vector3.right, lift.TowTruckCylinder.transform.position);
        Assert.Equal(Vector3.up, lift.hook.transform.position);
        Assert.True(lift.liftcontrol.activeSelf);
        Engine.Run(2);
        Assert.True(lift.Blink[1].activeSelf);
        // ExtraMoveButton takes effect at once, with no run in between.
        lift.ExtraMoveButton();
        Assert.True(lift.LargeBlock.activeSelf);
        Assert.False(lift.extraMoveButton.activeSelf);
        Engine.Run(7);
        // Compared to one decimal place: after 7 s the hook's height rounds to 2.4.
        Assert.Equal(2.4f, hook.transform.position.y, 1);
        // Three more tracks, each entered 2.5 s (0.1 + 2.4) after the one before.
        for (int placed = 1; placed < 4; placed++)
        {
            Enter(right, Body("Track"));
            Engine.Run(0.1f);
            Assert.True(lift.TrailTrack[placed].activeSelf);
            Engine.Run(2.4f);
        }
        // Level8 is saved between 6.9 s (0.1 + 2.4 + 4.4) and 7.1 s after the fourth track entry.
        Engine.Run(4.4f);
        Assert.Equal(0, PlayerPrefs.GetInt("Level8"));
        Engine.Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("Level8"));
        Assert.True(manager.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void J24_DesertLiftSavesLevel11AndDrivesTheTrainToCompletionAtThirtySeconds()
    {
        Prefs(3, 2);
        GameManager manager = Script<GameManager>();
        Level5 lift = Script<Level5>();
        RightTrailTrigger right = Script<RightTrailTrigger>();
        Engine.Run(0.1f);
        Assert.True(lift.DesertBlink[0].activeSelf);
        for (int placed = 0; placed < 4; placed++)
        {
            Enter(right, Body("Track"));
            Engine.Run(0.1f);
            Assert.True(lift.DesertTrailTrack[placed].activeSelf);
            Engine.Run(2.4f);
        }
        // Level11 is saved by the end of the fourth track's 2.5 s; Blink[1] and Hitcheck[1] stay
        // off and cameraRound is on.
        Assert.Equal(1, PlayerPrefs.GetInt("Level11"));
        Assert.False(lift.Blink[1].activeSelf || lift.Hitcheck[1].activeSelf);
        Assert.True(lift.cameraRound.activeSelf);
        // TrainMove.drive reads 3 at 9.0 s after the fourth entry (2.4 + 6.6). The panel is off at
        // 30.8 s and on by 31.0 s, when drive is back to 0 and Level8 is still unset.
        Engine.Run(6.6f);
        Assert.Equal(3, TrainMove.drive);
        Engine.Run(21.8f);
        Assert.False(manager.LevelCompletePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(manager.LevelCompletePanel.activeSelf);
        Assert.Equal(0, TrainMove.drive);
        Assert.Equal(0, PlayerPrefs.GetInt("Level8"));
    }

    [Fact]
    public void J25_CylinderButtonsTurnItBothWaysAndStopOnRelease()
    {
        ButtonCheck buttons = Script<ButtonCheck>();
        RotateCulinder cylinder = Script<RotateCulinder>();
        Engine.Run(0.1f);
        buttons.OnPointerDown();
        Engine.Run(0.5f);
        // 50 degrees after 0.5 s, which is 25 frames of 0.02 s at 2 degrees a frame. The right
        // button then turns it back 20 degrees in 0.2 s at the same rate, and after release it
        // holds at 30.
        Assert.Equal(50, cylinder.transform.eulerAngles.y, 1);
        buttons.OnPointerDownRight();
        Engine.Run(0.2f);
        Assert.Equal(30, cylinder.transform.eulerAngles.y, 1);
        buttons.OnPointerUp();
        Engine.Run(0.5f);
        Assert.Equal(30, cylinder.transform.eulerAngles.y, 1);
    }
}
