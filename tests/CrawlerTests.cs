/*
 * Drives the crawler and train stages of the level scripts through SceneTest's helpers. Each test
 * sets the level and environment prefs, builds only the scripts it needs, runs the engine clock in
 * steps and checks which objects are shown, what the user text says, and which static flags and
 * saved unlocks are set. A timed check often brackets a delay from both sides. For example, the
 * ladder button is still hidden 10.6 s after the park contact and shown 0.2 s later.
 */
using UnityEngine;
using Xunit;

public class CrawlerTests : SceneTest
{
    /// <summary>
    /// Levels 2 and 3 in environments 2 and 3 show the crawler, the 0/0 case does not, and
    /// LtPntCityLevel2 is shown only for level 2.
    /// </summary>
    [Theory]
    [InlineData(2, 2, true)]
    [InlineData(3, 3, true)]
    [InlineData(0, 0, false)]
    public void J17_CrawlerLevelShowsItsCrawlerAndTheIntroHandsOverAfterSixSeconds(int level, int environment, bool crawler)
    {
        Prefs(level, environment);
        Level3BlockManage manage = Script<Level3BlockManage>();
        CameraLevel3On intro = Script<CameraLevel3On>();
        Engine.Run(0.1f);
        Assert.Equal(crawler, manage.CrawlerMovement.activeSelf);
        Assert.Equal(level == 2, manage.LtPntCityLevel2.activeSelf);
        // Setting the static Level3Play starts the intro, and the 0.1 s run lets a frame see it:
        // the animator turns on and StopLevelTime is still 0.
        CameraLevel3On.Level3Play = 1;
        Engine.Run(0.1f);
        Assert.True(intro.GetComponent<Animator>().enabled);
        Assert.Equal(0, TimeControl.StopLevelTime);
        // Six seconds later the intro animator is off, crawler control is shown with its prompt,
        // and StopLevelTime has turned to 1.
        Engine.Run(6);
        Assert.False(intro.GetComponent<Animator>().enabled);
        Assert.True(manage.CrawlerCOntrol.activeSelf);
        Assert.Equal("Drive Train Constructor Crawler", manage.user.text);
        Assert.Equal(1, TimeControl.StopLevelTime);
    }

    [Fact]
    public void J18_RaceButtonDrivesForwardReleaseReversesAndTheEndStopHalts()
    {
        GameObject crawler = Body("Pickup");
        MoveCrawler move = Script<MoveCrawler>();
        Engine.Run(0.1f);
        move.onPointerDownRaceButton();
        // One second of holding the race button puts the crawler at z 10, and one second after
        // release brings it back to z 6.
        Engine.Run(1);
        Assert.Equal(10, crawler.transform.position.z, 2);
        move.onPointerUpRaceButton();
        Engine.Run(1);
        Assert.Equal(6, crawler.transform.position.z, 2);
        // A further second after the end stop leaves z at 6, so the backward motion has stopped.
        Hit(Script<StopCrawlerEnd>(), crawler);
        Engine.Run(1);
        Assert.Equal(6, crawler.transform.position.z, 2);
    }

    [Fact]
    public void J19_PickStopPromptsAndTheLoadButtonPicksTheLadderAndHandsBack()
    {
        Level3BlockManage manage = Script<Level3BlockManage>();
        StropCrawlerforPick stop = Script<StropCrawlerforPick>();
        SecondCameraAnimation second = Script<SecondCameraAnimation>();
        InnerBlockPick pick = Script<InnerBlockPick>();
        manage.RailBlock[0].SetActive(true);
        manage.CrawlerCOntrol.SetActive(true);
        stop.FirstCamera.SetActive(true);
        Engine.Run(0.1f);
        // The prompt and the hidden control follow the contact within 0.1 s, the camera swap
        // within a further 2 s, and the load button appears between 2.1 and 3.4 s after the
        // contact.
        Hit(stop, Body("Pickup"));
        Engine.Run(0.1f);
        Assert.Equal("Pick the Ladder in Train Constructor Crawler", manage.user.text);
        Assert.False(manage.CrawlerCOntrol.activeSelf);
        Engine.Run(2);
        Assert.True(stop.SecondCamera.activeSelf);
        Assert.False(stop.FirstCamera.activeSelf);
        Assert.False(stop.LoadBriksBtn.activeSelf);
        Engine.Run(1.3f);
        Assert.True(stop.LoadBriksBtn.activeSelf);
        // The pick animation plays within 0.1 s. By 2.1 s the rail block is hidden while the
        // stop's collider is still on. By 11.1 s the collider is off and the crawler control,
        // first camera and drop prompt are back.
        second.PicktheBricksClick();
        Engine.Run(0.1f);
        Assert.True(pick.GetComponent<Animation>().IsPlaying("PickTheBrick"));
        Engine.Run(2);
        Assert.False(manage.RailBlock[0].activeSelf);
        Assert.True(stop.GetComponent<BoxCollider>().enabled);
        Engine.Run(9);
        Assert.False(stop.GetComponent<BoxCollider>().enabled);
        Assert.True(stop.crawlerControl.activeSelf);
        Assert.True(stop.FirstCamera.activeSelf);
        Assert.Equal("Drop the Ladder to Destination", manage.user.text);
    }

    [Fact]
    public void J20_DropStopLaysTheSampleBrickAndTheParkStopShowsTheLadderButton()
    {
        Level3BlockManage manage = Script<Level3BlockManage>();
        StopCrawler stop = Script<StopCrawler>();
        AfterDropStop after = Script<AfterDropStop>();
        Script<InnerBlockPick>();
        stop.StartCamera.SetActive(true);
        stop.InnerBrickBlock.SetActive(true);
        GameObject crawler = Body("Pickup");
        Engine.Run(0.1f);
        // DropLadderBtn is checked with no run after the contact, so it is shown during the
        // contact itself.
        Hit(stop, crawler);
        Assert.True(stop.DropLadderBtn.activeSelf);
        stop.BlockDropStatus();
        Assert.False(stop.DropLadderBtn.activeSelf);
        Assert.True(stop.CameraWhoDrop.activeSelf);
        Assert.False(stop.StartCamera.activeSelf);
        // The inner brick gives way to the sample brick within 1.7 s, and the start camera with
        // crawler control is back within a further 2.4 s.
        Engine.Run(1.7f);
        Assert.False(stop.InnerBrickBlock.activeSelf);
        Assert.True(stop.SampleBrickBlock.activeSelf);
        Engine.Run(2.4f);
        Assert.True(stop.StartCamera.activeSelf);
        Assert.False(stop.CameraWhoDrop.activeSelf);
        Assert.True(manage.CrawlerCOntrol.activeSelf);
        Assert.Equal("Press Back to Park Train Constructor Crawler", manage.user.text);
        Hit(after, crawler);
        Engine.Run(10.6f);
        Assert.False(manage.LadderBtn.activeSelf);
        Engine.Run(0.2f);
        Assert.True(manage.LadderBtn.activeSelf);
        Assert.True(after.BrickFollowCamera.activeSelf);
        Assert.Equal("Drop the Ladder", manage.user.text);
    }

    [Fact]
    public void J21_LadderDropLaysFiveBricksOnThePathAndStartsTheTrainAtFourSeconds()
    {
        Prefs(2, 1);
        Level3BlockManage manage = Script<Level3BlockManage>();
        TrainMove train = Script<TrainMove>();
        WheelRotate wheel = Script<WheelRotate>();
        TrailerTyre tyre = Script<TrailerTyre>();
        manage.LadderBtn.SetActive(true);
        foreach (GameObject brick in manage.BrickFallDown) brick.SetActive(true);
        Engine.Run(0.1f);
        // RailBlockDrop hides the ladder button at once, and 0.1 s later only the first falling
        // brick's animator is on.
        manage.RailBlockDrop();
        Assert.False(manage.LadderBtn.activeSelf);
        Engine.Run(0.1f);
        Assert.True(manage.BrickFallDown[0].GetComponent<Animator>().enabled);
        Assert.False(manage.BrickFallDown[1].GetComponent<Animator>().enabled);
        // The train's x is still 0 at 3.9 s after the drop and below 0 at 4.9 s, so it starts
        // between those, and the wheel and tyre have turned.
        Engine.Run(3.8f);
        Assert.Equal(0, train.transform.position.x);
        Engine.Run(1);
        Assert.True(train.transform.position.x < 0);
        Assert.NotEqual(Vector3.forward, wheel.transform.forward);
        Assert.NotEqual(Vector3.right, tyre.transform.right);
        Assert.True(manage.BrickOnPathCity[0].activeSelf);
        // At 9.4 s path bricks 0..2 show and brick 3 does not yet. By 10.9 s every path brick
        // shows and every falling brick is hidden.
        Engine.Run(4.5f);
        Assert.True(manage.BrickOnPathCity[2].activeSelf);
        Assert.False(manage.BrickOnPathCity[3].activeSelf);
        Engine.Run(1.5f);
        Assert.All(manage.BrickOnPathCity, brick => Assert.True(brick.activeSelf));
        Assert.All(manage.BrickFallDown, brick => Assert.False(brick.activeSelf));
        // With every path brick laid, Leader stays off 6.1 s after the train button. In the next
        // test, run without a drop, it is back by then.
        manage.TrainConstructorMove();
        Engine.Run(6.1f);
        Assert.False(manage.Leader.interactable);
    }

    [Fact]
    public void J21_TrainButtonRunsCameraAndTrainThenReturnsTheLadderWhileBricksRemain()
    {
        Level3BlockManage manage = Script<Level3BlockManage>();
        Engine.Run(0.1f);
        manage.TrainConstructorMove();
        Assert.False(manage.Train.interactable);
        Assert.False(manage.Leader.interactable);
        Assert.True(manage.CameraBrickFollow.GetComponent<Animator>().enabled);
        // The follow camera's animator runs for about 3 s and then TrainMove.drive is 1. Three
        // seconds on, the ladder is usable again and the train button is not.
        Engine.Run(3.1f);
        Assert.False(manage.CameraBrickFollow.GetComponent<Animator>().enabled);
        Assert.Equal(1, TrainMove.drive);
        Engine.Run(3);
        Assert.True(manage.Leader.interactable);
        Assert.False(manage.Train.interactable);
        Assert.Equal("Drop the Ladder", manage.user.text);
    }

    [Fact]
    public void J21_ASecondCrawlerLevelInTheSessionHidesEachFallingBrick()
    {
        Prefs(2, 1);
        Level3BlockManage first = Script<Level3BlockManage>();
        Engine.Run(0.1f);
        first.RailBlockDrop();
        Engine.Run(11);
        // Loading GamePlay between the two crawler levels is what this case is about, and the
        // console must then hold no exception text.
        Application.LoadLevel("GamePlay");
        Engine.Run(0.1f);
        Prefs(3, 3);
        Level3BlockManage manage = Script<Level3BlockManage>();
        foreach (GameObject brick in manage.BrickFallDown) brick.SetActive(true);
        Engine.Run(0.1f);
        manage.RailBlockDrop();
        Engine.Run(11);
        Assert.All(manage.BrickFallDown, brick => Assert.False(brick.activeSelf));
        Assert.DoesNotContain("Exception", console.ToString());
    }

    [Fact]
    public void J22_Level4CityResetsTheCrawlerOnTheFirstEndContactAndCompletesOnTheSecond()
    {
        Prefs(4, 1);
        GameManager manager = Script<GameManager>();
        Level3BlockManage manage = Script<Level3BlockManage>();
        CrawlerInitailizeManege reset = Script<CrawlerInitailizeManege>();
        EndPointCollide end = Script<EndPointCollide>();
        // Distinct positions let the reset be checked against them after the first end contact.
        reset.CrawlerInistializePos.transform.position = new Vector3(1, 2, 3);
        reset.BlockStopPosNew1.transform.position = new Vector3(4, 5, 6);
        reset.FirststopDrop.SetActive(true);
        GameObject train = Body("Player");
        Engine.Run(0.1f);
        // On level 4 in environment 1, the first end contact resets the crawler and the second
        // block instead of completing, so Level7 stays 0.
        Enter(end, train);
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(1, 2, 3), reset.Crawler.transform.position);
        Assert.False(reset.FirststopDrop.activeSelf);
        Assert.True(CrawlerInitailizeManege.flag);
        Assert.True(reset.BlockBlink2.activeSelf);
        Assert.Equal(new Vector3(4, 5, 6), reset.Block2Stop.transform.position);
        Assert.True(manage.StartCamera.activeSelf);
        Assert.True(manage.LtPntCityLvl4S2.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Level7"));
        Engine.Run(4);
        Assert.True(manage.CrawlerCOntrol.activeSelf);
        // The second contact saves Level7 with no run in between. The third complete camera is on
        // by 2.1 s and the complete panel by 9.1 s.
        Enter(end, train);
        Assert.Equal(1, PlayerPrefs.GetInt("Level7"));
        Engine.Run(2.1f);
        Assert.True(end.levelCompleteCamera3.activeSelf);
        Engine.Run(7);
        Assert.True(manager.LevelCompletePanel.activeSelf);
    }

    /// <summary>
    /// Level 3 unlocks Level3 in environment 3 and Level6 in environment 1.
    /// </summary>
    [Theory]
    [InlineData(3, 3, "Level3")]
    [InlineData(3, 1, "Level6")]
    public void EndContactOfThePlayerStopsTheTrainAndSavesTheUnlock(int level, int environment, string unlock)
    {
        Prefs(level, environment);
        Level3BlockManage manage = Script<Level3BlockManage>();
        EndPointCollide end = Script<EndPointCollide>();
        manage.TrainBtn.SetActive(true);
        Engine.Run(0.1f);
        // The running state is set by hand so the reset to 0 by the end contact can be seen.
        TimeControl.StopLevelTime = 1;
        TrainMove.drive = 1;
        // A body made with "Pickup" leaves drive at 1, so only the "Player" body ends the level.
        Enter(end, Body("Pickup"));
        Assert.Equal(1, TrainMove.drive);
        Enter(end, Body("Player"));
        Engine.Run(0.1f);
        Assert.Equal(0, TimeControl.StopLevelTime);
        Assert.Equal(0, TrainMove.drive);
        Assert.False(manage.TrainBtn.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(unlock));
        Engine.Run(2);
        Assert.True(end.levelCompleteCamera3.activeSelf);
    }
}
