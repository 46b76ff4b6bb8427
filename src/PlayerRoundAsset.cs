/*
 * Asset that holds round wins for both players and a round counter, shared by every script that
 * references it.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Player round")]
public class PlayerRoundAsset : ScriptableObject
{
    public int p1Score;
    public int p2Score;
    public int currRound = 1;
}
