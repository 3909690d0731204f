// Plays the engine's part: builds what the home and play scenes hold, fills their fields as the Inspector
// would, then runs frames and feeds the input of a player and of the physics. Prints each new state once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

var reported = new HashSet<string>();
// A line equal to one already printed is dropped, so OnMove firing on every drag frame with an
// unchanged Delta prints only once.
void Report(string line) { if (reported.Add(line)) Console.WriteLine(line); }
// Each frame is 0.02 s before Engine.Step scales it by Time.timeScale, so after the castle falls a
// frame would pass no game time.
void Frames(int count) { for (int i = 0; i < count; i++) Engine.Step(0.02f); }
RectTransform Rect(string name, Transform parent, float x, float y, float width, float height)
{
    // The constructor adds RectTransform after the default Transform, and the engine swaps it in
    // as the object's transform, which is why this cast holds.
    var rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
    rect.parent = parent;
    rect.anchoredPosition = new Vector2(x, y);
    rect.sizeDelta = new Vector2(width, height);
    return rect;
}
// The new object's name and tag are both the given tag, and its BoxCollider2D is what the sensor
// receives.
Collider2D Collider(string tag) => new GameObject(tag, typeof(BoxCollider2D)) { tag = tag }.GetComponent<Collider2D>();

// Home scene.
new GameObject("API").AddComponent<API>().Infor.info.package = "com.example.tank";
PlayerPrefs.SetInt("HiScore", 1200);
var homeObject = new GameObject("Home");
// The object stays inactive while its fields are filled, because AddComponent on an inactive
// object holds back Awake and OnEnable until SetActive(true) below, when every field is set.
homeObject.SetActive(false);
var home = homeObject.AddComponent<HomeController>();
home.SumHiScore = new GameObject("SumHiScore").AddComponent<Text>();
home.SoundOn = new Sprite();
home.SoundOff = new Sprite();
home.BtnSound = new GameObject("BtnSound", typeof(Image));
home.PanelSetting = new GameObject("PanelSetting");
home.PanelSetting.SetActive(false);
homeObject.SetActive(true);
// The first frame sends Start to each active script that has not started yet.
Frames(1);
Report("Best score label: " + home.SumHiScore.text);
home.BtnSoundOnClick();
Report("OnSound: " + PlayerPrefs.GetInt("OnSound") + ", sprite is SoundOff: " + (home.BtnSound.GetComponent<Image>().sprite == home.SoundOff));
// Two clicks report the panel both shown and hidden, since HomeTests shows each click toggles it.
for (int i = 0; i < 2; i++)
{
    home.BtnSettingOnClick();
    Report("Settings panel shown: " + home.PanelSetting.activeSelf);
}
home.BtnRateOnClick();
home.BtnPlayOnClick();

// Play scene: a canvas holding the joystick area, its mode picker and the D-pad.
var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
// The canvas centre is screen (540, 960), so the offset (-270, -480) puts the area's centre at
// (270, 480); the area then spans x 0–540 and y 0–960, the lower-left quarter.
var area = Rect("JoytickArea", canvas.transform, -270, -480, 540, 960);
var joystick = area.gameObject.AddComponent<JoytickControl>();
// Base and thumb both sit at (200, 200) inside the area, which is screen (470, 680).
joystick.Joytick = Rect("Base", area, 200, 200, 200, 200);
joystick.Thumb = Rect("Thumb", area, 200, 200, 80, 80);
UnityEvent Listen(string name)
{
    var unityEvent = new UnityEvent();
    // Delta is read when the event fires, so each line shows the value at that moment.
    unityEvent.AddListener(() => Report(name + ", Delta " + joystick.Delta));
    return unityEvent;
}
joystick.OnStartMove = Listen("OnStartMove");
joystick.OnMove = Listen("OnMove");
joystick.OnEndMove = Listen("OnEndMove");
var picker = new GameObject("Modes").AddComponent<JoytickModeControl>();
picker.SelectObject = Rect("Select", canvas.transform, 400, 0, 60, 60);
// Four slots are stacked at y 300, 200, 100 and 0.
picker.ListModes = Enumerable.Range(0, 4).Select(i => Rect("Mode" + i, canvas.transform, 400, 300 - 100 * i, 60, 60)).ToList();
picker.Joytick = joystick;
var dpad = new GameObject("DPad").AddComponent<DPadControl>();
dpad.Directs = new[] { "Up", "Down", "Left", "Right" }.Select(name => new GameObject(name)).ToList();
dpad.Directs.ForEach(d => d.SetActive(false));
// Current starts on Up, which is hidden like the rest.
dpad.Current = dpad.Directs[0];
Frames(1);

// Up is held for three frames, then one frame passes with no key, which JoystickTests shows ends
// the move.
Input.HeldKeys.Add(KeyCode.UpArrow);
Frames(3);
Input.HeldKeys.Clear();
Frames(1);
// Screen point (150, 300) lies inside the area's rectangle of x 0–540 and y 0–960.
Input.Touches.Add(new Touch { position = new Vector2(150, 300) });
joystick.OnPointerDown(new PointerEventData());
// The touch is replaced in place, so it drags to (300, 300) and stays the only touch.
Input.Touches[0] = new Touch { position = new Vector2(300, 300) };
for (int i = 0; i < 10; i++)
{
    joystick.OnDrag(new PointerEventData());
    Frames(1);
}
Input.Touches.Clear();
joystick.OnPointerUp(new PointerEventData());

picker.ModeClick(picker.ListModes[0]);
// Fifteen frames make 0.3 s, the span JoystickTests waits for the selector's scale to settle at 1.
Frames(15);
Report($"Joystick mode {joystick.JoytickMode}, saved {PlayerPrefs.GetInt("Joytick")}, selector at y {picker.SelectObject.anchoredPosition.y}, scale {picker.SelectObject.localScale.x}");
dpad.Set(3);
Report("D-pad shows: " + string.Join(", ", dpad.Directs.Where(d => d.activeSelf).Select(d => d.name)));
dpad.Reset();
Report("D-pad shows: " + string.Join(", ", dpad.Directs.Where(d => d.activeSelf).Select(d => d.name)));

// An enemy tank with its collision sensor, an explosion and the castle.
var tank = new GameObject("Enemy", typeof(BoxCollider2D)) { tag = "Enemy" }.AddComponent<Enemy2>();
// The sensor is a child of the tank, so a message sent upward from it reaches the tank's scripts.
var sensor = new GameObject("EnemyCollition");
sensor.transform.parent = tank.transform;
sensor.AddComponent<EnemyCollition>();
void Hit(string tag, string time)
{
    sensor.SendMessage("OnTriggerEnter2D", Collider(tag));
    Report($"{tag} {time}: enemy faces {tank.Direct} ({tank.transform.eulerAngles.z} degrees)");
}
// One frame puts the clock at 0.02 s, and EnemyTests shows a Player hit is ignored this early.
Frames(1);
Hit("Brick", "before 0.3 s");
Hit("Player", "before 0.3 s");
// Twenty more frames bring the clock to 0.42 s, past the point where EnemyTests finds Player hits
// turn the tank.
Frames(20);
Hit("Player", "after 0.3 s");
var explosion = new GameObject("Explosion").AddComponent<BuzzAnimation>();
explosion.End();
Report("Explosion active after its end: " + explosion.gameObject.activeSelf);
// The manager is created before the castle so ManagerController.Instance is set when Gameover
// runs.
new GameObject("Manager").AddComponent<ManagerController>();
var castle = new GameObject("Castle", typeof(SpriteRenderer)).AddComponent<Castle>();
castle.ImgDie = new Sprite();
castle.Gameover();
Report("Castle ruined: " + (castle.GetComponent<SpriteRenderer>().sprite == castle.ImgDie) + ", time scale " + Time.timeScale);
