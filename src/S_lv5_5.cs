/*
 * Controls this scene's enemy waves from Update: three stages of random waves followed by three
 * scripted ending waves, the last of which activates finalBoss. Start calls asteroidIn(12) once.
 * For every wave, Update sets isMaking and starts a coroutine. The coroutine increments
 * enemyCount, waits, then calls methods on the EnemySpawner and FormationFly components of this
 * GameObject, and finally clears isMaking. A stage ends when its count equals its quota, which
 * resets the count for the next stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv5_5 : MonoBehaviour
{
    /// <summary>
    /// Counts waves started in the current stage, rising before each delay. It is set to 0 when
    /// StageNum advances, and that 0 is what CreateEnd's first branch relies on.
    /// </summary>
    private int enemyCount;

    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// True while a wave coroutine is pending, so Update starts no other.
    /// </summary>
    private bool isMaking;

    private GameObject[] enemyGameObjects;

    /// <summary>
    /// Inspector-assigned object made active by the third ending wave.
    /// </summary>
    public GameObject finalBoss;

    /// <summary>
    /// Delay used by the random waves only. CreateEnd waits a fixed 7 seconds.
    /// </summary>
    public float creationInterval = 5f;
    /// <summary>
    /// Scripted ending waves run in stage 4.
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
                    // The stage changes once the last wave has started, possibly before it spawns,
                    // and the next stage waits for isMaking to clear. A quota of 0 moves on at
                    // once, and a negative one never does.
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
                // After three ending waves this is false for good, and Update stops spawning.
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
        // The early increment means Update counts a wave as soon as its coroutine exists.
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range has an exclusive upper bound, giving enemyNum 1 to 6 and enemyGroup
        // 1 to 4.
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
        // Cleared last, so the next wave can start on a later frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount += 1;
        // A fixed 7-second gap, so ending waves come about 7 seconds apart whatever
        // creationInterval holds.
        yield return new WaitForSeconds(7);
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
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Sr2_Team5();
            // finalBoss is activated after the third ending wave's other calls, in the same frame.
            finalBoss.SetActive(true);
        }
        isMaking = false;
    }
}
