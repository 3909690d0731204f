/*
 * Drives the home screen. Each time it is enabled it shows the stored high score, and at start it
 * resets the time scale. Button clicks load the play scene, open a store page, toggle a settings
 * panel, or flip a sound preference kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;
using System.Collections;
using Facebook.Unity;


[Serializable] 
public class ProfileUser
{
	public String ID; 
	public String Name; 
	public String Score;
}
public class HomeController : MonoBehaviour {

	public static HomeController Ins;

	private bool isSetting;
    public Text SumHiScore;

    private bool mAuthenticating;
	private int mHighestPostedScore;

	public Sprite SoundOn;
	public Sprite SoundOff;
    public GameObject BtnSound;
    public GameObject PanelSetting;

    private void Awake()
	{
		Ins = this;
	}

	// Use this for initialization
	 private void OnEnable () {
        // This runs on every enable, not once, so the label picks up a high score saved while the
        // object was inactive; with no saved key it shows 0.
        SumHiScore.text = PlayerPrefs.GetInt("HiScore", 0).ToString();
    }
	void Start () {

		// Sets the time scale back to 1 so time-based updates run at normal speed, whatever value
		// it held on entering this scene.
		Time.timeScale = 1;
	    isSetting = false;
	}

	public void BtnRateOnClick()
    {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + API.Instance.Infor.info.package);
    }

    public void BtnPlayOnClick()
	{
		SceneManager.LoadScene ("State");
	}

	public void BtnSettingOnClick()
	{
		// isSetting tracks whether the panel is shown. Each click flips it through one of the
		// coroutines below, which finish in the same frame because they yield break at once.
		if (!isSetting) {
			StartCoroutine ("SettingShow");
		} else {
			StartCoroutine ("SettingHide");
		}
	}
	IEnumerator SettingShow()
	{
		isSetting = true;
		PanelSetting.SetActive(true);
		yield break;
	}
	IEnumerator SettingHide()
	{
		isSetting = false;
		PanelSetting.SetActive(false);
		yield break;
	}
	public void BtnSoundOnClick()
	{
		// A missing key reads as 0, so the first click stores 1 and shows SoundOff; the next click
		// stores 0 and shows SoundOn.
		if (PlayerPrefs.GetInt ("OnSound") == 0) {
			BtnSound.GetComponent<Image> ().sprite = SoundOff;
			PlayerPrefs.SetInt ("OnSound", 1);
		} else {
			BtnSound.GetComponent<Image> ().sprite = SoundOn;
			PlayerPrefs.SetInt ("OnSound", 0);
		}
	}
	public void BtnNotificationOnClick()
	{

	}
	public void BtnRestoreOnClick()
	{
       
    }
 
}
