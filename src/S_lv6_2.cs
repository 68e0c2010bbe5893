/*
 * Spawns enemies for this scene from Update in four stages: three of random waves, then two
 * scripted ending waves picked by count. Each wave coroutine increments enemyCount, waits
 * creationInterval seconds, calls EnemySpawner and FormationFly on this GameObject, then clears
 * isMaking. Update only starts a wave when isMaking is false. Reaching a stage's quota resets the
 * count and moves StageNum on. The random draw has seven choices and passes 65 to the sized spawn
 * calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv6_2 : MonoBehaviour
{
    /// <summary>
    /// Per-stage wave count. It rises at each coroutine's start and drops to 0 when StageNum
    /// advances.
    /// </summary>
    private int enemyCount;

    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Set by Update before starting a coroutine and cleared by the coroutine at its end, so waves
    /// never overlap.
    /// </summary>
    private bool isMaking;

    private GameObject[] enemyGameObjects;

    /// <summary>
    /// Seconds each wave waits. With 5, two ending waves appear roughly 5 and 10 seconds into stage
    /// 4.
    /// </summary>
    public float creationInterval = 5f;
    /// <summary>
    /// Scripted waves in stage 4.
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
                    // Equality holds as soon as the last wave starts, so the next stage may begin
                    // while that wave waits, and its first wave starts once isMaking clears. A
                    // negative quota never matches.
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
                // Both conditions are needed so the two ending waves run in order and then stop.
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
        // Incrementing before yielding lets Update see the quota on the next frame.
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes its upper bound, so enemyNum is 1 to 7 and enemyGroup is 1
        // to 4.
        int enemyNum = Random.Range(1, 8);
        int enemyGroup = Random.Range(1, 5);
        switch (enemyNum)
        {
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
                GetComponent<EnemySpawner>().Spawn_mb4();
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
        // Released only after both calls, letting Update start the next wave later.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Only one coroutine runs at a time, so enemyCount is unchanged across the wait: run 1
        // takes this branch and run 2 the next.
        if (enemyCount == 1)
        {
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }
}
