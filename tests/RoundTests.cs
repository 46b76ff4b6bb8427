/*
 * Checks how a round ends and how wins pass between scenes. Scores for the current round live in
 * ScoreSystem.instance, while wins survive scene loads in Scenes.roundCheck, which tests may
 * preset before loading. Timer and score readings come from the Engine.Screen text, and the
 * GameController state machine and TimerSystem are also called directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoundTests
{
    [Fact]
    public void TheRoundEndsOnceBelowOneSecondAndReturnLoadsTheNextWithTheWinsCarried()
    {
        Play.StartRound("main1");
        // Return during the countdown does not change the scene.
        Engine.Run(1, KeyCode.D, KeyCode.Return);
        Assert.Equal("main1", SceneManager.GetActiveScene().name);
        // After 28.5 seconds of countdown the timer shows 1; one more second ends the round at 0
        // with a 1 | 0 score and fades the canvas once.
        Engine.Run(27.5f);
        Assert.Contains("TimerText: 1\n", Engine.Screen());
        Engine.Run(1);
        Assert.Contains("TimerText: 0\n", Engine.Screen());
        Assert.Contains("ScoreText: 1 | 0\n", Engine.Screen());
        Assert.Equal(1, Play.Lines("UICanvas: animation StartFade"));

        var player1 = Play.Game.player1.transform.position;
        int claimed = ScoreSystem.instance.player1RoundScore;
        // Once the round is over, input moves no one and claims nothing.
        Engine.Run(1, KeyCode.D, KeyCode.RightArrow);
        Assert.Equal(player1.ToString(), Play.Game.player1.transform.position.ToString());
        Assert.Equal(claimed, ScoreSystem.instance.player1RoundScore);
        Assert.Equal((1, 0), (Scenes.roundCheck.p1Score, Scenes.roundCheck.p2Score));

        // Return now loads main2, whose display shows round 2, the carried 1 | 0 and a timer of 33
        // after Fire1 and one second.
        Engine.Run(0.1f, KeyCode.Return);
        Assert.Equal("main2", SceneManager.GetActiveScene().name);
        Engine.Run(0.1f, KeyCode.LeftControl);
        Engine.Run(1);
        Assert.Contains("RoundText: Round 2\nScoreText: 1 | 0\nTimerText: 33\n", Engine.Screen());
    }

    [Fact]
    public void AfterRoundFourTheGameEndsWithTheCountdownStoppedAndTheWinsCleared()
    {
        // Preset wins survive loading main4, so clearing them below comes from the end of the
        // game.
        Scenes.roundCheck.p1Score = 2;
        Play.StartRound("main4");
        // 45 seconds runs past the end of the round.
        Engine.Run(45, KeyCode.A);
        Engine.Run(1, KeyCode.Return);
        Assert.Equal(GameController.GameState.EndGame, Play.Game.currState);
        Assert.Equal("main4", SceneManager.GetActiveScene().name);
        Assert.False(TimerSystem.instance.b_countingDown);
        Assert.Equal((0, 0), (Scenes.roundCheck.p1Score, Scenes.roundCheck.p2Score));
    }

    [Fact]
    public void MoreHexesWinTheRoundAndATieGivesBothAWin()
    {
        Play.Load("main2");
        var score = ScoreSystem.instance;
        (int, int) Tally(int player1, int player2)
        {
            (score.player1RoundScore, score.player2RoundScore) = (player1, player2);
            (Scenes.roundCheck.p1Score, Scenes.roundCheck.p2Score) = (0, 0);
            // CalculateScore turns round scores into wins: 3 against 2 adds one win for player1,
            // and a 4 to 4 tie adds one to each.
            score.CalculateScore();
            return (Scenes.roundCheck.p1Score, Scenes.roundCheck.p2Score);
        }
        Assert.Equal((1, 0), Tally(3, 2));
        Assert.Equal((0, 1), Tally(2, 3));
        Assert.Equal((1, 1), Tally(4, 4));
    }

    [Fact]
    public void StatesChangeOnlyOnARealTransitionAndARoundOutsideOneToFourKeepsTheTime()
    {
        Play.Load("main3");
        const string warning = "Warning: GameState_FSM trying to change state to the same state";
        // Loading main3 already logs the same-state warning once.
        Assert.Equal(1, Play.Lines(warning));
        Play.Game.SwitchStates(GameController.GameState.EndGame);
        // The repeated EndGame request only logs the warning and leaves prevState at GameStart.
        Play.Game.SwitchStates(GameController.GameState.EndGame);
        Assert.Equal((GameController.GameState.GameStart, GameController.GameState.EndGame), (Play.Game.prevState, Play.Game.currState));
        Assert.Equal(2, Play.Lines(warning));

        TimerSystem.instance.RoundStart(3);
        Assert.Equal(40, TimerSystem.instance.GetCurrTime());
        // Round 5 lies outside 1 to 4 and keeps the 40 set for round 3.
        TimerSystem.instance.RoundStart(5);
        Assert.Equal(40, TimerSystem.instance.GetCurrTime());
    }
}
