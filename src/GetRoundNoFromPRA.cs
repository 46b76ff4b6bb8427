using UnityEngine;
using UnityEngine.UI;

public class GetRoundNoFromPRA : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame from the current scene's GameController.
        GetComponent<Text>().text = "Round " + GameController.instance.currRound;
    }
}
