/*
 * Covers entry into the game: the menu's Space key, the setup of round one, and the simpler
 * movement scripts placed on fresh objects. Round one is loaded with Play.Load rather than
 * StartRound, so the timer can be checked before Fire1 is pressed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void SpaceOnTheMenuLoadsTheFirstRoundWithTheMenuSound()
    {
        Play.Load("menu");
        Engine.Run(0.1f, KeyCode.Space);
        Assert.Equal("main1", SceneManager.GetActiveScene().name);
        // The menu sound is logged exactly once.
        Assert.Equal(1, Play.Lines("Menu: sound menu"));
    }

    [Fact]
    public void RoundOneBuildsTheBoardClearsTheWinsAndCountsDownAfterFire1Once()
    {
        // Wins are preset here so the test can see loading main1 reset them to zero.
        Scenes.roundCheck.p1Score = 2;
        Scenes.roundCheck.p2Score = 3;
        Play.Load("main1");
        Assert.Equal(100, Engine.scene.Count(go => go.tag == "Hex"));
        Assert.Equal((0, 0), (Scenes.roundCheck.p1Score, Scenes.roundCheck.p2Score));
        // Without Fire1 the timer holds at 30.
        Engine.Run(1);
        Assert.Contains("TimerText: 30\n", Engine.Screen());

        Engine.Run(0.1f, KeyCode.LeftControl);
        // Fire1 plus 2.5 seconds, 2.6 in all, brings the display to 27.
        Engine.Run(2.5f);
        Assert.Contains("TimerText: 27\n", Engine.Screen());
        // A second Fire1 starts nothing: the GameStart animation stays at one and the timer is
        // unchanged.
        Engine.Run(0.1f, KeyCode.LeftControl);
        Assert.Equal(1, Play.Lines("UICanvas: animation GameStart"));
        Assert.Contains("TimerText: 27\n", Engine.Screen());
    }

    [Fact]
    public void OtherMovementScriptsMoveTheirObjectsByTheirKeys()
    {
        Play.Load("menu");
        GameObject Mover(Type script)
        {
            var mover = new GameObject(script.Name, typeof(Rigidbody2D), script);
            // Gravity is zeroed so only input moves each object.
            mover.GetComponent<Rigidbody2D>().gravityScale = 0;
            return mover;
        }
        var wasd = Mover(typeof(PlayerMove));
        var arrows = Mover(typeof(Player2Move));
        var simple = Mover(typeof(PlayerMoveSimple));
        // PlayerMoveSimple reads these axes, which respond to D and W here.
        simple.GetComponent<PlayerMoveSimple>().horAxis = "Horizontal1";
        simple.GetComponent<PlayerMoveSimple>().verAxis = "Vertical1";

        Engine.Run(1, KeyCode.D, KeyCode.W, KeyCode.RightArrow, KeyCode.UpArrow);
        Assert.True(wasd.transform.position.x > 1 && wasd.transform.position.y > 1);
        Assert.True(arrows.transform.position.x > 1 && arrows.transform.position.y > 1);
        // One second of input moves the simple mover exactly 10 units on each axis.
        Assert.Equal(10, simple.transform.position.x, 0.01);
        Assert.Equal(10, simple.transform.position.y, 0.01);

        // A zero-length step with no keys held, after which the physics movers stay put.
        Engine.Run(0);
        Vector3 wasdStopped = wasd.transform.position, arrowsStopped = arrows.transform.position;
        Engine.Run(1);
        Assert.Equal((wasdStopped.ToString(), arrowsStopped.ToString()), (wasd.transform.position.ToString(), arrows.transform.position.ToString()));
        Engine.Run(1, KeyCode.A, KeyCode.S, KeyCode.LeftArrow, KeyCode.DownArrow);
        Assert.True(wasd.transform.position.x < wasdStopped.x && wasd.transform.position.y < wasdStopped.y);
        Assert.True(arrows.transform.position.x < arrowsStopped.x && arrows.transform.position.y < arrowsStopped.y);
        // A second with A held brings the simple mover back from 10 to 0.
        Assert.Equal(0, simple.transform.position.x, 0.01);
    }
}
