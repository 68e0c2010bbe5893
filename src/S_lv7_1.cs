/*
 * Schedules a level's enemies across three counted stages and a final stage that runs one
 * CreateEnd wave. Update checks the shared enemyCount and isMaking each frame. It starts a
 * coroutine whenever the current stage is under its limit and no wave is pending, and resets the
 * count and advances when the limit is hit exactly. Each coroutine raises the count, waits
 * creationInterval seconds, then calls an EnemySpawner method and a FormationFly formation on the
 * same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv7_1 : MonoBehaviour
{
    /// <summary>
    /// Waves started in the current stage, zeroed on each stage change.
    /// </summary>
    private int enemyCount = 0;
    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Guards against overlapping waves, since Update runs every frame while a coroutine waits for
    /// seconds.
    /// </summary>
    private bool isMaking = false; 
    private GameObject[] enemyGameObjects;

    public float creationInterval = 5f;

    /// <summary>
    /// With a value of 1, only the first branch of CreateEnd is ever used.
    /// </summary>
    int enemyEndNum = 1;

    int StageNum = 1;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<EnemySpawner>().asteroidIn(10);
    }

    // Update is called once per frame
    void Update()
    {
        // Example: at creationInterval = 5 and maxEnemysInScene1 = 4, stage 1 needs about 20
        // seconds. The stage changes as soon as the fourth wave starts, and that wave still spawns
        // before stage 2's first one.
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
                // After the single end wave starts, this condition stays false and the level
                // spawns nothing further.
                if (enemyCount < enemyEndNum && !isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnd());
                    }
                break;
        }
    }

    private IEnumerator CreateEnemy()
    {
        // The count moves before the delay, so the stage limit is reached when the last wave
        // starts rather than when it spawns.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // Random.Range with integers excludes its upper bound, giving 1 to 8 here and 1 to 4
        // below, one value for each case.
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

        // Clearing the flag after both spawns lets the next frame's Update schedule another wave.
        isMaking = false;
    }

    private IEnumerator CreateEnd(){
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // isMaking keeps the count fixed during the wait, so it is 1 here on the only end wave.
        if (enemyCount == 1){
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }


}
