/*
 * Forwards a dialog button's outcome and visibility flags to the DialogSavePictureManager object
 * found by name in the scene.
 */
using UnityEngine;

public class DialogBackPressResult : MonoBehaviour
{
    public void SetResult(bool result)
    {
        GameObject.Find("DialogSavePictureManager").GetComponent<DialogSavePictureManager>().SetDialogResult(result);
    }

    public void SetState(bool state)
    {
        GameObject.Find("DialogSavePictureManager").GetComponent<DialogSavePictureManager>().SetDialogState(state);
    }
}
