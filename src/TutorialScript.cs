/*
 * Drives the tutorial's Animator through named triggers. Every method returns at once when Hide is
 * set, so a hidden tutorial never plays or stops anything. PlayAnimation with a level type steps
 * through that level's trigger list, one trigger per call. The string overload and StopAnimation
 * set a single trigger directly, and FSCheckMissing points at flower-shop parts that are not yet
 * shown.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

    public string[] animationTriggersCleaningGarden;
    public string[] animationTriggersGardeningFlowers;

    /// <summary>
    /// One index serves both trigger lists and only grows; once it passes the end of the list in
    /// use, calls do nothing.
    /// </summary>
    private int currentTriggerIndex;
    private Animator anim;
    public bool Hide;

    void Awake()
    {
        // With Hide set, anim stays null.
        if (Hide)
            return;
        currentTriggerIndex = 0;
        anim = GetComponent<Animator>();
    }

    public void PlayAnimation(LevelType levelType)
    {
        if (Hide)
            return;
        Debug.Log("PLAY TUT ANIMATION");
        switch (levelType)
        {
            case LevelType.CleaningGarden:
                if (animationTriggersCleaningGarden.Length > currentTriggerIndex)
                {
                    anim.SetTrigger(animationTriggersCleaningGarden[currentTriggerIndex++]);
                }
                break;
            case LevelType.GardeningFlowers:
                if(animationTriggersGardeningFlowers.Length > currentTriggerIndex)
                {
                    anim.SetTrigger(animationTriggersGardeningFlowers[currentTriggerIndex++]);
                }
                break;
        }
    }

    public void FSCheckMissing()
    {
        if (Hide)
            return;
        // Checks Canvas, Flowers and Ribbon under Type1 in that order and sets a trigger for each
        // inactive one, so several triggers can be set in one call.
        if (!GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Made/Type1/Canvas").gameObject.activeSelf)
            GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<Animator>().SetTrigger("canvas");
        if (!GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Made/Type1/Flowers").gameObject.activeSelf)
            GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<Animator>().SetTrigger("flowers");
        if (!GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Made/Type1/Ribbon").gameObject.activeSelf)
            GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<Animator>().SetTrigger("ribbon");
    }

    public void PlayAnimation(string trigger)
    {
        if (Hide)
            return;
        if (anim != null)
        {
            anim.SetTrigger(trigger);
        }
    }

    public void StopAnimation()
    {
        if (Hide)
            return;
        if (anim != null)
        {
            // none is the trigger used to stop; it is set only when Awake found an Animator.
            anim.SetTrigger("none");
        }
    }
}
