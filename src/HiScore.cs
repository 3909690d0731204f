/*
 * Unity component that writes three given strings into its three assigned UI Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class HiScore : MonoBehaviour {

    public Text TxtStt;
    public Text TxtName;
    public Text TxtScore;

    /// <summary>
    /// Each Text reference must be assigned before this is called.
    /// </summary>
    public void SetData(string stt, string txtName, string txtScore) {
	    TxtStt.text = stt;
	    TxtName.text = txtName;
	    TxtScore.text = txtScore;
    }
}
