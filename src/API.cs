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
    public class AppInfor
    {
        public AppInfo info = new AppInfo();
    }
    public static API Instance;
    public AppInfor Infor = new AppInfor();
    void Awake()
    {
        Instance = this;
    }
}
