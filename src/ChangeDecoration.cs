using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// On each child of ChangeButtons: a click shows the next of its images and records the choice
/// with GameManager under its own sibling index.
/// </summary>
public class ChangeDecoration : MonoBehaviour, IPointerClickHandler
{
    public Sprite[] images;
    public Image image;

    public void ChangeImage(int i)
    {
        image.sprite = images[i];
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonClick);
        int index = transform.GetSiblingIndex();
        int i = (GameManager.instance.GetDecorationData(index) + 1) % images.Length;
        ChangeImage(i);
        GameManager.instance.SetDecorationData(index, i);
        GameManager.instance.FlagDecorated();
    }
}
