using UnityEngine;
using UnityEngine.EventSystems;

public class SeedButtonToggle : MonoBehaviour, IPointerClickHandler
{
    // Reference to the total seed panels
    public GameObject[] seedPanels; 
    
    // Called when the button is clicked
    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonClick);

        GetComponent<Animator>().SetTrigger("Pressed");

        // Both checks are separate, so only the panel matching the current plant type is flipped.
        // The panels are found by name among this button's siblings, so renaming them breaks the
        // toggle.
        if (GameManager.instance.typeOfPlants == TypeOfPlants.Flowers)
        {
            // Toggle the visibility of the panel containing flowers
            transform.parent.Find("SeedsFlowers").gameObject.SetActive(!transform.parent.Find("SeedsFlowers").gameObject.activeSelf);
        }

        if (GameManager.instance.typeOfPlants == TypeOfPlants.Vegetables)
        {
            // Toggle the visibility of the panel containing vegetables
            transform.parent.Find("SeedsVegetables").gameObject.SetActive(!transform.parent.Find("SeedsVegetables").gameObject.activeSelf);
        }

        // Until the gardening tutorial is passed, each click also sends "none" to the tutorial
        // animation.
        if (!GlobalVariables.GFTutorialPassed)
        {
            GameObject.Find("Canvas").transform.Find("GardeningFlowers/AnimationHolder/Body/Tutorial").GetComponent<TutorialScript>().PlayAnimation("none");
        }
    }
}
