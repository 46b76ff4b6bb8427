/*
 * Runs the match as a per-frame state machine. GameStart builds the hex grid and waits for Fire1.
 * RoundStart loads that round's duration into TimerSystem, and GameRunning polls the timer.
 * CalculateScore tallies once through ScoreSystem, freezes both players and waits for Return
 * before loading the next round's scene; after round 4 it moves to EndGame instead. Round wins
 * live in the shared PlayerRoundAsset and are zeroed when round 1's board is built. The static
 * instance is set in Start, so other scripts can read it only after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public Transform player1Spawn;
    public Transform player2Spawn;

    //Round check
    public int currRound;

    public PlayerRoundAsset roundCheck;
    public static GameController instance;

    public enum GameState
    {
        GameStart,
        GameRunning,
        RoundStart,
        CalculateScore,
        EndGame,
        
    }

    public GameState prevState;
    public GameState currState;
    /// <summary>
    /// The previous state is recorded only on a real change. Asking for the current state logs a
    /// warning and leaves both fields as they are.
    /// </summary>
    public void SwitchStates(GameState newState)
    {
        if (newState != currState)
        {
            prevState = currState;
            currState = newState;
        } else
        {
            Debug.LogWarning("GameState_FSM trying to change state to the same state");
        }
    }

    private bool boardInitialized;

    //Hexagon board generation
    public GameObject hex_GO;
    public Transform hexStartPos;
    public float spacebtwnX;
    public float spacebtwnY;
    public float altRowSpacingFromLeft;
    int hexPoolSize = 100;
    int width = 10;
    int height = 10;

    public GameObject UICanvas;
    private bool openingAnimPlayed;

    //State Management
    void Start()
    {
        instance = this;
        SwitchStates(GameState.GameStart);
    }

    // Update is called once per frame
    void Update()
    {
        StateManagement();
    }
    
    
    // Main state machine
    public void StateManagement()
    {
        switch (currState)
        {
            case GameState.GameStart: //Type in "Fire1" to start the games

                // The flag stops the grid from being generated again on every frame spent waiting
                // in GameStart.
                if (!boardInitialized)
                {
                    GenerateCells();
                    boardInitialized = true;
                    // Round wins are cleared only in round 1, so later rounds keep the totals
                    // carried in the asset.
                    if(currRound == 1)
                    {
                        roundCheck.p1Score = 0;
                        roundCheck.p2Score = 0;
                    }
                }

                // openingAnimPlayed lets the start trigger fire only once.
                if (Input.GetButtonDown("Fire1") && !openingAnimPlayed)
                {
                    OpeningAnim();
                    SwitchStates(GameState.RoundStart);
                }
                break;
                

            case GameState.RoundStart: // Run round correspening to currRound

                // RoundStart lasts a single frame: it sets the round time, starts the countdown
                // and moves straight on.
                TimerSystem.instance.RoundStart(currRound);
                TimerSystem.instance.StartCountdown();

                SwitchStates(GameState.GameRunning);
                break;

            case GameState.GameRunning: //Countdown for the duration of the round.

                if (TimeOver())
                {
                    SwitchStates(GameState.CalculateScore);
                }
                break;

            case GameState.CalculateScore:

                Debug.Log("Score Tallying");

                // scoreCalculated keeps the tally and the fade trigger from repeating on every
                // frame this state stays active.
                if (!ScoreSystem.instance.scoreCalculated)
                {
                    CalculateScore();
                }

                // This runs on every frame of CalculateScore, so the players stay paused while the
                // score is shown.
                StopPlayerInput();

                // IsPlayerViewingScore is false only on the frame Return goes down. The score
                // screen therefore stays until Return, and then the next scene loads. For example,
                // after round 2 "main3" loads.
                if (currRound != 4 && !IsPlayerViewingScore())
                {
                    currRound++;
                    SceneManager.LoadScene("main" + currRound);
                }else if(currRound == 4)
                {
                    // Round 4 goes to EndGame at once, without waiting for Return.
                    SwitchStates(GameState.EndGame);

                }

                break;

            case GameState.EndGame: // Currently just stopping the game on the last score calculation. No real end

                Debug.Log("GAME END");
                TimerSystem.instance.StopCountdown();
                // These zeroes are written on every frame the game stays in EndGame.
                roundCheck.p1Score = 0;
                roundCheck.p2Score = 0;

                break;
        }
    }

    private IEnumerator WaitSeconds(float seconds)
    {
        Debug.Log("1?");
        yield return new WaitForSeconds(5);
        Debug.Log("doesnt fuckin work");
    }

    //Generate hexagons

    private void GenerateCells()
    {
        // Places width × height hexes (10 × 10 = 100) column by column. Even rows shift right by
        // altRowSpacingFromLeft to stagger the grid. For example, i = 2, j = 1 lands at start +
        // (2·spacebtwnX, spacebtwnY).
        for (int i = 0; i < width; i++)
        {
            for ( int j = 0; j < height; j++)
            {
                GameObject hexagonINS = Instantiate(hex_GO);
                if(j % 2 == 0)
                {
                    hexagonINS.transform.position = hexStartPos.position + new Vector3(spacebtwnX * i + altRowSpacingFromLeft, spacebtwnY * j, 0);
                } else
                {
                    hexagonINS.transform.position = hexStartPos.position + new Vector3(spacebtwnX * i, spacebtwnY * j, 0);
                }
            }
        }

    }


    private bool TimeOver()
    {
        // The round ends once less than one second is left, which is when the shown whole-second
        // count reaches 0. Stopping the countdown here freezes timeLeft.
        if (TimerSystem.instance.GetCurrTime() < 1)
        {
            TimerSystem.instance.StopCountdown();
            return true;
        }
        return false;
    }

    private void StartPlayerInput()
    {
        player1.gameObject.GetComponent<PlayerMoveVariant>().currState = PlayerMoveVariant.PlayerMovementState.Paused;
        player2.gameObject.GetComponent<PlayerMoveVariant>().currState = PlayerMoveVariant.PlayerMovementState.Paused;
    }

    //Switch both players to ball movement
    private void ChangePlayerInputBall()
    {

        Debug.Log("Changing player Input to ball");
        // The state is set first, and then SwitchMovementType turns on gravity and wakes the body
        // so that BallMovement's forces take effect.
        player1.gameObject.GetComponent<PlayerMoveVariant>().currState = PlayerMoveVariant.PlayerMovementState.Ball;
        player2.gameObject.GetComponent<PlayerMoveVariant>().currState = PlayerMoveVariant.PlayerMovementState.Ball;

        player1.gameObject.GetComponent<PlayerMoveVariant>().SwitchMovementType("Ball");
        player2.gameObject.GetComponent<PlayerMoveVariant>().SwitchMovementType("Ball");

    }

    private void StopPlayerInput()
    {
        player1.gameObject.GetComponent<PlayerMoveVariant>().currState = PlayerMoveVariant.PlayerMovementState.Paused;
        player2.gameObject.GetComponent<PlayerMoveVariant>().currState = PlayerMoveVariant.PlayerMovementState.Paused;
        // Disabling the colliders stops the players from raising collision and trigger events
        // while the game is frozen.
        player1.GetComponent<Collider2D>().enabled = false;
        player2.GetComponent<Collider2D>().enabled = false;

    }

    private void CalculateScore()
    {
        ScoreSystem.instance.CalculateScore();
        // The fade trigger sits next to the tally, so it fires only once per round.
        UICanvas.GetComponent<Animator>().SetTrigger("StartFade");

    }

    private void OpeningAnim()
    {
        UICanvas.GetComponent<Animator>().SetTrigger("GameStart");
        openingAnimPlayed = true;
    }

    bool IsPlayerViewingScore()
    {
        if(Input.GetKeyDown(KeyCode.Return))
        {
            return false;
        }else
        {
            return true;
        }
    }
}
