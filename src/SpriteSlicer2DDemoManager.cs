using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fruit-slice mini-game, on FruitSliceController: while the pointer is held, every fruit its
/// path passes near is sliced for one point. At time-up StopwatchScript disables this and calls
/// UnlockLevelIfEnoughPoints.
/// </summary>
public class SpriteSlicer2DDemoManager : MonoBehaviour
{
    public static SpriteSlicer2DDemoManager instance;
    /// <summary>
    /// Set by StartMiniGame before the scene loads.
    /// </summary>
    public static int levelToUnlock;
    public static int pointsToScore;

    public Text pointsText;
    /// <summary>
    /// How near the pointer's path a fruit's position must pass to be sliced, in world units.
    /// </summary>
    public float slicingReach;

    private int points;
    /// <summary>
    /// The pointer's world position in the last frame; a fresh press starts its path where it is pressed.
    /// </summary>
    private Vector2 lastPosition;

    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        Vector2 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            lastPosition = position;
        }
        if (Input.GetMouseButton(0))
        {
            // Destroy takes effect at the end of the frame, so the children stay put while this
            // loop runs.
            foreach (Transform fruit in GameObject.Find("FruitSpawner").transform)
            {
                if (DistanceToPath((Vector2)fruit.position, lastPosition, position) <= slicingReach)
                {
                    Destroy(fruit.gameObject);
                    points++;
                    SoundManager.Instance.PlaySound(SoundManager.Instance.sliceFruit);
                    SoundManager.Instance.PlaySound(SoundManager.Instance.splashFruit);
                    pointsText.text = points.ToString();
                }
            }
        }
        lastPosition = position;
    }

    /// <summary>
    /// Distance from point to the segment from..to; a pointer that has not moved is a point.
    /// </summary>
    private static float DistanceToPath(Vector3 point, Vector3 from, Vector3 to)
    {
        Vector3 path = to - from;
        float t = path.sqrMagnitude > 0 ? System.Math.Clamp(Vector3.Dot(point - from, path) / path.sqrMagnitude, 0f, 1f) : 0f;
        return Vector3.Distance(point, from + path * t);
    }

    public void UnlockLevelIfEnoughPoints()
    {
        MenuManager menuManager = GameObject.Find("Canvas").GetComponent<MenuManager>();
        if (points >= pointsToScore)
        {
            GameManager.instance.UnlockLevel(levelToUnlock);
            menuManager.ShowPopUpMessage("恭喜过关!", "关卡解锁成功!");
        }
        else
        {
            menuManager.ShowPopUpMenu(menuManager.transform.Find("PopUps/PopUpTimeUp").gameObject);
        }
    }
}
