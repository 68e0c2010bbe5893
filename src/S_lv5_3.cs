/*
 * Sequences this scene's enemies from Update through three stages of random waves, then a fourth
 * stage of three scripted waves; Start calls asteroidIn(12) once. Each wave runs as a coroutine
 * that records itself in enemyCount, waits creationInterval seconds, and then calls into the
 * EnemySpawner and FormationFly components on this GameObject. isMaking keeps the coroutines one
 * at a time. When a stage's count equals its quota, the count goes back to 0 and StageNum moves
 * on, and the ending stage reuses that same count to choose which scripted wave to send.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv5_3 : MonoBehaviour
{
    /// <summary>
    /// Increased by each coroutine before its delay and reset to 0 whenever StageNum changes, so it
    /// counts only the current stage's waves.
    /// </summary>
    private int enemyCount;

    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Set by Update before it starts a coroutine and cleared by the coroutine as its last step, so
    /// a new wave waits for the previous one to finish.
    /// </summary>
    private bool isMaking;

    private GameObject[] enemyGameObjects;

    /// <summary>
    /// Seconds between a coroutine's start and its spawn calls.
    /// </summary>
    public float creationInterval = 5f;
    /// <summary>
    /// Number of scripted waves in stage 4.
    /// </summary>
    private int enemyEndNum = 3;

    private int StageNum = 1;
    void Start()
    {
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
                    // The switch can happen while the last wave is still waiting, because that
                    // wave counted itself when it began. The next stage's first wave then waits
                    // for isMaking to clear. A quota of 0 skips the stage, and a negative quota
                    // leaves it stuck.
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
                // Both conditions must hold, so the three ending waves run one after another and
                // then stop.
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
        // Incrementing before the wait lets Update stop starting waves exactly at the quota.
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes its upper bound: enemyNum is 1 to 6 and enemyGroup is 1 to
        // 4.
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
        // Clearing the flag last lets Update start the next wave on a later frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // enemyCount is read after the wait, but no other coroutine can run meanwhile, so runs 1,
        // 2 and 3 take these branches in order.
        if (enemyCount == 1)
        {
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            GetComponent<EnemySpawner>().Spawn_mb3();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3)
        {
            GetComponent<EnemySpawner>().Spawn_mb3();
            GetComponent<FormationFly>().Lv1_mBoss(1);
            GetComponent<FormationFly>().Sr2_Team5();
        }
        isMaking = false;
    }
}
