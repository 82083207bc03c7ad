/*
 * Captures the screen as a PNG and lets the save dialog decide whether it is kept in the device
 * gallery or discarded. Awake first builds an app-storage folder and a gallery folder; the gallery
 * folder comes from an Android plugin. ScreenShotStart runs a coroutine that hides the UI, reads
 * the rendered frame, restores the UI, shows the dialog and writes the file to app storage. After
 * that, CopyScreenShot moves the file into the gallery folder and asks Android to rescan it, while
 * DeleteScreenShot removes it. Both depend on lastImageName and fileName, which only a finished
 * capture sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
public class ScreenShot : MonoBehaviour
{
    /// <summary>
    /// Recreated on every capture and handed to the save dialog as its preview.
    /// </summary>
    private Texture2D screenshot;
    public string directory;
    public string fileName;
    public string screenShotPath;
    public string albumPath;

    /// <summary>
    /// Full path of the PNG written by the latest capture; CopyScreenShot and DeleteScreenShot act
    /// on it.
    /// </summary>
    private string lastImageName;

    private void Awake()
    {
        screenShotPath = Application.persistentDataPath + "/" + directory;
        albumPath = ReturnGalleryFolder() + directory;

        // A failure to create either folder is swallowed so startup continues; CopyScreenShot
        // tries to create them again.
        try
        {
            if (!Directory.Exists(screenShotPath))
            {
                System.IO.Directory.CreateDirectory(screenShotPath);
            }

            if (!Directory.Exists(albumPath))
            {
                System.IO.Directory.CreateDirectory(albumPath);
            }
        }
        catch(Exception)
        {

        }


        // The slash is added only after the folder checks, so later code can append fileName
        // directly.
        screenShotPath += "/";
        albumPath += "/";


    }

    /// <summary>
    /// Asks the Android plugin for the device gallery folder; on any other platform it returns an
    /// empty string, which leaves albumPath as just the directory name.
    /// </summary>
    private string ReturnGalleryFolder()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaObject activity;
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }


            AndroidJavaObject myPlugin;
            using (AndroidJavaClass myUtils = new AndroidJavaClass("com.zenvirix.androidutils.Utils"))
            {
              if(myUtils != null)
              {
                myPlugin = myUtils.CallStatic<AndroidJavaObject>("CreateInstance");

                myPlugin.Call("setContext", activity);

                return myPlugin.Call<string>("returnGalleryFolder");
              }
            }
        }
        return "";
    }

    public void RefreshGalleryFolder(string path)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaObject activity;
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }


            AndroidJavaObject myPlugin;
            using (AndroidJavaClass myUtils = new AndroidJavaClass("com.zenvirix.androidutils.Utils"))
            {
              if(myUtils != null)
              {
                myPlugin = myUtils.CallStatic<AndroidJavaObject>("CreateInstance");
                myPlugin.Call("setContext", activity);
                // The plugin's gallery refresh is posted to the Android UI thread instead of
                // running on Unity's thread.
                activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                myPlugin.Call("RefreshGallery", path);
                }));

              }
            }
        }
    }

    public IEnumerator TakeScreenShot()
    {
        yield return new WaitForSeconds(0.2f);
        // Builds a stamp usable in a file name: a long time such as 3:05:09 PM becomes 3-05-09,
        // and date slashes become dashes so they are not read as path separators.
        string timePartOnly = DateTime.Now.ToLongTimeString().Split(' ')[0];
        string[] parts = timePartOnly.Split(':');
        string[] parts2 = DateTime.Now.ToShortDateString().Split(' ')[0].Split('/');
        string combineTime = string.Join("-", parts);
        string combineDate = string.Join("-", parts2);
        string dateTime = combineDate +" "+combineTime;

        // Sized to the full screen without mipmaps, so the ReadPixels call below copies the whole
        // frame into it.
        screenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        // Hides the game UI and any banner so they are left out of the capture.
        GameObject.Find("Canvas").transform.Find("GardenDecoration/AnimationHolder/Body/UI").gameObject.SetActive(false);
        GameObject wb = GameObject.Find("ZenvirixBanner");

        if (wb != null)
        {
            wb.SetActive(false);
        }

        // Waiting for the end of the frame lets the frame render with the UI hidden before
        // ReadPixels copies it from the screen.
        yield return new WaitForEndOfFrame();
        screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        // Apply uploads the copied pixels to the GPU so the dialog preview can display them.
        screenshot.Apply();

        yield return new WaitForEndOfFrame();

        GameObject.Find("Canvas").transform.Find("GardenDecoration/AnimationHolder/Body/UI").gameObject.SetActive(true);

        if(wb != null)
        {
            wb.SetActive(true);
        }

        yield return new WaitForSeconds(0.2f);
        // The dialog opens before the PNG is written, but no yield separates the two steps, so the
        // file exists before any later frame.
        GameObject.Find("DialogSavePictureManager").GetComponent<DialogSavePictureManager>().ShowDialog("Save picture to gallery", screenshot);

        byte[] bytes = screenshot.EncodeToPNG();

        // Overwritten on each capture; CopyScreenShot reuses it as the gallery file name.
        fileName = "Garden Decoration "+dateTime+".png";
        File.WriteAllBytes(screenShotPath+fileName, bytes);
        lastImageName = screenShotPath + fileName;
        yield return new WaitForSeconds(0.2f);


    }

    public void ScreenShotStart()
    {
        // Started by name, so it can also be stopped by name.
        StartCoroutine("TakeScreenShot");
    }

    /// <summary>
    /// Moves the latest capture out of app storage into the gallery folder under the same name,
    /// then has Android rescan it; a completed TakeScreenShot must come first.
    /// </summary>
    public void CopyScreenShot()
    {

        // Created again here because Awake ignored failures, and File.Move needs the target folder
        // to exist.
        if (!Directory.Exists(screenShotPath))
        {
            System.IO.Directory.CreateDirectory(screenShotPath);
        }

        if (!Directory.Exists(albumPath))
        {
            System.IO.Directory.CreateDirectory(albumPath);
        }


        Debug.Log("ALBUM PATH!!!!!      "+albumPath);
        File.Move(lastImageName, albumPath + fileName);
        RefreshGalleryFolder(albumPath+fileName);

    }

    /// <summary>
    /// Does nothing if the file was already moved or never written.
    /// </summary>
    public void DeleteScreenShot()
    {
        if(File.Exists(lastImageName))
        {
            File.Delete(lastImageName);
        }
    }

    /// <summary>
    /// Calls checkPermissionAndRun on the current Android activity; any exception, including one
    /// raised outside Android, is caught and only logged.
    /// </summary>
    public void CheckForPermission()
    {
        Debug.Log("C# CHECK FOR PERMISSION");

        try
        {
            using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    ca.Call("checkPermissionAndRun");
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android!");
        }

    }


}
