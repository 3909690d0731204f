/*
 * Single shared instance that keeps one object from Directs shown, hiding the previously shown
 * one.
 */
using System.Collections.Generic;
using UnityEngine;
public class DPadControl : MonoBehaviour
{
    public static DPadControl Instance;
    public List<GameObject> Directs;
    public GameObject Current;
    void Awake()
    {
        Instance = this;
    }
    public void Set(int index)
    {
        Current.SetActive(false);
        Current = Directs[index];
        Current.SetActive(true);
    }
    public void Reset()
    {
        if (Current != null) Current.SetActive(false);
    }
}
