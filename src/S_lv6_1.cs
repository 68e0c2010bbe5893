/*
 * Runs this scene's enemy spawning from Update in three stages of random waves and a fourth stage
 * with a single scripted wave. For each wave, Update sets isMaking and starts a coroutine. The
 * coroutine adds to enemyCount, waits creationInterval seconds, then calls EnemySpawner and
 * FormationFly on this GameObject before clearing isMaking. When a stage's count equals its public
 * quota, the count resets and StageNum advances. The random waves here draw from seven choices and
 * pass 65 to the sized spawn calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv6_1 : MonoBehaviour
{
    /// <summary>
    /// Waves started in this stage, increased before each wave's delay and set to 0 on each stage
    /// change.
    /// </summary>
    private int enemyCount;

    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Keeps wave coroutines strictly one at a time.
    /// </summary>
    private bool isMaking;

    private GameObject[] enemyGameObjects;

    /// <summary>
    /// Seconds a coroutine waits before its spawn calls.
    /// </summary>
    public float creationInterval = 5f;
    /// <summary>
    /// Stage 4 sends only one scripted wave.
    /// </summary>
    private int enemyEndNum = 1;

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
                    // The stage switches when the last wave starts, not when it spawns; the new
                    // stage waits for isMaking before its first wave. A negative quota never
                    // matches and stalls here.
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
                // After the single ending wave, enemyCount equals 1 and nothing more is started.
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
        // Counted before the wait so Update stops at the quota on the next frame.
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes 8, so enemyNum is 1 to 7; enemyGroup is 1 to 4.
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
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // The only run of CreateEnd finds enemyCount at 1 after the stage-4 reset, so it always
        // takes this branch.
        if (enemyCount == 1)
        {
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<EnemySpawner>().Spawn_mb4();
            GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }
}
