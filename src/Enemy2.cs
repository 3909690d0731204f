/*
 * Enemy that picks its next direction from fixed cumulative odds weighted towards Down.
 */
using UnityEngine;

public class Enemy2 : Enemy
{
    void OnEnable()
    {
        // Each value is an inclusive upper bound, so the values must rise and PercentDown must
        // reach 99.
        PercentUp = 10;
        PercentRight = 35;
        PercentLeft = 60;
        PercentDown = 100;
  
    }
    public override void ChangeDirect()
    {
        // x runs 0–99: 0–10 Up, 11–35 Right, 36–60 Left, 61–99 Down; x=40 gives Left.
        int x = Random.Range(0, 100);
        if (x >= 0 && x <= PercentUp)
        {
            Direct = MoveDirection.Up;
        }
        else if (x > PercentUp && x <= PercentRight)
        {
            Direct = MoveDirection.Right;
        }
        else if (x > PercentRight && x <= PercentLeft)
        {
            Direct = MoveDirection.Left;
        }
        else if (x > PercentLeft && x <= PercentDown)
        {
            Direct = MoveDirection.Down;
        }
        base.ChangeDirect();
    }
}
