using UnityEngine;

public enum MoveDirection
{
    Up,
    Down,
    Left,
    Right
}
public class Enemy : MonoBehaviour
{
    public MoveDirection Direct;
    public int PercentUp;
    public int PercentRight;
    public int PercentLeft;
    public int PercentDown;

    /// <summary>
    /// Turns the tank to face Direct; the sprite faces up at 0 degrees.
    /// </summary>
    public virtual void ChangeDirect()
    {
        float[] angles = { 0, 180, 90, 270 };
        transform.eulerAngles = new Vector3(0, 0, angles[(int)Direct]);
    }
    // Sent upward by EnemyCollition when the tank runs into something.
    void TriggerEnter(Collider2D collider)
    {
        ChangeDirect();
    }
}
