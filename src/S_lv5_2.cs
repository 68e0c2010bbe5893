/*
 * Runs one scene's enemy spawning from Update as a sequence of stages: three stages of random
 * waves, then a stage of scripted ending waves. On each frame, if the current stage's quota is not
 * yet met and no wave is pending, Update sets isMaking and starts CreateEnemy. CreateEnemy counts
 * the wave, waits, then calls one EnemySpawner method and one FormationFly method picked at
 * random. When the count reaches the quota, it is reset and the next stage begins. Both components
 * are fetched with GetComponent from this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv5_2 : MonoBehaviour
{
    /// <summary>
    /// Waves started in the current stage. It is raised at the start of each coroutine, before that
    /// coroutine's delay, and set back to 0 on every stage change.
    /// </summary>
    private int enemyCount;

    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// True from the moment Update starts a coroutine until that coroutine ends, so at most one
    /// wave is ever pending.
    /// </summary>
    private bool isMaking;

    private GameObject[] enemyGameObjects;

    /// <summary>
    /// Delay in seconds before each wave spawns. With 5 and a stage-1 quota of 3, waves appear at
    /// about 5, 10 and 15 seconds.
    /// </summary>
    public float creationInterval = 5f;
    /// <summary>
    /// How many times stage 4 runs CreateEnd.
    /// </summary>
    private int enemyEndNum = 2;

    private int StageNum = 1;
    void Start()
    {

    }

    void Update()
    {
        switch (StageNum)
        {
            case 1:
                if (enemyCount < maxEnemysInScene1)
                {
                    if (!isMaking)
                    {
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene1)
                {
                    // The count reaches the quota as soon as the last wave's coroutine starts, so
                    // the stage can switch while that wave is still waiting; the new stage starts
                    // nothing until isMaking clears. A quota of 0 advances at once, and a negative
                    // quota matches neither branch, so the stage never advances.
                    enemyCount = 0;
                    StageNum = 2;
                }
                break;
            case 2:
                if (enemyCount < maxEnemysInScene2)
                {
                    if (!isMaking)
                    {
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene2)
                {
                    enemyCount = 0;
                    StageNum = 3;
                }
                break;
            case 3:
                if (enemyCount < maxEnemysInScene3)
                {
                    if (!isMaking)
                    {
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene3)
                {
                    enemyCount = 0;
                    StageNum = 4;
                }
                break;
            case 4:
                // Stage 4 has no next stage: once enemyCount reaches enemyEndNum, Update does
                // nothing more.
                if (enemyCount < enemyEndNum && !isMaking)
                {
                    isMaking = true;
                    StartCoroutine(CreateEnd());
                }
                break;

        }

    }

    IEnumerator CreateEnemy()
    {
        // Counting before the yield lets Update see the new total on the next frame, while
        // isMaking stops a second start.
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes its upper bound, so enemyNum is 1 to 6 and enemyGroup is 1
        // to 4.
        int enemyNum = Random.Range(1, 7);
        int enemyGroup = Random.Range(1, 5);
        switch (enemyNum)
        {
            case 1:
                GetComponent<EnemySpawner>().Spawn_mb3();
                break;
            case 2:
                GetComponent<EnemySpawner>().Spawn_sr(50);
                break;
            case 3:
                GetComponent<EnemySpawner>().Spawn_Small4(50);
                break;
            case 4:
                GetComponent<EnemySpawner>().Spawn_mb2();
                break;
            case 5:
                GetComponent<EnemySpawner>().Spawn_Small3(50);
                break;
            case 6:
                GetComponent<EnemySpawner>().Spawn_Small2(50);
                break;
            case 7:
                GetComponent<EnemySpawner>().Spawn_Small5(50);
                break;
            case 8:
                GetComponent<EnemySpawner>().Spawn_Small7(50);
                break;
        }
        switch (enemyGroup)
        {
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
        // The flag clears only after both calls, so the next wave can start no sooner than the
        // following Update.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Because isMaking blocks other starts, enemyCount does not change during the wait: the
        // first run takes this branch and the second run takes the next.
        if (enemyCount == 1)
        {
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<EnemySpawner>().Spawn_mb2();
            GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }
}
