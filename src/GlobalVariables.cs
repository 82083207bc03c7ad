using System.Collections.Generic;
using UnityEngine;

// A class responsible for holding and managing global variables (i.e. variables that exist at runtime at all points)
public class GlobalVariables : MonoBehaviour
{
    // Variables to hold ID of levels for Rewarded Video, Banner, Exit Interstitual Also to determine if either Interstitial or Rewarded Video level is loaded
    public static string SceneToLoad = "";
    public static bool showBackInterstitial = false;
    public static bool showCheckInterstitial = false;
    public static bool levelLoad = false;
    public static int RVID = 7;
    public static int BannerID = 1;
    public static int ExitInterStitialID = 3;
    public static int BackInterStitialID = 4;
    public static int CheckInterStitialID = 5;
    
    // True if player has passed a tutorial, false otherwise
    public static bool CGTutorialPassed = false;
    public static bool GFTutorialPassed = false;
    public static bool FSTutorialPassed = false;

    public static bool justLoaded = true;

    public static int nextToPlay = 1;

    // Variable to store if player bought remove ads IAP option
    public static bool removeAds = false;

    // Variable that stores ID for level that player should play
    public static int lastFinished = 0;

    public static string applicationID;
    // Variable holding all unlocked levels
    public static List<int> unlockedLevels;

    // Variable that holds all levels that player finished
    public static List<int> finishedLevels;

    private void Awake()
    {
        // Object won't get destroyed when loading other scenes
        DontDestroyOnLoad(gameObject);

        // Intialize starter variables and load any data
        unlockedLevels = new List<int>();
        finishedLevels = new List<int>();

        // The lists must exist before these calls, since the loaders add to them rather than
        // replace them.
        LoadFinished();
        LoadUnlockedLevelsFromPrefs();
        LoadNextToPlay();
        LoadMiniGameType();
        LoadLastFinished();
        LoadTutorialVars();

        applicationID = "com.Garden.Makeover.Ideas.Games.Girls.Boys";
    }

    #region Saving

    // Used in development to dissable unity consoles debug logging
    public void DisableLog()
    {
        // Turns off all Debug logging for the running game, not only for this object.
        Debug.unityLogger.logEnabled = false;
    }

    // Load levels that player unlocked from game's memory
    public static void LoadUnlockedLevelsFromPrefs()
    {
        // The stored form is "1,2,3,". A number is added only when its comma is reached, so the
        // trailing comma written on save is required. Any other non-digit makes int.Parse throw.
        // With no key, only level 1 is unlocked.
        if (PlayerPrefs.HasKey("Unlocked"))
        {
            // Get number starting from 1 that represent levels
            string ids = PlayerPrefs.GetString("Unlocked");
            
            // Store extracted string
            string number = "";

            // Loop through every char and extract numbers from it (['1' ',' '2' ',' '3' ',' '4' ']]
            foreach (char c in ids)
            {
                if (c == ',')
                {
                    unlockedLevels.Add(int.Parse(number));
                    number = "";
                } else
                {
                    number += c;
                }
            }

        }
        else unlockedLevels.Add(1);
    }

    // Save levels that player unlocked to game's memory
    public static void SaveUnlockedLevelsToPrefs()
    {
        // Save all numbers to one string and add , in-between
        string numbers = "";
        // Each number gets a trailing comma, so [1,2] becomes "1,2,". An empty list stores an
        // empty string, which loads as no levels.
        foreach (int i in unlockedLevels)
        {
            numbers += i + ",";
        }

        PlayerPrefs.SetString("Unlocked", numbers);
        PlayerPrefs.Save();
    }

    // Save to player prefs level that should player after loading game
    public static void SaveNextToPlay()
    {
        PlayerPrefs.SetInt("Next", nextToPlay);
        PlayerPrefs.Save();
    }

    // Load from player prefs level that should player after loading game
    public static void LoadNextToPlay()
    {
        if (PlayerPrefs.HasKey("Next"))
        {
            nextToPlay = PlayerPrefs.GetInt("Next");

        } else nextToPlay = 1;
    }

    // Save to player prefs what mini game should be played
    public static void SaveMiniGameType()
    {
        // The enum name is stored. Loading treats "Memory" as Memory and any other text as
        // FruitSlice. There is no Save() here, so the value reaches disk on the next
        // PlayerPrefs.Save() or on a normal quit.
        PlayerPrefs.SetString("MGT", StartMiniGame.miniGameType.ToString());
    }

    // Load from player prefs what mini game should be played
    public static void LoadMiniGameType()
    {
        if (PlayerPrefs.HasKey("MGT"))
        {
            if (PlayerPrefs.GetString("MGT") == "Memory")
                StartMiniGame.miniGameType = MiniGameType.Memory;
            else
                StartMiniGame.miniGameType = MiniGameType.FruitSlice;
        }
        else StartMiniGame.miniGameType = MiniGameType.Memory;
    }

    // Load level that player didn't complete
    public static void LoadLastFinished()
    {
        // With no stored key, lastFinished is -1.
        if (PlayerPrefs.HasKey("LastFinished"))
        {
            lastFinished = PlayerPrefs.GetInt("LastFinished");
        }
        else lastFinished = -1;
        
    }

    // Save level that player didn't complete
    public static void SaveLastFinished()
    {
        PlayerPrefs.SetInt("LastFinished", lastFinished);
        PlayerPrefs.Save();
    }

    // Pass tutorial from the CG game
    public static void CGTutorialPass()
    {
        CGTutorialPassed = true;
        PlayerPrefs.SetString("CGTut", "true");
        PlayerPrefs.Save();
    }

    // Pass tutorial from gardening flowers
    public static void GFTutorialPass()
    {
        GFTutorialPassed = true;
        PlayerPrefs.SetString("GFTut", "true");
        PlayerPrefs.Save();
    }

    // Pass tutorial from fruit slice
    public static void FSTutorialPass()
    {
        FSTutorialPassed = true;
        PlayerPrefs.SetString("FSTut", "true");
        PlayerPrefs.Save();
    }

    // Load already passed tutorials from player prefs
    public static void LoadTutorialVars()
    {
        if (PlayerPrefs.HasKey("CGTut"))
        {
            // A stored value other than "true" leaves the flag as it was. Only a missing key
            // resets it to false.
            if (PlayerPrefs.GetString("CGTut") == "true")
            {
                CGTutorialPassed = true;
            }
        }
        else
        {
            CGTutorialPassed = false;
        }

        if (PlayerPrefs.HasKey("GFTut"))
        {
            if (PlayerPrefs.GetString("GFTut") == "true")
            {
                GFTutorialPassed = true;
            }
        }
        else
        {
             GFTutorialPassed = false;
        }

        if (PlayerPrefs.HasKey("FSTut"))
        {
            if (PlayerPrefs.GetString("FSTut") == "true")
            {
                FSTutorialPassed = true;
            }
        }
        else
        {
             FSTutorialPassed = false;
        }
    }

    // Load all finished game from player prefs
    public static void LoadFinished()
    {
        // Uses the same "1,2,3," format as Unlocked. With no key, the list stays empty.
        if (PlayerPrefs.HasKey("Finished"))
        {
            // Get number starting from 1 that represent levels
            string ids = PlayerPrefs.GetString("Finished");
            
            // Store extracted string
            string number = "";

            // Loop through every char and extract numbers from it (['1' ',' '2' ',' '3' ',' '4' ']]
            foreach (char c in ids)
            {
                if (c == ',')
                {
                    finishedLevels.Add(int.Parse(number));
                    number = "";
                } else
                {
                    number += c;
                }
            }

        }
    }

    // Save all finished game from player prefs
    public static void SaveFinished()
    {
                // Save all numbers to one string and add , in-between
        string numbers = "";
        foreach (int i in finishedLevels)
        {
            numbers += i + ",";
        }

        PlayerPrefs.SetString("Finished", numbers);
        PlayerPrefs.Save();
    }

    #endregion Saving
}
