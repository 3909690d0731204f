/*
 * Lets the player choose a joystick mode from a button list. The button's index becomes the mode,
 * saved under the key JoytickControl reads at start.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class JoytickModeControl : MonoBehaviour {
    public RectTransform SelectObject;
    public List<RectTransform> ListModes;
    public JoytickControl Joytick;
    // Use this for initialization
    void Start () {
    }
    public void ModeClick(RectTransform button)
    {
        // A button missing from ListModes gives index -1, which matches no mode case.
        Joytick.JoytickMode = (JoytickMode)ListModes.IndexOf(button);
        PlayerPrefs.SetInt("Joytick", (int)Joytick.JoytickMode);
        SelectObject.anchoredPosition = new Vector2(SelectObject.anchoredPosition.x, button.anchoredPosition.y);
        SelectObject.localScale = new Vector3(.5f, .5f);
        // The marker moves to the button's row and pops from half size back to full.
        SelectObject.DOScale(Vector3.one, .2f).SetEase(Ease.OutBack);

    }
}
