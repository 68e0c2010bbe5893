/*
 * Spawns a level's enemies in three counted stages and then two closing waves from CreateEnd.
 * Update acts as the scheduler, starting one coroutine whenever the current stage's count is below
 * its Inspector limit and isMaking is clear. It resets the count and advances the stage when the
 * limit is matched exactly. Each coroutine raises enemyCount first, waits creationInterval
 * seconds, then spawns through the EnemySpawner and FormationFly components on this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv7_2 : MonoBehaviour
{
    /// <summary>
    /// Counts waves started in the current stage; reset to 0 on each stage change.
    /// </summary>
    private int enemyCount = 0;
    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Keeps only one wave coroutine pending, as Update would otherwise start one every frame.
    /// </summary>
    private bool isMaking = false; 
    private GameObject[] enemyGameObjects;

    public float creationInterval = 5f;

    /// <summary>
    /// Stage 4 runs two end waves, matching the two branches in CreateEnd.
    /// </summary>
    int enemyEndNum = 2;

    int StageNum = 1;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<EnemySpawner>().asteroidIn(10);
    }

    // Update is called once per frame
    void Update()
    {
        // Example: maxEnemysInScene3 = 0 makes stage 3 end on its first frame, since 0 equals the
        // limit at once.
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
                // Once both end waves have started, stage 4 keeps failing this test and stays
                // idle.
                if (enemyCount < enemyEndNum && !isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnd());
                    }
                break;
        }
    }

    private IEnumerator CreateEnemy()
    {
        // Raised before the delay so that Update sees the wave as taken while it waits.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes its upper bound, giving 1 to 8 and 1 to 4, so every case
        // below can be drawn.
        int enemyNum = Random.Range(1,9);
        int enemyGroup = Random.Range(1,5);
        
        switch (enemyNum){
            case 1:
                GetComponent<EnemySpawner>().Spawn_mb3();
                break;
            case 2:
                GetComponent<EnemySpawner>().Spawn_mb2();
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

        // The next wave can only be started by Update after this flag clears.
        isMaking = false;
    }

    private IEnumerator CreateEnd(){
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // The count holds still through the wait, so 1 marks the first end wave and 2 the second.
        if (enemyCount == 1){
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2){
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }


}
