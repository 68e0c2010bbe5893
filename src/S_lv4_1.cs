/*
 * Runs the scene's enemy schedule as four phases kept in StageNum, without any startup call.
 * Update starts CreateEnemy whenever isMaking is false and the current phase's count is under its
 * limit. CreateEnemy counts itself, waits creationInterval seconds, then calls one random
 * EnemySpawner method and one random FormationFly formation and releases isMaking. At the limit,
 * enemyCount resets and StageNum advances. Phase 4 runs CreateEnd a single time for the closing
 * step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class S_lv4_1 : MonoBehaviour
{
    /// <summary>
    /// Coroutines started in the current phase; reset to 0 on every phase change rather than by
    /// enemy deaths.
    /// </summary>
    private int enemyCount; // 적 수 카운트
    public int maxEnemysInScene1; // 1스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene2; // 2스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene3; // 3스테이지에서 생성 가능한 적 개수
    /// <summary>
    /// Keeps at most one creation coroutine pending: set in Update, cleared at the end of each
    /// coroutine.
    /// </summary>
    private bool isMaking; // 적 생성 중인지 확인하는 변수
    private GameObject[] enemyGameObjects; // 적(자식객체) 저장해놓을 배열
    public float creationInterval = 5.0f; // 적 생성 주기
    /// <summary>
    /// Phase 4 allows one CreateEnd run.
    /// </summary>
    private int enemyEndNum = 1; // 마지막 적의 마리수
    /// <summary>
    /// 1 to 3 are random-wave phases and 4 is the closing phase; it only increases.
    /// </summary>
    private int StageNum = 1; // 기본 1스테이지

    void Start()
    {
        
    }

    void Update()
    {
        switch(StageNum)
        {
            case 1:
                // Because the coroutine increments before yielding, the count is already updated
                // when StartCoroutine returns. With a limit of 3 and a 5 s interval, phase 2
                // begins at about 10 s while the third wave is still waiting. That wave spawns at
                // 15 s, which is also when phase 2 can start its first coroutine.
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
                    // A limit of 0 advances immediately; a negative limit leaves both tests false,
                    // so the phase never ends.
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
                // There is no transition out of phase 4; after its one run, Update idles.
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
        // Counted before waiting so the Update check reflects the pending wave right away.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes the maximum, so values run from 1 to 5.
        int enemyNum = Random.Range(1, 6);
        // 1 to 4, covering every formation case.
        int enemyGroup = Random.Range(1, 5);  // 적 무리 수

        switch (enemyNum)
        {
            case 1:
                this.GetComponent<EnemySpawner>().Spawn_mb1();
                break;
            case 2:
                this.GetComponent<EnemySpawner>().Spawn_sr(40);
                break;
            case 3:
                this.GetComponent<EnemySpawner>().Spawn_Small4(40);
                break;
            case 4:
                this.GetComponent<EnemySpawner>().Spawn_mb2();
                break;
            case 5:
                this.GetComponent<EnemySpawner>().Spawn_Small3(40);
                break;
            case 6:
                this.GetComponent<EnemySpawner>().Spawn_Small2(40);
                break;
            case 7:
                this.GetComponent<EnemySpawner>().Spawn_Small5(50);
                break;
            case 8:
                this.GetComponent<EnemySpawner>().Spawn_Small7(40);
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
        // Freed only after both spawn calls, so the next wave waits at least one more frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
   {
        // Runs never overlap, so after the delay the count is 1 on this phase's only run.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }
}
