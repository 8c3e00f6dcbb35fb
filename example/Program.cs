// Does the engine's part for one play-through on the engine stand-in (stubs/): builds the menu
// scene as MainMenu's fields need it, picks Forest level 1, then builds the Level 1 Forest part of
// GamePlay and sends the truck's trigger contacts until the level is complete. The scripts' own
// lines (print, ads) appear between the steps.
using System;
using UnityEngine;
using UnityEngine.UI;

// Makes a named object and sets its active state before any script reads it; most panels start
// hidden, and only the ones passed true (Build1Obj, Build2MObj, the button images, playPanel,
// GreenLines1, ConcreteOff) start shown.
GameObject Part(string name, bool active = false)
{
    GameObject part = new GameObject(name);
    part.SetActive(active);
    return part;
}

// The "== " prefix sets these checkpoint lines apart from the lines the scripts print.
void Step(string what)
{
    Console.WriteLine("== " + what);
}

// The menu scene.
MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
menu.MainMenuPanel = Part("MainMenuPanel");
menu.LevelsPanel = Part("LevelsPanel");
menu.EnvironmentPanel = Part("EnvironmentPanel");
menu.LoadingPanel = Part("LoadingPanel");
menu.CityPanel = Part("CityPanel");
menu.ForestPanel = Part("ForestPanel");
menu.DesertPanel = Part("DesertPanel");
menu.SnowPanel = Part("SnowPanel");
menu.exitpanel = Part("exitpanel");
menu.Build1Obj = Part("Build1Obj", true);
menu.Build2obj = Part("Build2obj");
menu.Build2MObj = Part("Build2MObj", true);
menu.Tunnel1Mobj = Part("Tunnel1Mobj");
// Builds Level1..Level13, so index 0..12 holds level 1..13; each button starts disabled and has an
// active child named Image.
menu.LevelButtons = new Button[13];
for (int i = 0; i < 13; i++)
{
    menu.LevelButtons[i] = new GameObject("Level" + (i + 1)).AddComponent<Button>();
    menu.LevelButtons[i].enabled = false;
    Part("Image", true).transform.parent = menu.LevelButtons[i].transform;
}
menu.sound = new GameObject("Sound").AddComponent<Button>();
menu.sound.image = menu.sound.gameObject.AddComponent<Image>();
menu.soundOn = new Sprite { name = "soundOn" };
menu.soundOff = new Sprite { name = "soundOff" };

// One second of frames lets the menu's start-up code run before the panels are read.
Engine.Run(1);
Step("Menu open: main panel shown " + menu.MainMenuPanel.activeSelf + ", Build2MObj shown " + menu.Build2MObj.activeSelf);
menu.OnPlayClick();
Step("Play: environment picker shown " + menu.EnvironmentPanel.activeSelf);
// Environment 3 is the one this run expects to bring up ForestPanel, as the next checkpoint
// reports.
menu.OnEnvironmentSelection(3);
Step("Forest: forest panel shown " + menu.ForestPanel.activeSelf);
menu.OnLevelSelection(1);
Step("Level 1: loading panel shown " + menu.LoadingPanel.activeSelf + ", Level pref " + PlayerPrefs.GetInt("Level"));
// Frames run one at a time until the scene name changes, so the Time.time printed next shows when
// the load happened.
while (Application.loadedLevelName != "GamePlay")
{
    Engine.Run(Engine.FrameTime);
}
Step("Loaded scene " + Application.loadedLevelName + " at " + Time.time.ToString("0.00") + " s");

// The Level 1 Forest part of GamePlay.
GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
manager.LevelCompletePanel = Part("LevelCompletePanel");
manager.playPanel = Part("playPanel", true);
manager.LevelfailedPanel = Part("LevelfailedPanel");
manager.liftControl = Part("liftControl");
TimeControl clock = new GameObject("TimeControl").AddComponent<TimeControl>();
clock.levelTime = new GameObject("LevelTime").AddComponent<Text>();
GeberatePoint points = new GameObject("GeberatePoint").AddComponent<GeberatePoint>();
points.GreenLines1 = Part("GreenLines1", true);
// The three pieces start hidden, so Shown begins as "..." with one character per piece.
points.Concrete = new[] { Part("Concrete1"), Part("Concrete2"), Part("Concrete3") };
GameObject load = new GameObject("TruckLoad");
DampAnimation damp = load.AddComponent<DampAnimation>();
// The animator starts disabled so the checkpoints can tell whether the truck's arrival switched it
// on.
Animator dumpAnimator = load.AddComponent<Animator>();
dumpAnimator.enabled = false;
damp.ConcreteOff = Part("ConcreteOff", true);
load.AddComponent<CubeOff>();
MeshRenderer loadRenderer = load.AddComponent<MeshRenderer>();
GameObject reach = new GameObject("TRuckReach");
reach.AddComponent<TRuckReach>();
GameObject[] collides = new GameObject[2];
for (int i = 0; i < 2; i++)
{
    collides[i] = new GameObject("Collide" + (i + 1));
    collides[i].AddComponent<Collide>();
    collides[i].AddComponent<BoxCollider>();
}
EndPointCollide end = new GameObject("EndPoint").AddComponent<EndPointCollide>();
end.levelCompleteCamera = Part("levelCompleteCamera");
end.levelCompleteCamera2 = Part("levelCompleteCamera2");
end.levelCompleteCamera3 = Part("levelCompleteCamera3");
GameObject truck = new GameObject("Truck");
// This BoxCollider is what every SendMessage below passes as the other party of the trigger
// contact.
truck.tag = "Player";
BoxCollider truckCollider = truck.AddComponent<BoxCollider>();

// Gives, for example, "#.. (green lines on)" when only Concrete1 and GreenLines1 are shown.
string Shown()
{
    string shown = "";
    foreach (GameObject piece in points.Concrete)
    {
        shown += piece.activeSelf ? "#" : ".";
    }
    return shown + " (green lines " + (points.GreenLines1.activeSelf ? "on" : "off") + ")";
}

// A short run first lets the new objects' start-up code run before any contact is sent.
Engine.Run(0.1f);
reach.SendMessage("OnTriggerEnter", truckCollider);
Engine.Run(0.1f);
// !reach uses the engine object's bool conversion, so it is true once the trigger object has been
// destroyed.
Step("Truck reached the dump point: dump animation playing " + dumpAnimator.enabled + ", trigger gone " + !reach);
Engine.Run(0.4f);
Step("0.3 s later: dump animation playing " + dumpAnimator.enabled);
// Each Collide object gets the truck's contact in turn, with half a second of frames before the
// concrete state is printed.
foreach (GameObject collide in collides)
{
    collide.SendMessage("OnTriggerEnter", truckCollider);
    Engine.Run(0.5f);
    Step(collide.name + " contact: concrete " + Shown());
}
// end is the component, so the message goes through its GameObject.
end.gameObject.SendMessage("OnTriggerEnter", truckCollider);
Engine.Run(0.1f);
Step("End point: concrete " + Shown() + ", Level1 pref " + PlayerPrefs.GetInt("Level1"));
Engine.Run(1);
Step("1 s later: load hidden " + !loadRenderer.enabled + ", ConcreteOff hidden " + !damp.ConcreteOff.activeSelf + ", complete camera shown " + end.levelCompleteCamera.activeSelf);
// Frames run until the panel is shown, and the time printed next shows when that happened.
while (!manager.LevelCompletePanel.activeSelf)
{
    Engine.Run(Engine.FrameTime);
}
Step("At " + Time.time.ToString("0.00") + " s: level complete panel shown " + manager.LevelCompletePanel.activeSelf + ", play panel shown " + manager.playPanel.activeSelf);
