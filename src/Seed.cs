using UnityEngine;

/// <summary>
/// On each seed button: the plant a lot grows from this seed.
/// </summary>
public class Seed : MonoBehaviour
{
    public Sprite GrownPlantSprite;
}
