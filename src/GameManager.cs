/*
 * Keeps one game controller alive across scenes and runs four level modes from it: cleaning a
 * garden, decorating it, growing flowers and then vegetables, and filling flower-shop orders. When
 * a scene loads, onSceneLoaded switches on levelType and calls the matching Load method, which
 * picks that mode's level data at levelNumber - 1 and sets up UI found by paths under the Canvas.
 * Player actions come back through RegisterAction, RegisterFullGrowth, SetDecorationData or
 * CheckButtonClick. These update counts in the current level object and call FinishLevel once the
 * goal is met. FinishLevel records and saves progress in GlobalVariables, and one shared countdown
 * coroutine drives the timed modes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the per-mode level arrays as public serialized fields, plus the state of the level being
/// played, all on one object.
/// </summary>
public class GameManager : MonoBehaviour
{

    // Variables
    public static GameManager instance;
    /// <summary>
    /// Picks the mode that onSceneLoaded, RestartLevel, TimerCountdown and Update treat as current;
    /// each Load method also writes it.
    /// </summary>
    public LevelType levelType;
    /// <summary>
    /// One-based within the current mode: each Load method reads its data at levelNumber - 1, so
    /// level 1 uses element 0 of that mode's array.
    /// </summary>
    public int levelNumber;
    /// <summary>
    /// Level number used for saved progress in GlobalVariables, kept apart from levelNumber;
    /// FinishLevel marks it finished and unlocks mapLevelNumber + 1.
    /// </summary>
    public int mapLevelNumber;
    /// <summary>
    /// In gardening flowers, decides whether requests, growth counting and progress checks use the
    /// flower lists or the vegetable lists.
    /// </summary>
    public TypeOfPlants typeOfPlants;
    /// <summary>
    /// Seconds left on the shared countdown; TimerCountdown lowers it by one each second and
    /// UpdateTimerText formats it.
    /// </summary>
    public int timer;

    // Cleaning garden variables
    public CleaningGardenLevel[] cleaningGardenLevels;

    //CleaningGarden specific
    private CleaningGardenLevel currentCGLevel;

    /// <summary>
    /// Index into currentCGLevel.instructions of the hint shown in the HintCloud; RegisterAction
    /// moves it forward once for each tool group that is finished or skipped.
    /// </summary>
    private int currentInstructionIndex;
    /// <summary>
    /// Fixed order in which cleaning tools are handed out; RegisterAction walks it forward to find
    /// the next tool that still has work.
    /// </summary>
    private List<ToolType> ToolsOrder;

    //Gardening flowers variables
    public GardeningFlowersLevel[] gardeningFlowersLevels;

    //GardeningFlowers specific
    private GardeningFlowersLevel currentGFLevel;

    /// <summary>
    /// Countdown length for each gardening level, indexed by levelNumber - 1 like the level array.
    /// </summary>
    public int[] gardeningFlowersTimes;
    /// <summary>
    /// Handle of the running countdown, kept so StartTimer and StopTimerCoroutine can stop it; it
    /// is not set back to null after stopping.
    /// </summary>
    public Coroutine timerCoroutine;

    //Flower shop variables
    public FlowerShopLevel[] flowerShopLevels;

    //FlowerShop specific
    private FlowerShopLevel currentFSLevel;

    /// <summary>
    /// Basket layout the shop creation is shown in right now; ChangeBasket moves the creation when
    /// this changes.
    /// </summary>
    public BasketType activeBasketType;
    /// <summary>
    /// Orders left in the current shop level; it starts at 3, CheckButtonClick lowers it, and 0 or
    /// less finishes the level.
    /// </summary>
    public int numberOfFlowerShopOrders;
    /// <summary>
    /// Picks the Order and Made child used for checking and delivering; this class reads it but
    /// never assigns it.
    /// </summary>
    public BasketType activeOrderType;

    //Garden decoration variables
    public GardenDecorationLevel[] gardenDecorationLevels;

    //Garden decoration specific
    private GardenDecorationLevel currentGDLevel;

    //Minigames variables
    public MiniGameUnlockData[] miniGamesLevelUnlock;

    public Texture2D screen;


    //Awake - loads singleton instance and initilized variables for state management
    public void Awake()
    {
        //Singleton check
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A second manager destroys its own GameObject at once, so a scene that holds its own
            // copy keeps the first manager and its state.
            DestroyImmediate(this.gameObject);
        }
        // Passing instance rather than this means that in both branches the surviving manager is
        // the one kept across scene loads.
        DontDestroyOnLoad(instance);

        //Setting up cleaning order
        ToolsOrder = new List<ToolType>();
        // This is the cleaning order, rake first and duster last. Hand is not in it, and
        // DecreaseLeftNumberOfTrashType finishes the level when the duster's webs run out.
        ToolType[] arrayForCopying = { ToolType.Rake, ToolType.Broom, ToolType.Clippers, ToolType.CleaningLiquid, ToolType.Sponge, ToolType.Duster };
        foreach (ToolType toolType in arrayForCopying)
            ToolsOrder.Add(toolType);
    }

    public void Start()
    {

    }

    //Observer for scene load - loads a level depending on the current stage/level
    public void onSceneLoaded(Scene sm, LoadSceneMode mode)
    {
        Debug.Log("Handler OnSceneLoaded (ucitava nivo)");
        // Runs as a SceneManager.sceneLoaded handler and uses the level number stored before the
        // load; MemoryGame, and any mode not listed, needs no setup here.
        switch (levelType)
        {
            case LevelType.MemoryGame: break;
            case LevelType.CleaningGarden: LoadCleaningGardenLevel(levelNumber); break;
            case LevelType.GardenDecoration: LoadGardenDecorationLevel(levelNumber); break;
            case LevelType.GardeningFlowers: LoadGardeningFlowersLevel(levelNumber); break;
            case LevelType.FlowerShop: LoadFlowerShopLevel(levelNumber); break;
        }
    }

    public void StopTimerCoroutine()
    {
        // Null only until StartTimer runs for the first time; after that the old handle stays set.
        if(timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
        }
    }

    /// <summary>
    /// Starts the timer coroutine
    /// </summary>
    public void StartTimer()
    {
        // Stopping the previous run first leaves a single countdown, so the timer is not lowered
        // twice per second after a restart.
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
        }
        // Started by method name, so renaming TimerCountdown would stop this call from finding it.
        timerCoroutine = StartCoroutine("TimerCountdown");
    }

    //Marks the current level as finished
    public void FinishLevel(bool showPopUp)
    {
        // Removes the scene-load handler so the next scene, such as the map, does not set this
        // level up again.
        SceneManager.sceneLoaded -= onSceneLoaded;
        StopTimerCoroutine();
        //Update lastFinished level
        if (GlobalVariables.lastFinished < mapLevelNumber)
        {
            GlobalVariables.lastFinished = mapLevelNumber;
        }

        GlobalVariables.SaveLastFinished();

        //Setting stars for level
        if (!GlobalVariables.finishedLevels.Contains(mapLevelNumber))
        {
            GlobalVariables.finishedLevels.Add(mapLevelNumber);
            GlobalVariables.SaveFinished();
        }

        //Show win pop up window
        if (showPopUp)
        {
            // Every mode shows the same PopUpLevelCompleteGardenDecoration window.
            GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(GameObject.Find("Canvas").transform.Find("PopUps/PopUpLevelCompleteGardenDecoration").gameObject);
        }


        //Mark next room if necessary
        if (GlobalVariables.nextToPlay < mapLevelNumber + 1)
        {
            UnlockLevel(mapLevelNumber + 1);
        }
        // Covers the case where level 5 was already unlocked and UnlockLevel changed nothing;
        // nextToPlay is never lowered here.
        if (GlobalVariables.unlockedLevels.Contains(mapLevelNumber + 1) && GlobalVariables.nextToPlay < mapLevelNumber + 1)
        {
            GlobalVariables.nextToPlay = mapLevelNumber + 1;
        }

        // Saved in every case, even when nothing changed.
        GlobalVariables.SaveNextToPlay();
    }

    // Method for unlocking a given level
    public void UnlockLevel(int levelToUnlock)
    {
        // A level that is already unlocked is left alone, so nothing is added or saved twice.
        if (!GlobalVariables.unlockedLevels.Contains(levelToUnlock))
        {
            // nextToPlay moves forward only one step; if it is further behind, it keeps its value.
            if (GlobalVariables.nextToPlay == levelToUnlock - 1)
            {
                GlobalVariables.nextToPlay = levelToUnlock;
            }
            GlobalVariables.SaveNextToPlay();
            GlobalVariables.unlockedLevels.Add(levelToUnlock);
            GlobalVariables.SaveUnlockedLevelsToPrefs();
        }
    }


    //Cleaning Garden methods

    public bool HasNotCleanedObjects(ToolType type)
    {
        // Maps each tool to the counter of the objects it cleans; any tool not listed, Hand
        // included, uses numberOfTrash.
        switch (type)
        {
            case ToolType.Broom: return (currentCGLevel.numberOfBroomable > 0);
            case ToolType.CleaningLiquid: return (currentCGLevel.numberOfStains > 0);
            case ToolType.Clippers: return (currentCGLevel.numberOfBranches > 0);
            case ToolType.Duster: return (currentCGLevel.numberOfWebs > 0);
            case ToolType.Rake: return (currentCGLevel.numberOfLeaves > 0);
            case ToolType.Sponge: return (currentCGLevel.numberOfFoams > 0);
            default: return (currentCGLevel.numberOfTrash > 0);
        }
    }

    /// <summary>
    /// Handles one cleaned object. When that tool's count reaches zero, it hides the tool, shows
    /// the next tool in ToolsOrder that still has objects, and moves the hint forward once for each
    /// group it passes.
    /// </summary>
    public void RegisterAction(ToolType type)
    {
        GameObject tools = GameObject.FindGameObjectWithTag("Tools");
        // IndexOf returns -1 for a tool that is not in ToolsOrder, such as Hand, so after index++
        // the search starts at the rake.
        int index = ToolsOrder.IndexOf(type);
        // Decreasing first means the check below sees the count after this action; for the duster,
        // this call may already have finished the level.
        DecreaseLeftNumberOfTrashType(type);
        if (!HasNotCleanedObjects(type))
        {
            // Hand has no object under Tools to hide.
            if (type != ToolType.Hand)
            {
                tools.transform.Find(type.ToString()).gameObject.SetActive(false);
            }

            // After the last leaf, index goes from 0 to 1 and the hint from 0 to 1. If the level
            // has no broomable objects, the broom is skipped and the hint moves to 2, and the
            // clippers are shown if any branches remain.
            index++;
            currentInstructionIndex++;
            for (int i = index; i < ToolsOrder.Count; i++)
            {
                if (HasNotCleanedObjects(ToolsOrder[i]))
                {
                    tools.transform.Find(ToolsOrder[i].ToString()).gameObject.SetActive(true);
                    break;
                }
                else
                {
                    currentInstructionIndex++;
                }
            }
            UpdateInstructionText();
            // The tutorial animation replays after each finished group until the cleaning tutorial
            // is marked passed.
            if (!GlobalVariables.CGTutorialPassed)
                GameObject.Find("Canvas").transform.Find("CleaningGardenView/AnimationHolder/Body/Tutorial").GetComponent<TutorialScript>().PlayAnimation(levelType);
            SoundManager.Instance.PlaySound(SoundManager.Instance.particle);
            GameObject.Find("Canvas").transform.Find("CleaningGardenView/AnimationHolder/Body/Sparkles").GetComponent<Animator>().SetTrigger("Sparkle");
        }
    }

    /// <summary>
    /// Lowers the counter for this tool's object type by one. Counts are not clamped, so extra
    /// calls take them below zero.
    /// </summary>
    public void DecreaseLeftNumberOfTrashType(ToolType type)
    {
        switch (type)
        {
            case ToolType.Rake: currentCGLevel.numberOfLeaves -= 1; break;
            case ToolType.Clippers: currentCGLevel.numberOfBranches -= 1; break;
            case ToolType.Duster:
                currentCGLevel.numberOfWebs -= 1;
                // The duster is last in ToolsOrder, so removing the final web completes the level
                // whatever the other counters hold.
                if (currentCGLevel.numberOfWebs <= 0) // Ostali su ostali samo webovi
                {
                    SoundManager.Instance.PlaySound(SoundManager.Instance.particle);
                    GameObject.Find("Canvas").transform.Find("CleaningGardenView/AnimationHolder/Body/Sparkles").GetComponent<Animator>().SetTrigger("SparkleLevelComplete");
                    // On level 1 the cleaning tutorial is marked passed before FinishLevel saves
                    // progress.
                    if (levelNumber == 1)
                    {
                        GlobalVariables.CGTutorialPass();
                    }
                    FinishLevel(true);
                }
                break;
            case ToolType.Broom: currentCGLevel.numberOfBroomable -= 1; break;
            case ToolType.CleaningLiquid: currentCGLevel.numberOfStains -= 1; break;
            case ToolType.Sponge: currentCGLevel.numberOfFoams -= 1; break;
            default: currentCGLevel.numberOfTrash -= 1; break;
        }
    }

    public void LoadCleaningGardenLevel(int level)
    {
        // The array entry itself is used, so its counters change as objects are cleaned.
        currentCGLevel = cleaningGardenLevels[(level - 1)];
        levelNumber = level;
        levelType = LevelType.CleaningGarden;
        // Every load starts the hint again at the first instruction.
        currentInstructionIndex = 0;
        UpdateInstructionText();
        if (!GlobalVariables.CGTutorialPassed)
            GameObject.Find("Canvas").transform.Find("CleaningGardenView/AnimationHolder/Body/Tutorial").GetComponent<TutorialScript>().PlayAnimation(levelType);
    }

    /// <summary>
    /// Reloads the scene named "CleaningGarden" plus the level number, for example
    /// "CleaningGarden2". Setup then comes from onSceneLoaded, if that handler is subscribed to
    /// sceneLoaded.
    /// </summary>
    public void RestartCleaningGardenLevel()
    {
        currentInstructionIndex = 0;
        SceneManager.LoadScene("CleaningGarden" + levelNumber);
    }

    /// <summary>
    /// Shows the hint at currentInstructionIndex when one exists; past the last instruction, the
    /// cloud still shows the text it already had.
    /// </summary>
    public void UpdateInstructionText()
    {
        if (currentCGLevel.instructions.Count > currentInstructionIndex)
        {
            // The HintCloud is a sibling of the object tagged Tools, and its first child holds the
            // Text.
            GameObject.FindGameObjectWithTag("Tools").transform.parent.Find("HintCloud").GetChild(0).GetComponent<Text>().text = currentCGLevel.instructions[currentInstructionIndex];
        }
        GameObject.FindGameObjectWithTag("Tools").transform.parent.Find("HintCloud").gameObject.SetActive(true);
    }



    //Garden decoration methodss

    public void LoadGardenDecorationLevel(int level)
    {
        // Picks the level data, fills indexesOfSprites from saved prefs or from defaults, then
        // applies those indexes to the buttons.
        currentGDLevel = gardenDecorationLevels[(level - 1)];
        levelNumber = level;
        levelType = LevelType.GardenDecoration;

        GameObject changeButtons = GameObject.FindGameObjectWithTag("ChangeButtons");

        // Must run after levelNumber is set, because the prefs key is built from it.
        LoadDecorationFromPrefs();

        // The loaded sprite indexes (saved, or each last image) are applied to the buttons in child
        // order. This assumes there is one index per ChangeButtons child.
        for (int i = 0; i < changeButtons.transform.childCount; i++)
        {
            changeButtons.transform.GetChild(i).gameObject.GetComponent<ChangeDecoration>().ChangeImage(currentGDLevel.indexesOfSprites[i]);
        }
        
    }

    /// <summary>
    /// Writes only once the level is flagged decorated, so an untouched level keeps no key and
    /// loads its defaults next time.
    /// </summary>
    public void SaveDecorationToPrefs()
    {
        if (currentGDLevel.decorated)
        {
            string toSave = "";
            foreach (int index in currentGDLevel.indexesOfSprites)
            {
                // A comma follows each index: [2, 0, 3] becomes "2,0,3," and is stored under "GD"
                // plus the level number, for example "GD4".
                toSave += index + ",";
            }
            PlayerPrefs.SetString("GD" + levelNumber, toSave);
            PlayerPrefs.Save();
        }
    }

    public void LoadDecorationFromPrefs()
    {
        // Cleared first, so a reload does not add to the indexes from an earlier load.
        currentGDLevel.indexesOfSprites.Clear();
        if (PlayerPrefs.HasKey("GD" + levelNumber))
        {
            // A saved key means the level was decorated before, so later saves keep working
            // without a new FlagDecorated call.
            currentGDLevel.decorated = true;
            int res;
            string keyString = PlayerPrefs.GetString("GD" + levelNumber);
            // Reads each index between the commas and skips the empty piece after the last one.
            foreach (string index in keyString.Split(','))
            {
                if (int.TryParse(index, out res))
                { 
                    currentGDLevel.indexesOfSprites.Add(res);
                }
            }
        }
        else
        {
            GameObject changeButtons = GameObject.FindGameObjectWithTag("ChangeButtons");

            for (int i = 0; i < changeButtons.transform.childCount; i++)
            {
                // Each button defaults to the index of its last image, images.Length - 1; a button
                // with 4 images starts at 3.
                currentGDLevel.indexesOfSprites.Add(changeButtons.transform.GetChild(i).GetComponent<ChangeDecoration>().images.Length - 1);
            }
        }
    }

    /// <summary>
    /// SaveDecorationToPrefs writes nothing until this flag is set for the level.
    /// </summary>
    public void FlagDecorated()
    {
        currentGDLevel.decorated = true;
    }

    /// <summary>
    /// index is the position of a ChangeButtons child; both this method and GetDecorationData throw
    /// if it falls outside the loaded list.
    /// </summary>
    public void SetDecorationData(int index, int spriteIndex)
    {
        currentGDLevel.indexesOfSprites[index] = spriteIndex;
    }

    public int GetDecorationData(int index)
    {
        return currentGDLevel.indexesOfSprites[index];
    }

    //Gardening flowers methods

    public void LoadGardeningFlowersLevel(int level)
    {
        // Unlike the other modes, this one works on a Clone() of the configured level rather than
        // on the array entry, and it takes its countdown length from gardeningFlowersTimes.
        levelNumber = level;
        levelType = LevelType.GardeningFlowers;
        typeOfPlants = TypeOfPlants.Flowers;

        currentGFLevel = gardeningFlowersLevels[(level - 1)].Clone();
        timer = gardeningFlowersTimes[(level - 1)];
        // StartTimer stops a countdown that is already running, so a restart keeps one.
        StartTimer();

        // Both seed panels start hidden.
        ResetSeedPanels();

        UpdateRequests(typeOfPlants);
        if (!GlobalVariables.GFTutorialPassed)
            GameObject.Find("Canvas").transform.Find("GardeningFlowers/AnimationHolder/Body/Tutorial").GetComponent<TutorialScript>().PlayAnimation(levelType);
        // Resets every lot and sets timer again to the same level time as above.
        ResetGardeningFlowersLevel();

        Transform Lots = GameObject.Find("Canvas").transform.Find("GardeningFlowers/AnimationHolder/Body/Lots");
        // Lots 0 through level are shown, one more than the level number, so level 2 shows three
        // lots. Lots shown by an earlier load are not hidden here.
        for (int i = 0; i <= (level); i++)
            Lots.GetChild(i).gameObject.SetActive(true);
       

    }

    /// <summary>
    /// Used both when a level loads and when play switches to vegetables, so all lots are cleared
    /// for the new phase and the timer value starts again at the level time.
    /// </summary>
    public void ResetGardeningFlowersLevel()
    {
        Transform lots = GameObject.Find("Canvas").transform.Find("GardeningFlowers/AnimationHolder/Body/Lots");
        
        for(int i = 0; i < lots.childCount; i++)
        {
            lots.GetChild(i).GetComponent<ChangeLotImage>().ResetLot();
        }

        timer = gardeningFlowersTimes[(levelNumber - 1)];
      
    }

    /// <summary>
    /// Hides every goal slot, then shows one slot per plant sprite of the given type with its
    /// remaining count, so a count of 2 reads "x2". Sprites and counts are paired by position, and
    /// the row needs a slot for each sprite.
    /// </summary>
    public void UpdateRequests(TypeOfPlants typeOfPlants)
    {
        GameObject row = GameObject.FindGameObjectWithTag("GardeningGoal");

        for (int i = 0; i < row.transform.childCount; i++)
        {
            row.transform.GetChild(i).gameObject.SetActive(false);
        }

        if(typeOfPlants == TypeOfPlants.Flowers)
        {
            int index = 0;
            
            foreach(Sprite s in currentGFLevel.flowersToGrow)
            {
                row.transform.GetChild(index).gameObject.SetActive(true);
                row.transform.GetChild(index).GetChild(0).GetComponent<Image>().sprite = s;
                row.transform.GetChild(index).GetChild(1).GetComponent<Text>().text = "x" + currentGFLevel.timesToGrowFlowers[index];
                index++;
            }
        }
        else
        {
            int index = 0;
            foreach (Sprite s in currentGFLevel.vegetablesToGrow)
            {
                row.transform.GetChild(index).gameObject.SetActive(true);
                row.transform.GetChild(index).GetChild(0).GetComponent<Image>().sprite = s;
                row.transform.GetChild(index).GetChild(1).GetComponent<Text>().text = "x" + currentGFLevel.timesToGrowVegetables[index];
                index++;
            }
        }

    }

    /// <summary>
    /// Counts one grown plant against the requests of the current type. A sprite that was not
    /// requested, or whose count is already 0, changes nothing, so counts never go below zero here;
    /// the display refresh and progress check run either way.
    /// </summary>
    public void RegisterFullGrowth(Sprite s)
    {
        if(typeOfPlants == TypeOfPlants.Flowers)
        {
            if (currentGFLevel.flowersToGrow.Contains(s) && (currentGFLevel.timesToGrowFlowers[currentGFLevel.flowersToGrow.IndexOf(s)] != 0))
            {
                currentGFLevel.timesToGrowFlowers[currentGFLevel.flowersToGrow.IndexOf(s)] -= 1;
            }
            UpdateRequests(typeOfPlants);
            CheckProgressGF();
        }
        else
        {
            if (currentGFLevel.vegetablesToGrow.Contains(s) && (currentGFLevel.timesToGrowVegetables[currentGFLevel.vegetablesToGrow.IndexOf(s)] != 0))
            {
                currentGFLevel.timesToGrowVegetables[currentGFLevel.vegetablesToGrow.IndexOf(s)] -= 1;
            }
            UpdateRequests(typeOfPlants);
            CheckProgressGF();
        }
    }

    /// <summary>
    /// When the flowers are done, it shows a message, switches to vegetables and stops the
    /// countdown. When the vegetables are done, it finishes the level. An empty count list counts
    /// as done.
    /// </summary>
    public void CheckProgressGF()
    {
        if (typeOfPlants == TypeOfPlants.Flowers)
        {
            // Stays true only if no remaining count is above zero.
            bool flag = true;
            foreach (int i in currentGFLevel.timesToGrowFlowers)
            {
                if (i > 0)
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMessage("干得好!", "现在让我们来种些花朵/蔬菜吧");
                // ChangePlantType resets the timer value, and the countdown is stopped right
                // after, so that value is not lowered until StartTimer runs again.
                ChangePlantType(TypeOfPlants.Vegetables);
                StopTimerCoroutine();
                GameObject.Find("Canvas").transform.Find("GardeningFlowers/AnimationHolder/Body/CharacterHolder/AnimationHolder").GetComponent<Animator>().Play("CharacterHappyDeparting");
            }
        }
        else
        {
            bool flag = true;
            foreach (int i in currentGFLevel.timesToGrowVegetables)
            {
                if (i > 0)
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                GameObject.Find("Canvas").transform.Find("GardeningFlowers/AnimationHolder/Body/CharacterHolder/AnimationHolder").GetComponent<Animator>().Play("CharacterHappyDeparting");
                FinishLevel(true);
            }
        }
    }

    /// <summary>
    /// Sets the phase, redraws the goal row for it, hides both seed panels, and resets the lots and
    /// the timer value.
    /// </summary>
    public void ChangePlantType(TypeOfPlants type)
    {
        typeOfPlants = type;
        UpdateRequests(typeOfPlants);

        GameObject tools = GameObject.FindGameObjectWithTag("Tools");
        ResetSeedPanels();

        ResetGardeningFlowersLevel();
    }

    public void ResetSeedPanels()
    {
        GameObject tools = GameObject.FindGameObjectWithTag("Tools");
        tools.transform.Find("SeedsFlowers").gameObject.SetActive(false);
        tools.transform.Find("SeedsVegetables").gameObject.SetActive(false);
    }

    //Flower shop methods

    public void LoadFlowerShopLevel(int level)
    {
        // Always starts in basket Type1 with three orders. The timer text shows the level's time,
        // but this method does not start the countdown.
        levelNumber = level;
        levelType = LevelType.FlowerShop;
        activeBasketType = BasketType.Type1;
        currentFSLevel = flowerShopLevels[(level - 1)];
        timer = currentFSLevel.time;
        UpdateTimerText();
        numberOfFlowerShopOrders = 3;
        // Clears any order and creation left from an earlier run, then shows the order icon with
        // the count 3.
        ResetOrder();
        ResetCreation();
        UpdateOrderIcon();
        SoundManager.Instance.PlaySound(SoundManager.Instance.alert);

    }

    /// <summary>
    /// Does nothing if this type is already active. Otherwise the creation is moved before
    /// activeBasketType changes, because ChangeBasketOfCreation reads the old value to find the
    /// source.
    /// </summary>
    public void ChangeBasket(BasketType type)
    {
        if(activeBasketType != type)
        {
            ChangeBasketOfCreation();
            activeBasketType = type;
        }
    }

    /// <summary>
    /// Moves the creation from the active layout to the other one. Children active in the source
    /// are turned on by name in the target, the five named part sprites are copied, and every
    /// source child is hidden. Parts already active in the target stay active.
    /// </summary>
    public void ChangeBasketOfCreation()
    {
        Transform Type1 = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Made/Type1");
        Transform Type2 = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Made/Type2");

        if(activeBasketType == BasketType.Type1)
        {
            for (int i = 0; i < Type1.childCount; i++)
            {
                if (Type1.GetChild(i).gameObject.activeSelf)
                {
                    Type2.Find(Type1.GetChild(i).name).gameObject.SetActive(true);
                }
            }

            Type2.Find("Canvas").GetComponent<Image>().sprite = Type1.Find("Canvas").GetComponent<Image>().sprite;
            Type2.Find("Flowers").GetComponent<Image>().sprite = Type1.Find("Flowers").GetComponent<Image>().sprite;
            Type2.Find("Ribbon").GetComponent<Image>().sprite = Type1.Find("Ribbon").GetComponent<Image>().sprite;
            Type2.Find("Card").GetComponent<Image>().sprite = Type1.Find("Card").GetComponent<Image>().sprite;
            Type2.Find("Card2").GetComponent<Image>().sprite = Type1.Find("Card2").GetComponent<Image>().sprite;

            for (int i = 0; i < Type1.childCount; i++)
            {
                Type1.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < Type1.childCount; i++)
            {
                if (Type2.GetChild(i).gameObject.activeSelf)
                {
                    Type1.Find(Type2.GetChild(i).name).gameObject.SetActive(true);
                }
            }

            Type1.Find("Canvas").GetComponent<Image>().sprite = Type2.Find("Canvas").GetComponent<Image>().sprite;
            Type1.Find("Flowers").GetComponent<Image>().sprite = Type2.Find("Flowers").GetComponent<Image>().sprite;
            Type1.Find("Ribbon").GetComponent<Image>().sprite = Type2.Find("Ribbon").GetComponent<Image>().sprite;
            Type1.Find("Card").GetComponent<Image>().sprite = Type2.Find("Card").GetComponent<Image>().sprite;
            Type1.Find("Card2").GetComponent<Image>().sprite = Type2.Find("Card2").GetComponent<Image>().sprite;

            for (int i = 0; i < Type2.childCount; i++)
            {
                Type2.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every part of both layouts and the check button, leaving an empty creation.
    /// </summary>
    public void ResetCreation()
    {
        Transform Type1 = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Made/Type1");
        Transform Type2 = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Made/Type2");

        for (int i = 0; i < Type1.childCount; i++)
        {
            Type1.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < Type2.childCount; i++)
        {
            Type2.GetChild(i).gameObject.SetActive(false);
        }


        GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/CheckButton").gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides every part of the delivered basket shown on the character for the active basket type.
    /// </summary>
    public void ResetBasket()
    {
        Transform activeBasket;
        if (activeBasketType == BasketType.Type1)
        {
            activeBasket = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/CharacterHolder/AnimationHolder/Basket/Type1");
        }
        else
        {
            activeBasket = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/CharacterHolder/AnimationHolder/Basket/Type2");
        }
        for (int i = 0; i < activeBasket.childCount; i++)
        {
            activeBasket.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides all order parts, both order containers and the order icon; UpdateOrderIcon turns the
    /// icon back on.
    /// </summary>
    public void ResetOrder()
    {
        Transform Type1 = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Type1");
        for (int i = 0; i < Type1.childCount; i++)
        {
            Type1.GetChild(i).gameObject.SetActive(false);
        }
        Type1.gameObject.SetActive(false);

        Transform Type2 = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Type2");
        for (int i = 0; i < Type2.childCount; i++)
        {
            Type2.GetChild(i).gameObject.SetActive(false);
        }
        Type2.gameObject.SetActive(false);

       
        FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Icon").gameObject.SetActive(false);
    }

    public void GenerateOrder()
    {
        // The order's contents come from FlowerShopGenerateOrder on the Order object, which is
        // given the level number.
        FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order").GetComponent<FlowerShopGenerateOrder>().GenerateOrder(levelNumber);
    }

    /// <summary>
    /// Shows the number of orders left, for example "2" after one delivery.
    /// </summary>
    public void UpdateOrderIcon()
    {
        FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Icon").gameObject.SetActive(true);
        FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Icon/Text").GetComponent<Text>().text = numberOfFlowerShopOrders.ToString();
    }

    /// <summary>
    /// True when any active part of the current order shows this sprite; hidden parts never match.
    /// </summary>
    public bool CheckIfCorrectSpriteClicked(Sprite sprite)
    {
        Transform activeOrder;

        if (activeOrderType == BasketType.Type1)
        {
            activeOrder = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Type1");
        }
        else
        {
            activeOrder = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Type2");
        }

        for (int i = 0; i < activeOrder.childCount; i++)
        {
            if (activeOrder.GetChild(i).gameObject.activeSelf && activeOrder.GetChild(i).GetComponent<Image>().sprite == sprite)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Compares the creation with the order part by part, matching by child name. It returns with
    /// no effect at the first difference, so only a full match shows the check button.
    /// </summary>
    public void CheckIfCreationDone()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.flowers);
        Transform activeCreation;
        Transform activeOrder;

        if (activeOrderType == BasketType.Type1)
        {
            activeCreation = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Made/Type1");
            activeOrder = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Type1");
        }
        else
        {
            activeCreation = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Made/Type2");
            activeOrder = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Order/Type2");
        }

        for (int i = 0; i < activeOrder.childCount; i++)
        {
            string name = activeOrder.GetChild(i).gameObject.name;
            // An inactive order container means no order is showing, so nothing can count as
            // complete.
            if (!activeOrder.gameObject.activeSelf)
            {
                return;
            }
            if (activeOrder.GetChild(i).gameObject.activeSelf)
            {
                // Each active order part needs an active creation part of the same name with the
                // same sprite; extra creation parts that the order lacks do not block a match.
                if (!activeCreation.Find(name).gameObject.activeSelf)
                {
                    return;
                }
                if (activeCreation.Find(name).GetComponent<Image>().sprite != activeOrder.GetChild(i).GetComponent<Image>().sprite)
                {
                    return;
                }
            }
        }
        GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/CheckButton").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Sparkles").GetComponent<Animator>().SetTrigger("SparkleFlowerShop");
        SoundManager.Instance.PlaySound(SoundManager.Instance.particle);
        GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<TutorialScript>().StopAnimation();
        if (levelNumber == 1)
        {
            GlobalVariables.FSTutorialPass();
        }
        // With one order left, the countdown stops as soon as the last creation matches, so time
        // cannot run out while the check button is waiting.
        if(numberOfFlowerShopOrders == 1)
        {
            StopTimerCoroutine();
        }
    }

    /// <summary>
    /// Delivers the matched creation. It lowers the order count first, copies each creation sprite
    /// to the basket child at the same position, and shows the parts that were active. It then
    /// clears the order and the creation and checks for the end of the level. Starting from 3, the
    /// third delivery leaves 0 and finishes the level.
    /// </summary>
    public void CheckButtonClick()
    {
        numberOfFlowerShopOrders -= 1;
        Transform activeCreation;
        Transform activeOrder;
        Transform activeBasket;

        if (activeOrderType == BasketType.Type1)
        {
            activeCreation = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Made/Type1");
            activeBasket = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/CharacterHolder/AnimationHolder/Basket/Type1");
            // The Made and Basket layouts are paired by child index, so both need the same
            // children in the same order.
            for (int i = 0; i < activeCreation.childCount; i++)
            {
                activeBasket.GetChild(i).GetComponent<Image>().sprite = activeCreation.GetChild(i).GetComponent<Image>().sprite;
                if (activeCreation.GetChild(i).gameObject.activeSelf)
                {
                    activeBasket.GetChild(i).gameObject.SetActive(true);
                }
                
            }
         
        }
        else
        {
            activeCreation = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/Made/Type2");
            activeBasket = FindObjectOfType<Canvas>().transform.Find("FlowerShop/AnimationHolder/Body/CharacterHolder/AnimationHolder/Basket/Type2");
            for (int i = 0; i < activeCreation.childCount; i++)
            {
                activeBasket.GetChild(i).GetComponent<Image>().sprite = activeCreation.GetChild(i).GetComponent<Image>().sprite;
                if (activeCreation.GetChild(i).gameObject.activeSelf)
                {
                    activeBasket.GetChild(i).gameObject.SetActive(true);
                }
                
            }
        }
        GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/CharacterHolder/AnimationHolder").GetComponent<Animator>().Play("CharacterHappyDeparting");

        ResetOrder();
        // Runs after the decrement, so the icon shows the orders still left.
        UpdateOrderIcon();
        ResetCreation();
        CheckIfLevelDone();
    }

    public void CheckIfLevelDone()
    {
        // 0 or below finishes the level; on level 1 the shop tutorial is then marked passed, after
        // FinishLevel has saved progress.
        if(numberOfFlowerShopOrders <= 0)
        {
            FinishLevel(true);
            if (levelNumber == 1)
            {
                GlobalVariables.FSTutorialPass();
            }
        }
    }


    /// <summary>
    /// Common methods used in subscenes for measuring time
    /// </summary>

    public IEnumerator TimerCountdown()
    {
        // The timer is lowered before the first wait, so a start value of 60 shows 59 at once and
        // reaches 0 about 59 seconds later. A timer of 0 or less skips the loop and goes straight
        // to the time-up popup.
        while (timer > 0)
        {
            timer -= 1;
            UpdateTimerText();
            yield return new WaitForSeconds(1f);
        }
        // Only the shop and gardening modes send a character away; the time-up popup shows in
        // every mode.
        if (levelType == LevelType.FlowerShop)
        {
            GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/CharacterHolder/AnimationHolder").GetComponent<Animator>().Play("CharacterMadDeparting");
        }
        if (levelType == LevelType.GardeningFlowers)
        {
            GameObject.Find("Canvas").transform.Find("GardeningFlowers/AnimationHolder/Body/CharacterHolder/AnimationHolder").GetComponent<Animator>().Play("CharacterMadDeparting");
        }
        GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(GameObject.Find("Canvas").transform.Find("PopUps/PopUpTimeUp").gameObject);

    }

    /// <summary>
    /// Formats the time as minutes, " : ", and two-digit seconds, so 75 shows "1 : 15" and 65 shows
    /// "1 : 05". Does nothing when no object tagged Timer is in the scene.
    /// </summary>
    public void UpdateTimerText()
    {
        // This local named timer hides the field, so the field is reached as this.timer below.
        GameObject timer = GameObject.FindGameObjectWithTag("Timer");
        if (timer != null)
        {
            string minutes = (this.timer / 60).ToString();
            int seconds = this.timer % 60;
            string result = "";
            if (seconds < 10)
            {
                result = "0" + seconds;
            }
            else
            {
                result = seconds.ToString();
            }
            timer.transform.GetChild(0).GetComponent<Text>().text = minutes + " : " + result;
        }
    }

    /// <summary>
    /// The cleaning mode reloads its scene, while the other modes are set up again in the current
    /// scene through their Load method. The memory game has no branch.
    /// </summary>
    public void RestartLevel()
    {
        if (levelType == LevelType.CleaningGarden)
        {
            RestartCleaningGardenLevel();
        }
        else if (levelType == LevelType.GardenDecoration)
        {
            LoadGardenDecorationLevel(levelNumber);
        }
        else if (levelType == LevelType.GardeningFlowers)
        {
            LoadGardeningFlowersLevel(levelNumber);
        }
        else if (levelType == LevelType.FlowerShop)
        {
            LoadFlowerShopLevel(levelNumber);
        }
    }

    //Debug methods
    public void ResetMap()
    {
        // Clears progress and deletes all saved prefs, reloads every GlobalVariables value from
        // the empty prefs, then deletes prefs once more.
        GlobalVariables.unlockedLevels.Clear();
        GlobalVariables.finishedLevels.Clear();
        PlayerPrefs.DeleteAll();
        GlobalVariables.LoadFinished();
        GlobalVariables.LoadUnlockedLevelsFromPrefs();
        GlobalVariables.LoadNextToPlay();
        GlobalVariables.LoadMiniGameType();
        GlobalVariables.LoadLastFinished();
        GlobalVariables.LoadTutorialVars();
        PlayerPrefs.DeleteAll();
    }


    private bool systemBackPressedAppQuit;
    /// <summary>
    /// Acts when Escape is released, choosing the reaction by the active scene's name.
    /// </summary>
    public void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Scene activeSceceneName = SceneManager.GetActiveScene();
            switch (activeSceceneName.name)
            {
                case "Home":
                    // On Home, quitting is handed to SDKManager.Quit_UnityByType.
                    FindObjectOfType<SDKManager>().Quit_UnityByType();
                    break;
                case "Map":
                    SceneManager.LoadScene("Home");
                    break;
                case "MemoryGame":
                    GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(GameObject.Find("Canvas").transform.Find("PopUps/PopUpDialog").gameObject);
                    break;
                case "MiniGameFruitSlice":
                    GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(GameObject.Find("Canvas").transform.Find("PopUps/PopUpDialog").gameObject);
                    break;
                default:
                    // Level scenes ask before going back to the map, except decoration, which
                    // leaves at once.
                    if (levelType != LevelType.GardenDecoration)
                    {
                        GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(GameObject.Find("Canvas").transform.Find("PopUps/PopUpDialogBackToMap").gameObject);
                    }
                    else
                    {
                        // Subscribed before the load so ShowBackInterstitial runs when the map
                        // scene arrives. FinishLevel(false) marks the decoration level finished
                        // without the win popup, and it removes only onSceneLoaded, not this
                        // handler.
                        SceneManager.sceneLoaded += GameObject.Find("Canvas").GetComponent<MenuManager>().ShowBackInterstitial;
                        FinishLevel(false);
                        SceneManager.LoadScene("Map");
                    }
                    break;
            }
        }
    }
}
