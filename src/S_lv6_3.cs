/*
 * Drives this scene's enemy waves from Update: three random stages, then three scripted ending
 * waves. Start calls asteroidIn(12) once. Update starts a coroutine whenever the current stage is
 * under quota and isMaking is false. The coroutine increments enemyCount, waits creationInterval
 * seconds, then calls one EnemySpawner method and one FormationFly method chosen at random, and
 * clears isMaking. A stage's count reaching its quota resets the count and advances StageNum. The
 * fourth stage uses the same count to pick each scripted wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv6_3 : MonoBehaviour
{
    /// <summary>
    /// Waves started in the current stage, raised before each delay and zeroed on each stage
    /// change.
    /// </summary>
    private int enemyCount;

    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// True while one wave coroutine is pending, so Update never starts a second.
    /// </summary>
    private bool isMaking;

    private GameObject[] enemyGameObjects;

    /// <summary>
    /// Seconds between a wave's start and its spawn.
    /// </summary>
    public float creationInterval = 5f;
    /// <summary>
    /// Stage 4 runs CreateEnd this many times.
    /// </summary>
    private int enemyEndNum = 3;

    private int StageNum = 1;
    void Start()
    {
        // Called once, before any wave, with 12.
        GetComponent<EnemySpawner>().asteroidIn(12);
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
                    // The switch can come while the last wave is still waiting; the next stage
                    // then waits for isMaking to clear. A quota of 0 passes through at once, and a
                    // negative one blocks the stage.
                    enemyCount = 0;
                    StageNum = 4;
                }
                break;
            case 4:
                // After the third ending wave, this stays false and Update stops spawning.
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
        // Counted up front so Update sees the quota met on the next frame.
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes its upper bound: enemyNum is 1 to 7 and enemyGroup is 1 to
        // 4.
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
                // This file's fourth choice calls Spawn_mb5.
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
        // Cleared after both calls so the next wave can start on a later frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Since no other coroutine can start during the wait, runs 1, 2 and 3 reach these branches
        // in order.
        if (enemyCount == 1)
        {
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3)
        {
            GetComponent<FormationFly>().Lv1_mBoss(1);
            GetComponent<FormationFly>().Sr2_Team5();
        }
        isMaking = false;
    }
}
