using UnityEngine;

public class ManagerController : MonoBehaviour
{
    public static ManagerController Instance;
    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Stops play; HomeController.Start clears the pause when the home screen loads.
    /// </summary>
    public void GameOver()
    {
        Time.timeScale = 0;
    }
}
