/*
 * Swaps an image's sprite to NewSprite while the pointer is over this element, and restores the
 * sprite captured at Start when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangeImageOnHover : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Image Illustration;
    public Sprite StartingSprite;
    public Sprite NewSprite;

    void Start()
    {
        StartingSprite = Illustration.sprite;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Illustration.sprite = NewSprite;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Illustration.sprite = StartingSprite;
    }
}
