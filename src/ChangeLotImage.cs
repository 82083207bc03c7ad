using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On each lot, beside its Image: the lot's stage and the tool it expects next. A lot goes Showel,
/// Rake, Seeds, Water, Fertilizer, ReapingHook. GameManager resets lots that may never have been
/// active, so the Image is looked up on each use.
/// </summary>
public class ChangeLotImage : MonoBehaviour
{
    public ToolType expectedToolType;

    public Sprite emptyLotSprite;
    public Sprite dugLotSprite;
    public Sprite rakedLotSprite;
    public Sprite seededLotSprite;
    public Sprite wateredLotSprite;

    /// <summary>
    /// Set by LotDrop when a seed is dropped: the grown plant, and the seed's icon that the goal
    /// row shows.
    /// </summary>
    public Sprite fullGrownPlantSprite;
    public Sprite fullGrownPlantSeedSprite;

    /// <summary>
    /// Shows what the expected tool has just done and expects the next tool. LotDrop itself moves
    /// Showel on to Rake.
    /// </summary>
    public void ChangeImage()
    {
        Image image = GetComponent<Image>();
        switch (expectedToolType)
        {
            case ToolType.Showel:
                image.sprite = dugLotSprite;
                break;
            case ToolType.Rake:
                image.sprite = rakedLotSprite;
                expectedToolType = ToolType.Seeds;
                break;
            case ToolType.Seeds:
                image.sprite = seededLotSprite;
                expectedToolType = ToolType.Water;
                break;
            case ToolType.Water:
                image.sprite = wateredLotSprite;
                expectedToolType = ToolType.Fertilizer;
                break;
            case ToolType.Fertilizer:
                image.sprite = fullGrownPlantSprite;
                expectedToolType = ToolType.ReapingHook;
                break;
        }
        if (!GlobalVariables.GFTutorialPassed)
            GameObject.Find("Canvas").transform.Find("GardeningFlowers/AnimationHolder/Body/Tutorial").GetComponent<TutorialScript>().PlayAnimation(LevelType.GardeningFlowers);
    }

    /// <summary>
    /// Reaping: counts the plant towards the goal, passes the gardening tutorial and empties the
    /// lot.
    /// </summary>
    public void CollectPlantProduct()
    {
        GameManager.instance.RegisterFullGrowth(fullGrownPlantSeedSprite);
        if (!GlobalVariables.GFTutorialPassed)
            GlobalVariables.GFTutorialPass();
        ResetLot();
    }

    public void ResetLot()
    {
        GetComponent<Image>().sprite = emptyLotSprite;
        expectedToolType = ToolType.Showel;
    }
}
