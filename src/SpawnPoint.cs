using UnityEngine;

/// <summary>
/// While active, instantiates its prefab at its own position every timeBetweenSpawns seconds.
/// </summary>
public class SpawnPoint : MonoBehaviour
{
    public GameObject prefab;
    public float timeBetweenSpawns;
    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= timeBetweenSpawns)
        {
            timer = 0;
            Instantiate(prefab, transform.position, Quaternion.identity);
        }
    }
}
