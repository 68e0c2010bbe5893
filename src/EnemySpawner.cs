/*
 * Spawns enemies at spawn points the main camera cannot currently see. Every public Spawn method
 * repeats the same steps: it projects each entry of spawnPoints to screen pixels, keeps the ones
 * outside the screen rectangle, picks one at random, and instantiates a fixed slot of unitsPrefabs
 * there with identity rotation. Most of them first write a health value onto the prefab itself,
 * and one also writes a fire rate, so the clone starts with those values. asteroidIn instead
 * configures the asteroid object and switches it on.
 */
using System.Collections;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    /// <summary>
    /// Candidate world positions. A point qualifies only if its screen projection lies outside the
    /// screen rectangle at the moment of the call.
    /// </summary>
    public Transform[] spawnPoints;
    /// <summary>
    /// Used by fixed slots. Slots 0 to 4 and 6 to 8 get a health value before spawning, and slot 2
    /// also gets a fire rate. Slots 9 to 15 are spawned unchanged, so the array needs at least 16
    /// entries for every method to work.
    /// </summary>
    public GameObject[] unitsPrefabs;
    public GameObject[] bossPrefabs;
    /// <summary>
    /// Must carry a SpawnPoint component, because asteroidIn reads it from this object.
    /// </summary>
    public GameObject asteroid;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Sets the SpawnPoint interval before activating the object, so the new interval is already in
    /// place when it becomes active. SetActive(true) on an object that is already active does
    /// nothing more, so a repeat call only updates the interval.
    /// </summary>
    public void asteroidIn(float InTime)
    {
        asteroid.GetComponent<SpawnPoint>().timeBetweenSpawns = InTime;
        asteroid.SetActive(true);
    }

    public void Spawn_sr(int health)
    {
        Vector3 screenPoint;
        // Screen rectangle in pixels. Rect.Contains on a Vector3 tests only x and y, so the
        // projected depth is ignored. xMax is exclusive, so a point at exactly x = Screen.width
        // counts as outside.
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        // Collects the off-screen spawn points. It is rebuilt on every call, so the choice
        // reflects where the camera is right now.
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            // Gives pixel coordinates for the current Camera.main, which must exist when the
            // method is called.
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        // The int overload of Random.Range excludes the upper bound, so with 3 off-screen points
        // the index is 0, 1 or 2. At least one point must be off screen: with none, Count is 0,
        // Range returns 0, and blank[0] is out of range.
        int index = Random.Range(0, blank.Count);
        // Writes to the prefab, not to a spawned copy. Instantiate clones the prefab with this
        // value, and the prefab keeps it until the next call writes over it.
        unitsPrefabs[0].GetComponent<Health>().health = health;
        // ArrayList stores plain objects, so the entry is cast back to Transform to read its
        // position.
        Instantiate(unitsPrefabs[0], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_EnemyGo(int health)
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Same off-screen choice as Spawn_sr, spawning slot 8 with the given health.
        unitsPrefabs[8].GetComponent<Health>().health = health;
        Instantiate(unitsPrefabs[8], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_Small4(int health)
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);
               
            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 1, with the health written to the prefab before cloning.
        unitsPrefabs[1].GetComponent<Health>().health = health;
        Instantiate(unitsPrefabs[1], (blank[index] as Transform).position, Quaternion.identity);
    }


    public void Spawn_Small1(int health, float Firerate)
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 2 must carry both Health and Enemy01Ctrl.
        unitsPrefabs[2].GetComponent<Health>().health = health;
        // Also set on the prefab, so the new enemy's Enemy01Ctrl starts with this firerate. Later
        // spawns of slot 2 through other paths would inherit it too.
        unitsPrefabs[2].GetComponent<Enemy01Ctrl>().firerate = Firerate;
        Instantiate(unitsPrefabs[2], (blank[index] as Transform).position, Quaternion.identity);
    }


    public void Spawn_Small2(int health)
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();


        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 3, with the health written to the prefab before cloning.
        unitsPrefabs[3].GetComponent<Health>().health = health;
        Instantiate(unitsPrefabs[3], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_Small3(int health)
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();


        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 4, with the health written to the prefab before cloning.
        unitsPrefabs[4].GetComponent<Health>().health = health;
        Instantiate(unitsPrefabs[4], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_Small5(int health)
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();


        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 6, with the health written to the prefab before cloning.
        unitsPrefabs[6].GetComponent<Health>().health = health;
        Instantiate(unitsPrefabs[6], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_Small7(int health)
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();


        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 7, with the health written to the prefab before cloning.
        unitsPrefabs[7].GetComponent<Health>().health = health;
        Instantiate(unitsPrefabs[7], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_mb1()
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slots 9 to 15 are spawned by Spawn_mb1 to Spawn_mb7, which take no arguments, so each
        // clone starts with whatever values its prefab currently holds.
        Instantiate(unitsPrefabs[9], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_mb2()
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 10, spawned unchanged.
        Instantiate(unitsPrefabs[10], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_mb3()
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 11, spawned unchanged.
        Instantiate(unitsPrefabs[11], (blank[index] as Transform).position, Quaternion.identity); 
    }

    public void Spawn_mb4()
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 12, spawned unchanged.
        Instantiate(unitsPrefabs[12], (blank[index] as Transform).position, Quaternion.identity); 
    }

    public void Spawn_mb5()
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 13, spawned unchanged.
        Instantiate(unitsPrefabs[13], (blank[index] as Transform).position, Quaternion.identity);
    }

    public void Spawn_mb6()
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 14, spawned unchanged.
        Instantiate(unitsPrefabs[14], (blank[index] as Transform).position, Quaternion.identity); 
    }

    public void Spawn_mb7()
    {
        Vector3 screenPoint;
        Rect onScreen = new Rect(0, 0, Screen.width, Screen.height);
        ArrayList blank = new ArrayList();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            screenPoint = Camera.main.WorldToScreenPoint(spawnPoints[i].position);
            if (!onScreen.Contains(screenPoint))
            {
                blank.Add(spawnPoints[i]);

            }
        }
        int index = Random.Range(0, blank.Count);
        // Slot 15 is the highest index used, which sets the minimum length of unitsPrefabs.
        Instantiate(unitsPrefabs[15], (blank[index] as Transform).position, Quaternion.identity);
    }
}
