/*
 * Spawns a comet at cometSpawnPos at random delays of 1 to 6 seconds; each spawn schedules the
 * next, so spawning repeats indefinitely.
 */
using UnityEngine;

public class CometSpawn : MonoBehaviour
{
    public GameObject comet;
    public Transform cometSpawnPos;

    void Start()
    {
        Invoke("cometFire", Random.Range(1f, 6f));
    }

    void cometFire()
    {
        Instantiate(comet, cometSpawnPos.position, Quaternion.identity);
        Invoke("cometFire", Random.Range(1f, 6f));
    }

}
