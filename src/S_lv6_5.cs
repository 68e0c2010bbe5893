/*
 * Drives a level's enemy waves from Update through three counted stages and then a closing stage
 * that calls CreateEnd. Update starts one coroutine at a time, guarded by isMaking. Each coroutine
 * raises enemyCount before waiting creationInterval seconds, then spawns and clears the flag.
 * Update compares the count with the stage's Inspector limit to reset it and move on. In the third
 * closing wave the assigned finalBoss object is switched on, and EnemySpawner and FormationFly
 * must be on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv6_5 : MonoBehaviour
{
    /// <summary>
    /// Per-stage wave counter, set back to 0 when the stage changes; in stage 4 it numbers the end
    /// waves.
    /// </summary>
    private int enemyCount = 0;
    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Set when a wave coroutine starts and cleared when it ends; it keeps waves strictly one after
    /// another.
    /// </summary>
    private bool isMaking = false; 
    private GameObject[] enemyGameObjects;
    /// <summary>
    /// Must be assigned in the Inspector, since CreateEnd calls SetActive on it without a check.
    /// </summary>
    public GameObject finalBoss;

    public float creationInterval = 5f;

    /// <summary>
    /// Matches the three branches in CreateEnd; a higher value would start waves that spawn
    /// nothing.
    /// </summary>
    int enemyEndNum = 3;

    int StageNum = 1;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<EnemySpawner>().asteroidIn(12);
    }

    // Update is called once per frame
    void Update()
    {
        // Advancing needs exact equality with the limit. Example: with maxEnemysInScene2 = 2, the
        // second coroutine makes the count 2, and the next frame resets it and selects stage 3
        // while that wave may still be waiting.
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
                // Both tests are combined here, so stage 4 starts waves until enemyEndNum is
                // reached and then stays idle.
                if (enemyCount < enemyEndNum && !isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnd());
                    }
                break;
        }
    }

    private IEnumerator CreateEnemy()
    {
        // Incremented before the delay so that the stage limit counts waves started, not waves
        // spawned.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        int enemyNum = Random.Range(1,8);
        // The enemy pick and the formation pick are independent, so one wave can combine any enemy
        // case with any of the four formations.
        int enemyGroup = Random.Range(1,5);
        
        switch (enemyNum){
            case 1:
                GetComponent<EnemySpawner>().Spawn_mb3();
                break;
            case 2:
                GetComponent<EnemySpawner>().Spawn_sr(65);
                break;
            case 3:
                GetComponent<EnemySpawner>().Spawn_Small4(65);
                break;
            case 4:
                GetComponent<EnemySpawner>().Spawn_mb5();
                break;
            case 5:
                GetComponent<EnemySpawner>().Spawn_Small3(65);
                break;
            case 6:
                GetComponent<EnemySpawner>().Spawn_Small2(65);
                break;
            case 7:
                GetComponent<EnemySpawner>().Spawn_Small5(65);
                break;
            case 8:
                GetComponent<EnemySpawner>().Spawn_Small7(65);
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

        // Releasing the flag last means Update cannot start the next wave until both spawn calls
        // have run.
        isMaking = false;
    }

    private IEnumerator CreateEnd(){
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // The count is stable across the wait because isMaking holds off Update, so it marks which
        // end wave this is.
        if (enemyCount == 1){
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2){
            GetComponent<EnemySpawner>().Spawn_mb2();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3){
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<EnemySpawner>().Spawn_mb3();
            // Reached only on the third end wave, after that wave's other spawns.
            finalBoss.SetActive(true);
        }
        isMaking = false;
    }


}
