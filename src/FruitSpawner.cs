using UnityEngine;

/// <summary>
/// On FruitSpawner: every interval seconds makes a fruit, as its own child, at a random place in
/// an areaSize area centred on itself, and removes it after lifetime seconds. It works in Update,
/// so StopwatchScript stops it by disabling this component.
/// </summary>
public class FruitSpawner : MonoBehaviour
{
    public Sprite[] fruits;
    public Vector2 areaSize;
    public float interval;
    public float lifetime;

    private float elapsed;

    private void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= interval)
        {
            elapsed -= interval;
            GameObject fruit = new GameObject("Fruit");
            fruit.AddComponent<SpriteRenderer>().sprite = fruits[Random.Range(0, fruits.Length)];
            fruit.transform.SetParent(transform);
            fruit.transform.position = transform.position + new Vector3(
                Random.Range(-areaSize.x / 2, areaSize.x / 2),
                Random.Range(-areaSize.y / 2, areaSize.y / 2),
                0);
            Destroy(fruit, lifetime);
        }
    }
}
