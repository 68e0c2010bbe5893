/*
 * Schedules enemy waves for one scene through four phases held in StageNum. Update polls every
 * frame; while isMaking is false and the phase count is below its limit, it starts CreateEnemy.
 * CreateEnemy counts the wave first, waits creationInterval seconds, then calls one random
 * EnemySpawner pattern and one random FormationFly formation before freeing isMaking. Hitting a
 * phase limit resets enemyCount and moves to the next phase. Phase 4 calls CreateEnd twice, one
 * step per run, for the closing sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class S_lv3_2 : MonoBehaviour
{
    /// <summary>
    /// Number of creation coroutines started in this phase; Update resets it to 0 whenever the
    /// phase advances.
    /// </summary>
    private int enemyCount; // 적 수 카운트
    public int maxEnemysInScene1; // 1스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene2; // 2스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene3; // 3스테이지에서 생성 가능한 적 개수
    /// <summary>
    /// Acts as a one-slot lock: Update sets it and the running coroutine clears it after its spawn
    /// calls.
    /// </summary>
    private bool isMaking; // 적 생성 중인지 확인하는 변수
    private GameObject[] enemyGameObjects; // 적(자식객체) 저장해놓을 배열
    public float creationInterval = 5.0f; // 적 생성 주기
    /// <summary>
    /// Phase 4 runs CreateEnd this many times, giving two closing steps.
    /// </summary>
    private int enemyEndNum = 2; // 마지막 적의 마리수
    private int StageNum = 1; // 기본 1스테이지


    void Start()
    {
        // Called once at startup, before the first wave delay begins.
        this.GetComponent<EnemySpawner>().asteroidIn(15);
    }

    void Update()
    {
        switch(StageNum)
        {
            case 1:
                // The wave is counted as soon as StartCoroutine returns. For example, a limit of 2
                // with a 5 s interval reaches 2 at about 5 s, and phase 2 begins on the next
                // frame. The second wave lands at 10 s, and phase 2's first coroutine starts only
                // after isMaking clears then.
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
                    // A limit of 0 skips the phase outright; a negative limit matches neither test
                    // and holds StageNum in place.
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
            // 최종 스테이지 = 보스 생성
            case 4:
                // Nothing follows phase 4; after two CreateEnd runs, Update stays idle.
                if (enemyCount < enemyEndNum)
                {
                    if (!isMaking)
                    {
                        isMaking = true;
                        StartCoroutine(CreateEnd());
                    }
                }
                break;
        }
    }

    IEnumerator CreateEnemy()
    {
        // Incremented before the delay so the limit check in Update already counts this pending
        // wave.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // The integer form of Random.Range excludes its maximum, giving 1 to 5.
        int enemyNum = Random.Range(1, 6);
        // 1 to 4, matching the four formation cases.
        int enemyGroup = Random.Range(1, 5);  // 적 무리 수

        switch (enemyNum)
        {
            case 1:
                this.GetComponent<EnemySpawner>().Spawn_mb1();
                break;
            case 2:
                this.GetComponent<EnemySpawner>().Spawn_sr(25);
                break;
            case 3:
                this.GetComponent<EnemySpawner>().Spawn_Small4(25);
                break;
            case 4:
                this.GetComponent<EnemySpawner>().Spawn_EnemyGo(35);
                break;
            case 5:
                this.GetComponent<EnemySpawner>().Spawn_Small3(25);
                break;
            case 6:
                this.GetComponent<EnemySpawner>().Spawn_Small2(25);
                break;
            case 7:
                this.GetComponent<EnemySpawner>().Spawn_Small5(35);
                break;
            case 8:
                this.GetComponent<EnemySpawner>().Spawn_Small7(25);
                break;
        }

        switch (enemyGroup)
        {
            case 1:
                this.GetComponent<FormationFly>().Sr_Team3();
                break;
            case 2:
                this.GetComponent<FormationFly>().Sr2_Team3();
                break;
            case 3:
                this.GetComponent<FormationFly>().Sr_Team5();
                break;
            case 4:
                this.GetComponent<FormationFly>().Sr2_Team5();
                break;
        }
        // Released after both calls so the next wave can be scheduled on a later frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
   {
        // Runs are serialized by isMaking, so after the wait enemyCount equals 1 on the first run
        // and 2 on the second.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            // Second and last step, reached only on the second CreateEnd run.
            this.GetComponent<FormationFly>().Sr_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }
}
