/*
 * Checks the play-scene pieces on their own after an engine reset. The D-pad must show only the
 * chosen direction, and Reset must hide them all. The castle's Gameover must show its ruined
 * sprite and stop time. An explosion's End must deactivate it, and a score row must show its rank,
 * name and score.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    public PlayTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void DPadShowsOnlyTheChosenDirectionAndResetHidesIt()
    {
        var dpad = new GameObject("DPad").AddComponent<DPadControl>();
        dpad.Directs = Enumerable.Range(0, 4).Select(i => new GameObject("Direct" + i)).ToList();
        dpad.Directs.ForEach(d => d.SetActive(false));
        dpad.Current = dpad.Directs[0];
        // Current starts active, so the test shows that Set hides it.
        dpad.Current.SetActive(true);
        dpad.Set(2);
        // After Set(2), only index 2 remains shown.
        Assert.Equal(new[] { false, false, true, false }, dpad.Directs.Select(d => d.activeSelf));
        dpad.Reset();
        Assert.All(dpad.Directs, d => Assert.False(d.activeSelf));
    }

    [Fact]
    public void CastleGameoverShowsRuinAndStopsPlay()
    {
        // The manager comes first so ManagerController.Instance exists when Gameover needs it.
        new GameObject("Manager").AddComponent<ManagerController>();
        var castle = new GameObject("Castle", typeof(SpriteRenderer)).AddComponent<Castle>();
        castle.ImgDie = new Sprite();
        castle.Gameover();
        Assert.Same(castle.ImgDie, castle.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ExplosionEndRecyclesIt()
    {
        var buzz = new GameObject("Buzz").AddComponent<BuzzAnimation>();
        buzz.End();
        Assert.False(buzz.gameObject.activeSelf);
    }

    [Fact]
    public void HiScoreRowShowsRankNameAndScore()
    {
        var row = new GameObject("Row").AddComponent<HiScore>();
        row.TxtStt = new GameObject("Stt").AddComponent<Text>();
        row.TxtName = new GameObject("Name").AddComponent<Text>();
        row.TxtScore = new GameObject("Score").AddComponent<Text>();
        row.SetData("1", "Tank", "900");
        Assert.Equal(new[] { "1", "Tank", "900" }, new[] { row.TxtStt.text, row.TxtName.text, row.TxtScore.text });
    }
}
