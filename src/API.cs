/*
 * Keeps the app's package name in nested serializable classes; Awake publishes the latest woken
 * instance through the static Instance.
 */
using System;
using UnityEngine;

public class API : MonoBehaviour
{
    [Serializable]
    public class AppInfo
    {
        public String package;
    }
    [Serializable]
    public class AppData
    {
        public AppInfo info = new AppInfo();
    }
    public static API Instance;
    public AppData Infor = new AppData();
    void Awake()
    {
        Instance = this;
    }
}
