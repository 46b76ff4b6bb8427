/*
 * Plays round scenes and checks the antivirus path: a full power-up bar sends one antivirus, which
 * spawns on an edge of the screen, heads near the centre, turns the hex it is aimed at back to
 * blank and lowers that owner's score, then disappears and empties the bar. The tests move time
 * with Engine.Run and read results through Engine.Screen, the scene's components and the systems'
 * instance fields.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class AntiVirusTests
{
    /// <summary>
    /// Null once the antivirus is destroyed, since a destroyed object compares equal to null.
    /// </summary>
    static AntiVirus Flying() => Object.FindObjectOfType<AntiVirus>();

    [Fact]
    public void AFullBarSendsAnAntivirusThatResetsHexesUntilItExpires()
    {
        Play.StartRound("main1");
        // Player 1 walks right for 3 s and back left for 3 s, which the next line shows is not yet
        // enough to fill the bar.
        Engine.Run(3, KeyCode.D);
        Engine.Run(3, KeyCode.A);
        Assert.Null(Flying());
        // Single frames with D held until an antivirus shows up, giving up after 100 frames.
        for (int frame = 0; Flying() == null && frame < 100; frame++) Engine.Run(0, KeyCode.D);
        Assert.Contains("PowerUpBar: [##########]", Engine.Screen());
        Assert.Equal(1, Play.Lines("GameSystems: sound antivirus"));

        // The side 1 hex nearest the flying antivirus is the one it is then sent to.
        var hex = Engine.scene.Select(go => go.GetComponent<HexScript>()).Where(h => h != null && h.hexSide == 1)
            .OrderBy(h => ((Vector2)(h.transform.position - Flying().transform.position)).magnitude).First();
        int owned = ScoreSystem.instance.player1RoundScore;
        // A z of 5 checks that ChangeTarget keeps the target on the z = 0 plane.
        Flying().ChangeTarget(hex.transform.position + new Vector3(0, 0, 5));
        Assert.Equal(0, Flying().target.z);
        // 3.5 s is taken as enough for it to reach the hex and reset it to side 0 with the blank
        // sprite.
        Engine.Run(3.5f);
        Assert.Equal(0, hex.hexSide);
        Assert.Equal(". hex", hex.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(ScoreSystem.instance.player1RoundScore < owned);

        // One more second ends the antivirus: it is gone and the bar reads zero again.
        Engine.Run(1);
        Assert.Null(Flying());
        Assert.Contains("PowerUpBar: [..........]", Engine.Screen());
        Assert.Equal(0, PowerUpSystem.instance.GetCurrProgress());
    }

    [Fact]
    public void TheAntivirusStartsOnAnEdgeAimsNearTheCentreAndTheBordersSitOutsideTheView()
    {
        Play.StartRound("main1");
        for (int i = 0; i < 20; i++)
        {
            // The event is raised directly, without a full bar, twenty times in a row.
            AntiVirusController.OnProgressFull();
            Engine.Run(0.1f);
            var virus = Flying();
            // Stepping back 0.3 along its heading gives where it spawned 0.1 s earlier; that point
            // must lie on x = ±8.5 or y = ±6.5, half a unit outside the 16 by 12 view.
            var start = virus.transform.position - virus.transform.right * 0.3f;
            Assert.True(MathF.Abs(MathF.Abs(start.x) - 8.5f) < 0.01f && MathF.Abs(start.y) <= 6.5f
                || MathF.Abs(MathF.Abs(start.y) - 6.5f) < 0.01f && MathF.Abs(start.x) <= 8.5f, $"{start}");
            Assert.True(MathF.Abs(virus.target.x) <= 2.5f && MathF.Abs(virus.target.y) <= 2.5f);
            // flipY is set exactly when the target lies left of the spawn point.
            Assert.Equal(virus.target.x < start.x, virus.GetComponent<SpriteRenderer>().flipY);
        }
        // Twenty calls still leave a single antivirus in the scene.
        Assert.Single(Engine.scene, go => go.tag == "AntiVirus");
        // Counted from the last call it is still flying at 2.6 s and gone by 4.1 s.
        Engine.Run(2.5f);
        Assert.NotNull(Flying());
        Engine.Run(1.5f);
        Assert.Null(Flying());

        var borders = Engine.scene.Where(go => go.tag == "AntiVirusBorder").Select(go => (go.transform.position.ToString(), go.transform.localScale.ToString()));
        Assert.Equal(new[] { ("(-8.50, 0.00, 0.00)", "(1.00, 12.00, 1.00)"), ("(8.50, 0.00, 0.00)", "(1.00, 12.00, 1.00)"),
            ("(0.00, 6.50, 0.00)", "(16.00, 1.00, 1.00)"), ("(0.00, -6.50, 0.00)", "(16.00, 1.00, 1.00)") }, borders);
    }

    [Fact]
    public void TheBarSendsOneAntivirusACycleAndOnlyTheActiveScenesHandlersRun()
    {
        Play.Load("main1");
        // Loading main1 and then main2 leaves one handler on each event, so the unloaded scene's
        // handlers no longer run.
        Play.StartRound("main2");
        Assert.Single(AntiVirusController.OnProgressFull.GetInvocationList());
        Assert.Single(AntiVirusController.OnProgressReset.GetInvocationList());

        // Progress goes past the bar size of 10 up to 12, yet only one antivirus is sent.
        for (int i = 0; i < 12; i++) PowerUpSystem.instance.IncreasePowerUpBar();
        Assert.Equal(12, PowerUpSystem.instance.GetCurrProgress());
        Assert.Equal(1, Play.Lines("GameSystems: sound antivirus"));
        // Once the antivirus expires progress resets, and ten more increments send a second one.
        Engine.Run(4.1f);
        Assert.Equal(0, PowerUpSystem.instance.GetCurrProgress());
        for (int i = 0; i < 10; i++) PowerUpSystem.instance.IncreasePowerUpBar();
        Assert.Equal(2, Play.Lines("GameSystems: sound antivirus"));
    }
}
