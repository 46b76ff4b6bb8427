using UnityEngine;

public class HexScript : MonoBehaviour
{
    /// <summary>
    /// 0 means unowned. Any other value is the owner's player number.
    /// </summary>
    public int hexSide;


    // Start is called before the first frame update
    void Start()
    {
        hexSide = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Being called when the player TransmissionBeam is triggered.
    public void CheckHexPlayer(int playerSide)
    {
        // On an unowned hex the player gains a point. On an opponent's hex the point moves across.
        // On the player's own hex, power-up progress grows instead.
        if (hexSide == 0)
        {
            ScoreSystem.instance.AddPlayerScore(playerSide);
        } else if(hexSide != playerSide)
        {
            ScoreSystem.instance.SwitchPlayerScore(playerSide);
        }else if(hexSide == playerSide) //If the hex is already your own side, gain a progress for powerups.
        {
            PowerUpSystem.instance.IncreasePowerUpBar();
        }

        hexSide = playerSide;
    }

    //Being called when the antivirus reaches the hex

    

    public void CheckHexNPC()
    {
        // The owner loses the point and the hex returns to unowned.
        if (hexSide != 0)
        {
            ScoreSystem.instance.MinusPlayerScore(hexSide);
        }
        hexSide = 0;
    }

    // Trigger the colourflip animation whenever the hex changes side
    public void PlayerCollision(TransmissionAbility caller)
    {
        HexAnimationControl anim = gameObject.GetComponent<HexAnimationControl>();
        // Must run after CheckHexPlayer or CheckHexNPC, because it compares the new owner against
        // the side last shown. The flip animation plays only when ownership actually changed.
        if (hexSide != anim.flippedByPlayer)
        {
            anim.flippedByPlayer = hexSide;
            anim.TriggerFlip(caller.playerHex);
        }
    }
}
