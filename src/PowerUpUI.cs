/*
 * Shows a fill bar scaled by currentPercentage (0 to 1), also in the editor. UpdatePercentage caps
 * points at the total and raises OnProgressFull when the bar is full. ResetPercentage empties the
 * bar and raises OnProgressReset.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class PowerUpUI : MonoBehaviour
{
    public Image progressBar;
    [Range(0f, 1f)]
    public float currentPercentage = 1f;
    

    // Update is called once per frame
    void Update()
    {
        progressBar.rectTransform.localScale = new Vector3(currentPercentage, 1, 1);
    }

    public void UpdatePercentage(float currentPoints, float totalPoint)
    {
        //Cap big numbers
        if (currentPoints > totalPoint) currentPoints = totalPoint;
        //Up percentage
        currentPercentage = Mathf.Max(0, currentPoints) * 100 / Mathf.Max(0, totalPoint) * 0.01f;

        //Antivirus is called upon progress fill
        if(currentPoints == totalPoint && AntiVirusController.OnProgressFull != null)
        {
            AntiVirusController.OnProgressFull.Invoke();
        }

    }

    public void ResetPercentage()
    {
        currentPercentage = 0;

        if (AntiVirusController.OnProgressReset != null)
        {
            AntiVirusController.OnProgressReset.Invoke();
        }

    }

}
