/*
 * Casts a random integer from 0 to 3 to MoveDirection, then calls the base logic.
 */
using UnityEngine;

public class Enemy1 :Enemy
{
    public override void ChangeDirect()
    {
        Direct = (MoveDirection) Random.Range(0, 4);
        base.ChangeDirect();
    }
}
