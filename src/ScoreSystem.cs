/*
 * Keeps per-round hex counts for both players and turns them into round wins stored in the shared
 * PlayerRoundAsset. Hex events change the round counts by player number, 1 or 2; any other number
 * changes nothing. CalculateScore gives one win to the player with more hexes, or one to each on a
 * tie. It then sets scoreCalculated so GameController runs it once per round.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreSystem : MonoBehaviour
{
    public int player1RoundScore;
    public int player2RoundScore;
    int player1TotalScore;
    int player2TotalScore;
    public Text scoreText;
    public static ScoreSystem instance;
    public PlayerRoundAsset roundCheck;

    public bool scoreCalculated;



    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = new ScoreSystem();
        }

        instance = this;

        // Totals are copied from the asset at startup, but the getters and the label read the
        // asset directly.
        player1TotalScore = roundCheck.p1Score;
        player2TotalScore = roundCheck.p2Score;
        
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = roundCheck.p1Score + " | " + roundCheck.p2Score;

    }
    public void AddPlayerScore(int player)
    {
        if(player == 1)
        {
            player1RoundScore++;
        }

        if(player == 2)
        {
            player2RoundScore++;
        }
    }

    public void MinusPlayerScore(int player)
    {
        if(player == 1)
        {
            player1RoundScore--;

        }

        if(player == 2)
        {
            player2RoundScore--;

        }
    }

    /// <summary>
    /// A hex taken from the opponent moves one point across, so the sum of the two counts stays the
    /// same.
    /// </summary>
    public void SwitchPlayerScore(int player)
    {
        if(player == 1)
        {
            player1RoundScore++;
            player2RoundScore--;
        }
        
        if(player == 2)
        {
            player1RoundScore--;
            player2RoundScore++;
        }
    }

    public void ResetScore()
    {
        roundCheck.p1Score = 0;
        roundCheck.p2Score = 0;
    }

    public void CalculateScore()
    {
        if (player1RoundScore > player2RoundScore)
        {
            roundCheck.p1Score++;
        }else if (player1RoundScore < player2RoundScore)    
        {
            roundCheck.p2Score = roundCheck.p2Score + 1;
        }else 
        {
            roundCheck.p1Score++;
            roundCheck.p2Score = roundCheck.p2Score + 1;
        }

        scoreCalculated = true;

    }

    public int GetP1TotalScore()
    {
        return roundCheck.p1Score;
    }

    public int GetP2TotalScore()
    {
        return roundCheck.p2Score;
    }
}
