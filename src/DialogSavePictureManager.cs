using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks whether the garden's picture goes to the album: ScreenShot shows it here, and the
/// dialog's answer has ScreenShot copy or delete it.
/// </summary>
public class DialogSavePictureManager : MonoBehaviour
{
    public GameObject dialog;
    public Text title;
    public RawImage picture;

    public void ShowDialog(string title, Texture2D texture)
    {
        this.title.text = title;
        picture.texture = texture;
        SetDialogState(true);
    }

    public void SetDialogState(bool state)
    {
        dialog.SetActive(state);
    }

    public void SetDialogResult(bool result)
    {
        SetDialogState(false);
        if (result)
        {
            FindObjectOfType<ScreenShot>().CopyScreenShot();
        }
        else
        {
            FindObjectOfType<ScreenShot>().DeleteScreenShot();
        }
    }
}
