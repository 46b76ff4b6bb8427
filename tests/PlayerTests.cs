/*
 * Drives rounds of the main1 scene through Play and Engine to check player movement and hex
 * claiming. Each test loads the scene, holds keys for set spans of simulated time, then reads
 * positions, the round scores in ScoreSystem.instance and counts of exact log lines. Play.Load
 * replaces the log writer, so line counts cover only the current test. Some tests call
 * PlayerMoveVariant or HexScript methods directly to pin down one rule at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Any number other than 1 gives player2.
    /// </summary>
    static GameObject Player(int playerNo) => playerNo == 1 ? Play.Game.player1 : Play.Game.player2;

    [Fact]
    public void PlayersMoveByTheirAxesAndInBallModeUnderPhysics()
    {
        Play.StartRound("main1");
        GameObject player1 = Player(1), player2 = Player(2);
        // One second with D and W held for player1 and LeftArrow for player2; positions are
        // compared as strings, so they must match to the printed precision.
        Engine.Run(1, KeyCode.D, KeyCode.W, KeyCode.LeftArrow);
        Assert.Equal(new Vector3(-3.5f, 3.5f, 0).ToString(), player1.transform.position.ToString());
        Assert.Equal(new Vector3(3.5f, 0.5f, 0).ToString(), player2.transform.position.ToString());

        var move = player1.GetComponent<PlayerMoveVariant>();
        move.SwitchMovementType("Sideways");
        Engine.Run(1);
        // In Sideways mode, a second without input leaves the height at 3.5.
        Assert.Equal(3.5f, player1.transform.position.y, 0.01);
        move.currState = PlayerMoveVariant.PlayerMovementState.Ball;
        move.SwitchMovementType("Ball");
        Engine.Run(1, KeyCode.D);
        // With D held in ball mode, the player moves right and ends below zero.
        Assert.True(player1.transform.position.x > -3.5f && player1.transform.position.y < 0);

        move.currState = PlayerMoveVariant.PlayerMovementState.Paused;
        move.SwitchMovementType("Normal");
        var paused = player1.transform.position;
        // In the Paused state the held keys change nothing.
        Engine.Run(1, KeyCode.D, KeyCode.W);
        Assert.Equal(paused.ToString(), player1.transform.position.ToString());
    }

    [Fact]
    public void BallJumpsAtMostOncePerCooldown()
    {
        Play.StartRound("main1");
        var move = Player(1).GetComponent<PlayerMoveVariant>();
        move.currState = PlayerMoveVariant.PlayerMovementState.Ball;
        move.SwitchMovementType("ball");
        Engine.Run(1.5f, KeyCode.W);
        // Holding W for 1.5 seconds must yield exactly two jumps.
        Assert.Equal(2, Play.Lines("Jumping"));
    }

    [Fact]
    public void CrossingHexesClaimsThemAndFlipsThemToTheOwnersSprite()
    {
        Play.StartRound("main1");
        Engine.Run(2, KeyCode.D);
        // Two seconds moving right claims five hexes, with one claim sound each.
        Assert.Equal(5, ScoreSystem.instance.player1RoundScore);
        Assert.Equal(5, Play.Lines("Player1: sound claim1"));
        Engine.Run(2.8f, KeyCode.LeftArrow);
        var hexes = Engine.scene.Select(go => go.GetComponent<HexScript>()).Where(hex => hex != null).ToList();
        var score = ScoreSystem.instance;
        // Round scores equal the hexes each side owns now, so player2 taking two of player1's five
        // leaves 3 against 7.
        Assert.Equal(hexes.Count(hex => hex.hexSide == 1), score.player1RoundScore);
        Assert.Equal(hexes.Count(hex => hex.hexSide == 2), score.player2RoundScore);
        Assert.Equal((3, 7), (score.player1RoundScore, score.player2RoundScore));
        // The expected sprite name is picked by hexSide: 0 gives ". hex", 1 gives "1 hex", 2 gives
        // "2 hex".
        Assert.All(hexes, hex => Assert.Equal(new[] { ". hex", "1 hex", "2 hex" }[hex.hexSide], hex.GetComponent<SpriteRenderer>().sprite.name));
        Assert.Equal(7, Play.Lines("Player2: sound claim2"));
    }

    [Fact]
    public void AHexScoresForItsNewOwnerAndFlipsOnlyWhenItChangesOwner()
    {
        Play.StartRound("main1");
        var hex = Engine.scene.First(go => go.tag == "Hex").GetComponent<HexScript>();
        var player1 = Player(1).GetComponent<TransmissionAbility>();
        var player2 = Player(2).GetComponent<TransmissionAbility>();
        var score = ScoreSystem.instance;
        int Flips() => Play.Lines("Hex(Clone): animation flip");

        // Each contact is simulated by CheckHexPlayer, then PlayerCollision, for the same player.
        hex.CheckHexPlayer(1);
        hex.PlayerCollision(player1);
        Assert.Equal((1, 0, 1), (score.player1RoundScore, score.player2RoundScore, Flips()));

        hex.CheckHexPlayer(1);
        hex.PlayerCollision(player1);
        // A second touch by the owner adds no score and no flip, and the power-up progress reads
        // 1.
        Assert.Equal((1, 0, 1, 1f), (score.player1RoundScore, score.player2RoundScore, Flips(), PowerUpSystem.instance.GetCurrProgress()));

        hex.CheckHexPlayer(2);
        hex.PlayerCollision(player2);
        // Taking the hex moves its point from player1 to player2 and flips it a second time.
        Assert.Equal((0, 1, 2), (score.player1RoundScore, score.player2RoundScore, Flips()));
        Assert.Equal("2 hex", hex.GetComponent<SpriteRenderer>().sprite.name);
    }
}
