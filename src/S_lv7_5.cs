/*
 * Sequences a level's enemies through three counted stages and a closing stage that ends by
 * switching on finalBoss. Update starts CreateEnemy waves one at a time, using isMaking as a
 * guard, until each stage's Inspector limit is matched; it then resets enemyCount and advances. In
 * stage 4, CreateEnd runs three times, choosing its spawns from the count. Every wave waits
 * creationInterval seconds before calling EnemySpawner and FormationFly methods on this
 * GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv7_5 : MonoBehaviour
{
    /// <summary>
    /// Waves started in the current stage; zeroed at each stage change and read by CreateEnd as the
    /// wave number.
    /// </summary>
    private int enemyCount = 0;
    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Stops Update from starting a new wave while one is still waiting or spawning.
    /// </summary>
    private bool isMaking = false; 
    private GameObject[] enemyGameObjects;
    /// <summary>
    /// Must be assigned in the Inspector, since the third closing wave calls SetActive on it
    /// directly.
    /// </summary>
    public GameObject finalBoss;

    public float creationInterval = 5f;

    /// <summary>
    /// Matches the three branches of CreateEnd.
    /// </summary>
    int enemyEndNum = 3;

    int StageNum = 1;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<EnemySpawner>().asteroidIn(8);
    }

    // Update is called once per frame
    void Update()
    {
        // Example: with maxEnemysInScene1 = 1, the first wave makes the count 1. The next frame
        // moves to stage 2, and stage 2's first wave starts only after that wave clears isMaking.
        switch (StageNum) {
            case 1:
                if (enemyCount < maxEnemysInScene1){
                    if (!isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene1){
                    enemyCount = 0;
                    StageNum = 2;

                }
                break;

            case 2:
                if (enemyCount < maxEnemysInScene2){
                    if (!isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene2){
                    enemyCount = 0;
                    StageNum = 3;

                }
                break;
            
            case 3:
                if (enemyCount < maxEnemysInScene3){
                    if (!isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene3){
                    enemyCount = 0;
                    StageNum = 4;

                }
                break;

            case 4:
                // After the third closing wave starts, this stage stays idle for the rest of the
                // level.
                if (enemyCount < enemyEndNum && !isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnd());
                    }
                break;
        }
    }

    private IEnumerator CreateEnemy()
    {
        // Counted at the start so the stage can end as soon as its last wave is claimed.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes its upper bound, so the two draws give 1 to 8 and 1 to 4,
        // covering every case.
        int enemyNum = Random.Range(1,9);
        int enemyGroup = Random.Range(1,5);
        
        switch (enemyNum){
            case 1:
                GetComponent<EnemySpawner>().Spawn_mb3();
                break;
            case 2:
                GetComponent<EnemySpawner>().Spawn_mb7();
                break;
            case 3:
                GetComponent<EnemySpawner>().Spawn_Small4(90);
                break;
            case 4:
                GetComponent<EnemySpawner>().Spawn_mb6();
                break;
            case 5:
                GetComponent<EnemySpawner>().Spawn_Small3(90);
                break;
            case 6:
                GetComponent<EnemySpawner>().Spawn_Small2(90);
                break;
            case 7:
                GetComponent<EnemySpawner>().Spawn_Small5(180);
                break;
            case 8:
                GetComponent<EnemySpawner>().Spawn_Small7(180);
                break;
        }

        switch (enemyGroup){
            case 1:
                GetComponent<FormationFly>().Sr_Team3();
                break;
            case 2:
                GetComponent<FormationFly>().Sr2_Team3();
                break;
            case 3:
                GetComponent<FormationFly>().Sr_Team5();
                break;
            case 4:
                GetComponent<FormationFly>().Sr2_Team5();
                break;
        }

        // Releasing the guard last keeps the two spawn calls of one wave ahead of the next wave.
        isMaking = false;
    }

    private IEnumerator CreateEnd(){
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // isMaking holds off new waves during the wait, so the count here is this wave's number.
        if (enemyCount == 1){
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2){
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3){
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Sr2_Team5();
            // This runs on the last closing wave, after that wave's formation spawns.
            finalBoss.SetActive(true);
        }
        isMaking = false;
    }


}
