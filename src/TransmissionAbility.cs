using UnityEngine;

/// <summary>
/// Sits on both players and the antivirus, and the object's tag decides which rule applies.
/// </summary>
public class TransmissionAbility : MonoBehaviour
{
    public int playerNo;
    public Sprite playerHex;
    private AudioSource audioSource;


    // Start is called before the first frame update
    void Start()
    {
       audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void Initialize()
    {
    }

    //Change the cell the player drives over
    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("Boom");
        if (other.gameObject.tag == "Hex" && this.gameObject.tag == "Player")
        {
            HexScript hex = other.gameObject.GetComponent<HexScript>();
            // Ownership must update before PlayerCollision, which reads the new hexSide.
            hex.CheckHexPlayer(playerNo);
            hex.PlayerCollision(this);
            audioSource.PlayOneShot(audioSource.clip);

        }

        //Change Hex back to 0 if anti virus reaches tile
        if (other.gameObject.tag == "Hex" && this.gameObject.tag == "AntiVirus")
        {
            HexScript hex = other.gameObject.GetComponent<HexScript>();
            hex.CheckHexNPC();
            // The reset hex shows this object's own playerHex sprite.
            hex.PlayerCollision(this);
            audioSource.PlayOneShot(audioSource.clip);

        }

    }




}
