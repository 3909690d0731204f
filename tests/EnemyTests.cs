/*
 * Checks how enemy tanks choose a direction and react to collisions, starting each test from a
 * clean engine through Engine.Reset. Enemy1 must reach all four directions within 200 turns and
 * face each one's angle. Enemy2's 2000 picks must fall in wide bands, 6–17% Up and 32.5–45.5%
 * Down. A sensor child then shows which tagged colliders turn the tank, and from what time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    public EnemyTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void Enemy1PicksEveryDirectionAndFacesIt()
    {
        var tank = new GameObject("Enemy").AddComponent<Enemy1>();
        float[] angles = { 0, 180, 90, 270 };
        var picked = Enumerable.Range(0, 200).Select(_ =>
        {
            tank.ChangeDirect();
            Assert.Equal(angles[(int)tank.Direct], tank.transform.eulerAngles.z);
            return tank.Direct;
        }).Distinct();
        Assert.Equal(4, picked.Count());
    }

    [Fact]
    public void Enemy2PicksWithinItsBands()
    {
        var tank = new GameObject("Enemy").AddComponent<Enemy2>();
        var picks = Enumerable.Range(0, 2000).Select(_ =>
        {
            tank.ChangeDirect();
            return tank.Direct;
        }).ToList();
        Assert.InRange(picks.Count(d => d == MoveDirection.Up), 120, 340);
        Assert.InRange(picks.Count(d => d == MoveDirection.Down), 650, 910);
    }

    [Fact]
    public void CollisionsReachTheTankByTagAndTime()
    {
        var tank = new GameObject("Enemy", typeof(BoxCollider2D)) { tag = "Enemy" };
        tank.AddComponent<Enemy1>();
        var sensor = new GameObject("Collition");
        sensor.transform.parent = tank.transform;
        sensor.AddComponent<EnemyCollition>();
        bool Reaches(GameObject other)
        {
            // An angle of 45 is one that no direction uses, so any change proves the hit made the
            // tank turn.
            tank.transform.eulerAngles = new Vector3(0, 0, 45);
            sensor.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
            return tank.transform.eulerAngles.z != 45;
        }
        GameObject Tagged(string tag) => new GameObject(tag, typeof(BoxCollider2D)) { tag = tag };

        Engine.Step(0.1f);
        Assert.True(Reaches(Tagged("Brick")));
        Assert.False(Reaches(Tagged("Player")));
        // After 0.1 s a Player hit is still ignored; by 0.45 s it gets through.
        Engine.Step(0.35f);
        Assert.True(Reaches(Tagged("Player")));
        Assert.True(Reaches(Tagged("Castle")));
        Assert.True(Reaches(Tagged("Enemy")));
        // Hitting the tank's own collider must leave it unturned.
        Assert.False(Reaches(tank));
    }
}
