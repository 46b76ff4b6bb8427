using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps at most one antivirus alive. It spawns one when the power-up bar fills and removes it
/// after its lifetime. It also sizes the four borders to the main camera.
/// </summary>
public class AntiVirusController : MonoBehaviour
{
    public Transform antiVirusPrefab;


    public Transform borderLeft;
    public Transform borderRight;
    public Transform borderTop;
    public Transform borderBottom;

    private Camera cam;
    private Transform antiVirusIns;

    private PowerUpUI antiVirusProgressUI;

    // Check are fired when the antivirus spawncondition is met or when the antivirus dies
    public delegate void ProgressFullEvent();
    /// <summary>
    /// These are static, so subscribers outlive scene loads. Every subscriber must unsubscribe in
    /// OnDestroy.
    /// </summary>
    public static ProgressFullEvent OnProgressFull;

    public delegate void ProgressResetEvent();
    public static ProgressResetEvent OnProgressReset;

    private AudioSource audioSource;

    private void Start()
    {
        OnProgressFull +=  SpawnAntiVirus;
        cam = Camera.main;
        InitBoundingBorders();

        audioSource = GetComponent<AudioSource>();

        antiVirusProgressUI = FindObjectOfType<PowerUpUI>();
    }

    private void OnDestroy()
    {
        // Without this, the static delegate would keep calling into a destroyed controller after
        // the next round scene loads.
        OnProgressFull -= SpawnAntiVirus;
    }

    //Spawn a new anti virus which moves towards a random point and resets the hexes it passes over.


    private void SpawnAntiVirus()
    {
        cam = Camera.main;
        if (antiVirusIns != null)
        {
            // A refill while one is still alive replaces it rather than adding a second, and stops
            // its lifetime timer so that only the new antivirus's timer removes it.
            StopAllCoroutines();
            DestroyImmediate(antiVirusIns.gameObject); // Destroy the antivirus if it already exists before creating a new one
        }
        Vector2 rndStartPos = GetRandomPosition();
        Vector2 rndTargetPos = cam.rect.center;

        antiVirusIns = Instantiate(antiVirusPrefab, rndStartPos, Quaternion.identity);

        // The target is a random point within 2.5 world units of the origin on each axis.
        rndTargetPos.x = Random.Range(-2.5f, 2.5f);
        rndTargetPos.y = Random.Range(-2.5f, 2.5f);

        antiVirusIns.GetComponent<AntiVirus>().target = rndTargetPos;

        audioSource.PlayOneShot(audioSource.clip);
        // The lifetime is read from the spawned prefab's component, not from this controller.
        StartCoroutine(AntiVirusLifeTimer(antiVirusIns.GetComponent<AntiVirus>().lifeTimeSeconds));
    }

    //Get a random position which is set on one of the camera borders


    private Vector3 GetRandomPosition()
    {
        cam = Camera.main;
        float x;
        float y;

        // 0 puts the start on the left or right edge (x is the integer 0 or 1). 1 puts it on the
        // top or bottom edge. The int overload of Random.Range excludes its upper bound.
        int rndPosIndex = Random.Range(0, 2);
        if (rndPosIndex == 0)
        {
            x = Random.Range(0, 2);
            y = Random.Range(0f, 1f);
        }
        else
        {
            x = Random.Range(0f, 1f);
            y = Random.Range(0, 2);
        }
        Vector3 rndViewportPos = new Vector3(x, y, 0);
        Vector3 rndWorldPos = cam.ViewportToWorldPoint(rndViewportPos);

        // Move out of screen
        rndWorldPos.x = rndViewportPos.x > 0.5f ? rndWorldPos.x + 0.5f : rndWorldPos.x - 0.5f;
        rndWorldPos.y = rndViewportPos.y > 0.5f ? rndWorldPos.y + 0.5f : rndWorldPos.y - 0.5f;


        return rndWorldPos;
    }

    // Place all borders just outside the camera edges

    private void InitBoundingBorders()
    {
        cam = Camera.main;
        // orthographicSize is half the visible height, so this is the full height. For example,
        // size 5 gives 10 units.
        float camHeightMeters = cam.orthographicSize * 2;
        borderLeft.transform.localScale = borderRight.transform.localScale = new Vector3(1, camHeightMeters, 1);

        // Width is height times aspect. For example, 10 × 16/9 ≈ 17.8 units.
        float camWidthMeters = camHeightMeters * cam.aspect;
        borderTop.transform.localScale = borderBottom.transform.localScale = new Vector3(camWidthMeters, 1, 1);

        // Each border centre sits this far beyond its camera edge.
        float borderOffset = 0.5f;

        Vector2 posLeft = cam.ViewportToWorldPoint(new Vector2(0, 0.5f));
        posLeft.x -= borderOffset;
        borderLeft.transform.position = posLeft;

        Vector2 posRight = cam.ViewportToWorldPoint(new Vector2(1, 0.5f));
        posRight.x += borderOffset;
        borderRight.transform.position = posRight;

        Vector2 posTop = cam.ViewportToWorldPoint(new Vector2(0.5f, 1));
        posTop.y += borderOffset;
        borderTop.transform.position = posTop;

        Vector2 posBottom = cam.ViewportToWorldPoint(new Vector2(0.5f, 0));
        posBottom.y -= borderOffset;
        borderBottom.transform.position = posBottom;
    }

    //Destroys antivirus when its lifetime runs out.

    private IEnumerator AntiVirusLifeTimer(float lifeTimeSeconds)
    {
        // Destroys whatever antiVirusIns holds when the wait ends. Resetting the UI then raises
        // OnProgressReset, which empties the power-up bar.
        yield return new WaitForSeconds(lifeTimeSeconds);
        DestroyImmediate(antiVirusIns.gameObject);
        
        antiVirusProgressUI.ResetPercentage();
    }



}
