/*
 * Runs one scene's enemy waves in four phases recorded in StageNum. Update starts CreateEnemy each
 * time isMaking is false and the phase count is below its limit. CreateEnemy counts the wave,
 * waits creationInterval seconds, and spawns one random EnemySpawner pattern together with one
 * random FormationFly formation before releasing isMaking. At a phase limit, enemyCount resets and
 * StageNum advances. Phase 4 runs CreateEnd once, and that step makes three spawn calls together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class S_lv5_1 : MonoBehaviour
{
    /// <summary>
    /// Creation coroutines started in this phase; reset to 0 each time StageNum moves on.
    /// </summary>
    private int enemyCount; // 적 수 카운트
    public int maxEnemysInScene1; // 1스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene2; // 2스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene3; // 3스테이지에서 생성 가능한 적 개수
    /// <summary>
    /// Update sets it before StartCoroutine and the coroutine clears it at its end, so waves never
    /// overlap.
    /// </summary>
    private bool isMaking; // 적 생성 중인지 확인하는 변수
    private GameObject[] enemyGameObjects; // 적(자식객체) 저장해놓을 배열
    public float creationInterval = 5.0f; // 적 생성 주기
    /// <summary>
    /// Phase 4 permits exactly one CreateEnd run.
    /// </summary>
    private int enemyEndNum = 1; // 마지막 적의 마리수
    /// <summary>
    /// Phases 1 to 3 spawn random waves and 4 is the closing phase; the value only goes up.
    /// </summary>
    private int StageNum = 1; // 기본 1스테이지

    void Start()
    {

    }

    void Update()
    {
        switch (StageNum)
        {
            case 1:
                // The coroutine's increment happens before StartCoroutine returns. With a limit of
                // 3 and a 5 s interval, the count reaches 3 at about 10 s and phase 2 starts next
                // frame. It waits on isMaking until the third wave spawns at 15 s.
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
                    // A limit of 0 advances on the first check; a negative limit matches neither
                    // test and stays put.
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
                // No exit from phase 4; after the single run, Update starts nothing more.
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
        // Incremented ahead of the delay so Update already counts this pending wave.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes the upper bound, so this yields 1 to 6.
        int enemyNum = Random.Range(1, 7);
        // 1 to 4, one per formation case.
        int enemyGroup = Random.Range(1, 5);  // 적 무리 수

        switch (enemyNum)
        {
            case 1:
                this.GetComponent<EnemySpawner>().Spawn_mb3();
                break;
            case 2:
                this.GetComponent<EnemySpawner>().Spawn_sr(50);
                break;
            case 3:
                this.GetComponent<EnemySpawner>().Spawn_Small4(50);
                break;
            case 4:
                this.GetComponent<EnemySpawner>().Spawn_mb2();
                break;
            case 5:
                this.GetComponent<EnemySpawner>().Spawn_Small3(50);
                break;
            case 6:
                this.GetComponent<EnemySpawner>().Spawn_Small2(50);
                break;
            case 7:
                this.GetComponent<EnemySpawner>().Spawn_Small5(50);
                break;
            case 8:
                this.GetComponent<EnemySpawner>().Spawn_Small7(50);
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
        // Released only after both calls, so the next wave begins on a later frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
   {
        // Since runs are serial, the count read after the wait is 1 on this only run.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<EnemySpawner>().Spawn_mb2();
            this.GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }
}
