/*
 * Drives the joystick the way a player would: through held arrow keys, and through touches passed
 * to its pointer handlers. Each test rebuilds a 1080 by 1920 canvas with the joystick area in its
 * lower-left quarter, then records which UnityEvent fired last in events. The tests check the
 * key-driven Delta and end of move, recentring on touch and the radius limit in Fix mode. They
 * also check that the mode picker saves the chosen index and moves and scales its selector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Xunit;

public class JoystickTests
{
    readonly JoytickControl joytick;
    readonly List<string> events = new List<string>();

    public JoystickTests()
    {
        Engine.Reset();
        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
        var area = new GameObject("JoytickArea", typeof(RectTransform));
        area.transform.parent = canvas.transform;
        var rect = (RectTransform)area.transform;
        // Centred at screen (270, 480), the area spans x 0–540 and y 0–960.
        rect.anchoredPosition = new Vector2(-270, -480);
        rect.sizeDelta = new Vector2(540, 960);
        joytick = area.AddComponent<JoytickControl>();
        joytick.Joytick = Part("Base", 200, area);
        joytick.Thumb = Part("Thumb", 80, area);
        joytick.OnStartMove = Listen("start");
        joytick.OnMove = Listen("move");
        joytick.OnEndMove = Listen("end");
    }

    static RectTransform Part(string name, float size, GameObject parent)
    {
        var part = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        part.parent = parent.transform;
        part.sizeDelta = new Vector2(size, size);
        // Each part sits at (200, 200) inside the area, which is screen (470, 680).
        part.anchoredPosition = new Vector2(200, 200);
        return part;
    }

    UnityEvent Listen(string name)
    {
        var unityEvent = new UnityEvent();
        unityEvent.AddListener(() => events.Add(name));
        return unityEvent;
    }

    void Touch(float x, float y)
    {
        Input.Touches.Clear();
        Input.Touches.Add(new Touch { position = new Vector2(x, y) });
    }

    [Fact]
    public void HeldArrowGivesItsUnitDeltaUpWinsAndNoInputEndsMove()
    {
        Input.HeldKeys.Add(KeyCode.RightArrow);
        Engine.Step(0.02f);
        Assert.Equal((1f, 0f), (joytick.Delta.x, joytick.Delta.y));
        Assert.Equal("move", events[^1]);
        // With Right still held, adding Up gives (0, 1), so Up wins over Right.
        Input.HeldKeys.Add(KeyCode.UpArrow);
        Engine.Step(0.02f);
        Assert.Equal((0f, 1f), (joytick.Delta.x, joytick.Delta.y));
        Input.HeldKeys.Clear();
        // A frame with no key held fires OnEndMove.
        Engine.Step(0.02f);
        Assert.Equal("end", events[^1]);
    }

    [Fact]
    public void TouchRecentresInDynamic2AndFixDragStaysWithinRadius()
    {
        // This first frame runs Start before any touch arrives.
        Engine.Step(0.02f);
        Touch(100, 700);
        joytick.OnPointerDown(new PointerEventData());
        Assert.Equal((100f, 400f), (joytick.Joytick.anchoredPosition.x, joytick.Joytick.anchoredPosition.y));
        Assert.Equal((0f, 0f), (joytick.Delta.x, joytick.Delta.y));
        Assert.Equal("start", events[^1]);

        joytick.JoytickMode = JoytickMode.Fix;
        Touch(400, 400);
        for (int i = 0; i < 30; i++)
        {
            joytick.OnDrag(new PointerEventData());
            Engine.Step(0.02f);
        }
        // After 30 drag frames the thumb rests 60 units from the base, within two decimal places,
        // and Delta.x is 1 to three places.
        Assert.Equal(60, (joytick.Thumb.anchoredPosition - joytick.Joytick.anchoredPosition).magnitude, 2);
        Assert.Equal(1, joytick.Delta.x, 3);
        joytick.OnPointerUp(new PointerEventData());
        Assert.Equal("end", events[^1]);
    }

    [Fact]
    public void ModeClickSetsSavesAndMovesSelector()
    {
        var picker = new GameObject("Modes").AddComponent<JoytickModeControl>();
        picker.SelectObject = Part("Select", 50, picker.gameObject);
        picker.ListModes = new List<RectTransform>();
        for (int i = 0; i < 4; i++)
        {
            picker.ListModes.Add(Part("Mode" + i, 50, picker.gameObject));
            picker.ListModes[i].anchoredPosition = new Vector2(0, 300 - 100 * i);
        }
        picker.Joytick = joytick;
        // The slot at index 1 has y 200, so the saved pref is 1 and the selector's y is 200
        // straight after the click.
        picker.ModeClick(picker.ListModes[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("Joytick"));
        Assert.Equal(200, picker.SelectObject.anchoredPosition.y);
        // Fifteen frames of 0.02 s let the mode change and the OutBack scale tween finish,
        // settling at 1 to four places.
        for (int i = 0; i < 15; i++)
            Engine.Step(0.02f);
        Assert.Equal(JoytickMode.Dynamic1, joytick.JoytickMode);
        Assert.Equal(1, picker.SelectObject.localScale.x, 4);
    }
}
