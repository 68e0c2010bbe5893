/*
 * Spawns enemies for one scene in four stages driven by Update, after Start calls asteroidIn(12)
 * once. The first three stages send random waves until each reaches its public quota. The fourth
 * sends three scripted waves chosen by how many have run. Every wave is a coroutine that bumps
 * enemyCount, waits creationInterval seconds, then calls EnemySpawner and FormationFly on this
 * GameObject. isMaking lets only one such coroutine exist at a time, and the count is reset on
 * each stage change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv5_4 : MonoBehaviour
{
    /// <summary>
    /// Waves begun in the current stage. The value is raised before each wave's delay and zeroed on
    /// each stage change.
    /// </summary>
    private int enemyCount;

    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Guards against overlapping coroutines. It is true between the start Update makes and the end
    /// of that coroutine.
    /// </summary>
    private bool isMaking;

    private GameObject[] enemyGameObjects;

    /// <summary>
    /// Wait before each wave. With 5 and quotas of 2, 3 and 4, the three random stages take about
    /// 45 seconds of waiting before stage 4.
    /// </summary>
    public float creationInterval = 5f;
    /// <summary>
    /// Scripted waves sent in stage 4.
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
                    // Equality is checked right after the last wave of the stage starts, not after
                    // it spawns, so the next stage can only begin after isMaking clears. A
                    // negative quota never equals the count and halts progress.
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
                // With three ending waves done, this condition stays false and Update becomes
                // idle.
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
        // Counted before yielding, so Update sees the quota reached on the next frame even though
        // the spawn is still pending.
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes its upper bound, so enemyNum lies in 1 to 6 and enemyGroup
        // in 1 to 4.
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
        // Released only after both spawn calls have run.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount += 1;
        yield return new WaitForSeconds(creationInterval);
        // The count is stable during the wait because isMaking blocks new coroutines, so each of
        // the three runs picks its own branch in turn.
        if (enemyCount == 1)
        {
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            // The second ending wave makes two Lv1_mBoss(0) calls in the same frame.
            GetComponent<FormationFly>().Lv1_mBoss(0);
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
