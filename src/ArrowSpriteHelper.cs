/*
 * Fades this object's sprite in to originalAlpha or out to full transparency over 0.2 seconds,
 * using DOTween.
 */
using UnityEngine;
using DG.Tweening;

public class ArrowSpriteHelper : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    public float originalAlpha = 1.0f;
    // Use this for initialization
    void Awake()
    {
        // ShowArrow relies on this cached renderer, so the object needs a SpriteRenderer.
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void ShowArrow(bool state)
    {
        if (state)
        {
            spriteRenderer.DOFade(originalAlpha, 0.2f);
        }
        else
        {
            spriteRenderer.DOFade(0, 0.2f);
        }
    }
}
