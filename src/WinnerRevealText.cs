using UnityEngine;

public class WinnerRevealText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void CheckWinner()
    {
        // Compares only this round's hex counts. A tie or a player 2 lead does nothing.
        if(ScoreSystem.instance.player1RoundScore > ScoreSystem.instance.player2RoundScore)
        {
            Debug.Log("Lmao");
        }
    }
}
