using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bar is shared by both players. It fills when an owner re-crosses their own hex. Reaching
/// powerUpBarSize triggers the antivirus through PowerUpUI.
/// </summary>
public class PowerUpSystem : MonoBehaviour
{
    //Power up system is meant to be a simple thing, with long waiting times between buffs to increase the strategy aspect of it.


    //Grow the powerupbar given a certain distance of painted fields.

    //Private variables
    float powerUpBarCurr;


    public float powerUpBarSize;
    public Text UIText;
    public GameObject powerUpUI;
    public static PowerUpSystem instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // The bar empties when the antivirus expires, because ResetPercentage raises
        // OnProgressReset.
        AntiVirusController.OnProgressReset += ResetBar;
 
    }

    private void OnDestroy()
    {
        AntiVirusController.OnProgressReset -= ResetBar;
    }

    // Update is called once per frame
    void Update()
    {
        CheckIfFull();
    }

    public void IncreasePowerUpBar()
    {
        // The counter keeps rising past the size, but the UI is updated only up to the size. The
        // fill event therefore fires once per cycle. For example, with size 10 it fires on the
        // 10th step, and the 11th and later steps are ignored until the reset.
        powerUpBarCurr++;
        if (powerUpBarCurr <= powerUpBarSize)
        {
            powerUpUI.GetComponent<PowerUpUI>().UpdatePercentage(powerUpBarCurr, powerUpBarSize);
        }
    }

    public float GetCurrProgress()
    {
        return powerUpBarCurr;
    }

    public float GetTotalBarSize()
    {
        return powerUpBarSize;
    }

    public void ResetBar()
    {
        powerUpBarCurr = 0;
    }

    private void CheckIfFull()
    {
    }
    
}
