/*
 * Holds the sprite for a pending flip. TriggerFlip stores it and fires the Animator's flip
 * trigger. Swap then applies the sprite and toggles flipX, so each swap mirrors the previous one.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class HexAnimationControl : MonoBehaviour
{
    public Sprite SwappingSprite;
    public int flippedByPlayer;
    private SpriteRenderer spriteRenderer;


    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }



    public void TriggerFlip(Sprite sprite)
    {
        SwappingSprite = sprite;
        GetComponent<Animator>().SetTrigger("flip");
    }

    public void Swap()
    {
        spriteRenderer.sprite = SwappingSprite;
        spriteRenderer.flipX = !spriteRenderer.flipX;
    }

}
