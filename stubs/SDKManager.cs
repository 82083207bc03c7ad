// Stands in for the ad SDK: no ads are shown, it logs what it is asked.
using UnityEngine;

/// <summary>
/// Kept across scenes, as the SDK's object is.
/// </summary>
public class SDKManager : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void Quit_UnityByType()
    {
        Application.Quit();
    }

    public void ShowInterstitial(int id)
    {
        Debug.Log("SDKManager: ShowInterstitial " + id);
    }
}
