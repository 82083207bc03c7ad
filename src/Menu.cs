using UnityEngine;

/// <summary>
/// Wraps the Animator's IsOpen parameter so that menus animate in and out when it is set.
/// </summary>
public class Menu : MonoBehaviour
{
    private Animator _animtor; //now its private, but with public getters and setters

    public bool IsOpen
    {
        get
        {
            return _animtor.GetBool("IsOpen"); 
        }
        set
        {
            _animtor.SetBool("IsOpen", value);
        }



    }
    public void Awake()
    {
        _animtor = GetComponent<Animator>();

        //set rectTransform to cover whole screen size
        RectTransform rect = GetComponent<RectTransform>();
        // Zero offsets make the rect fill its anchors, so it covers the whole screen when anchored
        // edge to edge.
        Vector2 rec2 = new Vector2(0, 0);
        rect.offsetMin = rec2;
        rect.offsetMax = rec2;
    }
    public void ResetObject() //used for popupMenu transition
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Does nothing when no active object has that name, because GameObject.Find only finds active
    /// objects.
    /// </summary>
    public void DisableObject(string gameObjectName) //used for popupMenu transition
    {
        GameObject popObj = GameObject.Find(gameObjectName);
        //if object isnt null
        if (popObj != null)
        {
            //if object is activatet
            if (popObj.activeSelf)
            {
                popObj.SetActive(false);
            }

        }
    }


}
