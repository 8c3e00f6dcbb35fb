/*
 * Builds small scenes by hand for the train game's scripts, runs them with Engine.Run and checks
 * the state they leave. The scripts covered are walkers and seated passengers, the race and brake
 * buttons, the GamePlay trigger handlers, the orbit camera and several timed animation scripts.
 * Train() is the shared setup: it creates every named object the GamePlay tests read back through
 * Named, gives each one all the component types those reads need, and then adds GamePlay. Several
 * timed checks assert once just before a delay runs out and once just after it. PlayerPrefs and
 * static fields keep their values after a test ends.
 */
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;
using Xunit;

public class TrainRideTests : SceneTest
{
    [Fact]
    public void J26_PassengersWalkPauseAndSitAndWalkersVanishAtTheTrain()
    {
        GameObject door = Part("AnimatedDoor", true);
        Camera cockpit = new GameObject("CockpitCam").AddComponent<Camera>();
        // The cockpit camera starts disabled, so the later check proves that seating the walker is
        // what turns it on.
        cockpit.enabled = false;
        GameObject seat = Body("Seat");
        seat.transform.position = new Vector3(0, 0, 5);
        new GameObject("Wp1").transform.position = new Vector3(2, 0, 0);
        new GameObject("Wp2").transform.position = new Vector3(-2, 0, 0);
        WayPointMove walker = Script<WayPointMove>();
        walker.gameObject.AddComponent<CharacterController>();
        walker.pauseDuration = 1;
        // The walker goes to A at (3, 0, 0), pauses for pauseDuration seconds, and then heads for
        // B at (3, 0, 3).
        walker.waypoint = new[] { new GameObject("A").transform, new GameObject("B").transform };
        walker.waypoint[0].position = new Vector3(3, 0, 0);
        walker.waypoint[1].position = new Vector3(3, 0, 3);
        WalkAndSit sitter = Script<WalkAndSit>();
        sitter.gameObject.AddComponent<Rigidbody>();
        sitter.gameObject.AddComponent<CapsuleCollider>();
        FemaleMoveTowardsTrain female = Script<FemaleMoveTowardsTrain>();
        MaleMoveTowardsTrain male = Script<MaleMoveTowardsTrain>();
        Engine.Run(1);
        Vector3 paused = walker.transform.position;
        Assert.InRange(paused.x, 2.5f, 3);
        Assert.Equal(1, sitter.transform.position.z, 1);
        Engine.Run(0.5f);
        // Half a second into the one-second pause, the walker has not moved at all.
        Assert.Equal(paused, walker.transform.position);
        Engine.Run(1.1f);
        Assert.True(walker.transform.position.z > 0.5f);
        // A destroyed Unity object compares false, so these lines show that both train-bound
        // walkers are already gone.
        Assert.False(female);
        Assert.False(male);

        // Entering the seat snaps the walker onto it. It also sets the sit and door-close flags,
        // shows the race, brake and camera-change buttons, and enables the cockpit camera.
        Enter(walker, seat);
        Assert.Equal(seat.transform.position, walker.transform.position);
        Assert.True(walker.GetComponent<Animator>().GetBool("Sit"));
        Assert.True(door.GetComponent<Animator>().GetBool("DoorClose"));
        Assert.True(walker.RaceBrakeButtons.activeSelf);
        Assert.True(cockpit.enabled);
        Assert.True(walker.ChangeCamBtn.activeSelf);
        Enter(sitter, seat);
        Assert.True(sitter.GetComponent<Animator>().GetBool("Sit"));
        // The sitter turns kinematic and becomes a child of the seat, and the seat's collider is
        // switched off.
        Assert.True(sitter.GetComponent<Rigidbody>().isKinematic);
        Assert.Same(seat.transform, sitter.transform.parent);
        Assert.False(seat.GetComponent<BoxCollider>().enabled);
        Engine.Run(0.1f);
        // Within 0.1 seconds both the seat and the walker have been destroyed.
        Assert.False(seat);
        Assert.False(walker);
    }

    [Fact]
    public void J27_RaceAddsSpeedReleaseBrakesSlowlyAndBrakesTakeItToZero()
    {
        Race race = Script<Race>();
        Brakes brakes = Script<Brakes>();
        Slider slider = race.RaceBrakeSlider;
        slider.maxValue = 100;
        brakes.RaceBrakeSlider = slider;
        brakes.SpeedText = race.SpeedText;
        Engine.Run(0.1f);
        race.OnPointerDown(null);
        Engine.Run(0.55f);
        // Holding Race for 0.55 seconds takes the slider from 0 to 6. The speed text always shows
        // four times the slider value, here 24.
        Assert.Equal(6, slider.value);
        Assert.Equal("24", race.SpeedText.text);
        race.OnPointerUp(null);
        Engine.Run(0.9f);
        // After the release the value falls from 6 to 4 over 0.9 seconds.
        Assert.Equal(4, slider.value);
        Assert.Equal("16", race.SpeedText.text);
        brakes.OnPointerDown(null);
        // Pressing Brakes takes 2 off at once, and within 0.15 seconds the value reaches 0, where
        // it stays after the release.
        Assert.Equal(2, slider.value);
        Assert.Equal("8", race.SpeedText.text);
        Engine.Run(0.15f);
        Assert.Equal(0, slider.value);
        Assert.Equal("0", race.SpeedText.text);
        brakes.OnPointerUp(null);
        Engine.Run(1);
        Assert.Equal("0", race.SpeedText.text);

        // A press above 40 starts nothing, so the release restarts the one Brake (1 off at once).
        slider.value = 50;
        race.OnPointerUp(null);
        race.OnPointerDown(null);
        race.OnPointerUp(null);
        Engine.Run(0.9f);
        // Starting from 50, the two releases plus 0.9 seconds of decline leave 47, three below the
        // start.
        Assert.Equal(47, slider.value);
    }

    static GamePlay Train()
    {
        // Giving every name every component type lets one loop serve the lights, texts, cameras,
        // audio sources, bodies and carts alike.
        foreach (string name in new[] { "Directional Light", "HitBarrierText", "SpeedLimitText", "SignalBarrier", "Signal2Barrier", "PassingTrain", "LandSlidingText", "RockSlide", "RockSlide2", "CheckPostText", "CheckPostBarrier", "SignalLightCP", "SignalLightCP2", "SignalLight", "SignalLight2", "SignalLight3", "SignalLight4", "TurnColliderOneCam", "TrainCar1", "TrainCar2" })
        {
            GameObject named = Part(name, true);
            named.AddComponent<Text>().enabled = false;
            named.AddComponent<Light>();
            named.AddComponent<Camera>().enabled = false;
            named.AddComponent<AudioSource>();
            named.AddComponent<Rigidbody>().isKinematic = true;
            named.AddComponent<TrackCart>();
            // The colliders start disabled, so an enabled BoxCollider on TrainCar1 later can only
            // come from the derail handling.
            named.GetComponent<BoxCollider>().enabled = false;
        }
        GamePlay play = Script<GamePlay>();
        play.gameObject.AddComponent<TrackCart>();
        play.SpeedSlider.maxValue = 100;
        play.CockpitCam.SetActive(true);
        return play;
    }

    static T Named<T>(string name) where T : Component
    {
        // GameObject.Find returns only an active object, and it returns null when none matches,
        // which makes the GetComponent call throw.
        return GameObject.Find(name).GetComponent<T>();
    }

    [Fact]
    public void J28_CamerasCycleAndStoppingAtTheStopPointCompletesAndRaisesTheLevel()
    {
        PlayerPrefs.SetInt("Level", 3);
        GamePlay play = Train();
        Engine.Run(0.1f);
        // Each call moves to the next view in the order cockpit, orbit, passenger and back to
        // cockpit, leaving only the current one active.
        play.OnChangeCamView();
        Assert.True(play.OrbitCam.activeSelf);
        Assert.False(play.CockpitCam.activeSelf);
        play.OnChangeCamView();
        Assert.True(play.PassengerViewCam.activeSelf);
        Assert.False(play.OrbitCam.activeSelf);
        play.OnChangeCamView();
        Assert.True(play.CockpitCam.activeSelf);
        Assert.False(play.PassengerViewCam.activeSelf);
        Collider stop = Body("StopPoint").GetComponent<Collider>();
        // 101 stays at the stop point are not enough; the 102nd completes the level.
        for (int step = 0; step < 101; step++)
        {
            play.gameObject.SendMessage("OnTriggerStay", stop);
        }
        Assert.False(play.LevelCompletePanel.activeSelf);
        play.gameObject.SendMessage("OnTriggerStay", stop);
        Assert.True(play.LevelCompletePanel.activeSelf);
        // Completing the level sets timeScale to 0 and raises the stored level by exactly one,
        // from 3 to 4.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Assert.Equal("T", PlayerPrefs.GetString("LevelFourUnlock"));
    }

    [Fact]
    public void J28_SignalsLandslideCheckPostAndTutorialReact()
    {
        GamePlay play = Train();
        Engine.Run(0.1f);
        Enter(play, Body("Signal"));
        Enter(play, Body("ReachSignal"));
        Enter(play, Body("LandSliding"));
        Enter(play, Body("CheckPost"));
        // These triggers start the barrier and passing-train animators, show the landslide and
        // check-post texts, free RockSlide2 to fall, and turn the check-post light red.
        Assert.True(Named<Animator>("Signal2Barrier").enabled);
        Assert.True(Named<Animator>("PassingTrain").enabled);
        Assert.True(Named<Text>("LandSlidingText").enabled);
        Assert.False(Named<Rigidbody>("RockSlide2").isKinematic);
        Assert.True(Named<Text>("CheckPostText").enabled);
        Assert.Equal(Color.red, Named<Light>("SignalLightCP").color);
        Engine.Run(3.1f);
        Assert.False(Named<Text>("LandSlidingText").enabled);
        Enter(play, Body("ReachCheckPost"));
        Assert.False(Named<Text>("CheckPostText").enabled);
        Enter(play, Body("Tutorial"));
        Assert.True(play.InstructionPanel.activeSelf);
        Assert.True(play.PlayButton.activeSelf);
        Assert.True(play.SpeedLimitText.activeSelf);
        Engine.Run(5);
        // Five seconds with the tutorial shown leave SignalLightCP2 red. It turns green only in
        // the five seconds after OnPlayClick.
        Assert.Equal(Color.red, Named<Light>("SignalLightCP2").color);
        play.OnPlayClick();
        Assert.False(play.InstructionPanel.activeSelf);
        Assert.False(play.PlayButton.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(5);
        Assert.Equal(Color.green, Named<Light>("SignalLight4").color);
        Assert.True(Named<Animator>("SignalBarrier").GetBool("SignalOpen"));
        Assert.Equal(Color.green, Named<Light>("SignalLightCP2").color);
    }

    /// <summary>
    /// Speed 25 still passes TurnCollider1, while 26, just above it, derails the train.
    /// </summary>
    [Theory]
    [InlineData(25, false)]
    [InlineData(26, true)]
    public void TurnAboveSpeed25DerailsTheTrainAndFailsThreeSecondsLater(float speed, bool derails)
    {
        GamePlay play = Train();
        play.SpeedSlider.value = speed;
        Engine.Run(0.1f);
        Enter(play, Body("TurnCollider1"));
        Assert.Equal(derails, Named<Camera>("TurnColliderOneCam").enabled);
        // A derail shows the turn camera, stops the GamePlay and TrainCar2 carts, and enables
        // TrainCar1's collider. At speed 25 all of these stay as Train() built them.
        Assert.Equal(!derails, play.GetComponent<TrackCart>().enabled);
        Assert.Equal(!derails, Named<TrackCart>("TrainCar2").enabled);
        Assert.Equal(derails, Named<BoxCollider>("TrainCar1").enabled);
        Engine.Run(2.9f);
        Assert.False(play.LevelFailPanel.activeSelf);
        Engine.Run(0.2f);
        // The fail panel and the speed-limit text appear between 2.9 and 3.1 seconds after the
        // derail.
        Assert.Equal(derails, play.LevelFailPanel.activeSelf);
        Assert.Equal(derails, Named<Text>("SpeedLimitText").enabled);
    }

    [Fact]
    public void BarrierFailsAtOnce()
    {
        GamePlay play = Train();
        Engine.Run(0.1f);
        // Hitting the barrier plays the Directional Light audio, shows the fail panel and the
        // barrier text, and sets timeScale to 0, all without any wait.
        Hit(play, Body("Barrier"));
        Assert.True(Named<AudioSource>("Directional Light").isPlaying);
        Assert.True(play.LevelFailPanel.activeSelf);
        Assert.True(Named<Text>("HitBarrierText").enabled);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void J29_OrbitCameraAndTheSmallMoversFollowTheirTargets()
    {
        OrbitCamera orbit = Script<OrbitCamera>();
        orbit.target = new GameObject("Target").transform;
        orbit.target.position = new Vector3(0, 0, 5);
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(2, -100) } };
        Engine.Run(Engine.FrameTime);
        Assert.Equal(80, orbit.transform.eulerAngles.x, 1);
        Assert.Equal(10, orbit.transform.eulerAngles.y, 1);
        Assert.Equal(10, (orbit.transform.position - orbit.target.position).magnitude, 3);
        // The camera sits 10 units from the target and faces it, so 10 units along its forward
        // lands on the target.
        Assert.Equal(orbit.target.position, orbit.transform.position + orbit.transform.forward * 10);

        RCCCarCameraConfig config = Body("Player").AddComponent<RCCCarCameraConfig>();
        RCCCarCamera carCamera = Body("MainCamera").AddComponent<RCCCarCamera>();
        // CameraGoDown entering Car sets a height of 3.59 on both the Player's config and
        // MainCamera's RCCCarCamera.
        Enter(Script<CameraGoDown>(), Body("Car"));
        Assert.Equal(3.59f, config.height);
        Assert.Equal(3.59f, carCamera.height);

        SecondCameraAnimation second = Script<SecondCameraAnimation>();
        TrackManage track = Script<TrackManage>();
        track.Anim = track.GetComponent<Animation>();
        ParentTyre tyre = Script<ParentTyre>();
        tyre.SetParentTyre.transform.rotation = Quaternion.Euler(30, 0, 0);
        Animator whoDrop = Script<CameraWhoDrop>().GetComponent<Animator>();
        second.GetComponent<Animator>().enabled = true;
        Engine.Run(0.1f);
        Assert.Equal(30, tyre.transform.eulerAngles.x, 2);
        Assert.True(whoDrop.enabled);
        Engine.Run(2);
        Assert.True(track.Anim.IsPlaying("First"));
        Assert.Equal(0.1f, track.Anim["First"].speed);
        Engine.Run(1.5f);
        Assert.False(whoDrop.enabled);
        Engine.Run(2.5f);
        Assert.True(whoDrop.enabled);
        // The CameraWhoDrop animator is off at 3.6 seconds and on again at 6.1 seconds. By then
        // the SecondCameraAnimation animator is off.
        Assert.False(second.GetComponent<Animator>().enabled);
        second.PicktheBricksClick();
        Assert.Equal(1, InnerBlockPick.innerBlockPickON);
        Assert.False(second.LeaderBtn.activeSelf);
        Engine.Run(5.1f);
        // After the bricks click, the animator comes back on within 5.1 seconds and is off again 5
        // seconds later.
        Assert.True(second.GetComponent<Animator>().enabled);
        Engine.Run(5);
        Assert.False(second.GetComponent<Animator>().enabled);
        // Part2Start is static, and setting it to 1 turns the animator on again within 0.1
        // seconds.
        SecondCameraAnimation.Part2Start = 1;
        Engine.Run(0.1f);
        Assert.True(second.GetComponent<Animator>().enabled);
    }
}
