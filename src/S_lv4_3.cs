/*
 * Sequences one scene's enemies through four phases in StageNum and finishes by activating
 * finalBoss. Update starts CreateEnemy while isMaking is false and the phase count is under its
 * limit. CreateEnemy records the wave, waits creationInterval seconds, calls one random
 * EnemySpawner method and one random FormationFly formation, and then clears isMaking. At each
 * limit the count returns to 0 and StageNum steps up. Phase 4 runs CreateEnd three times, showing
 * finalBoss on the third.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class S_lv4_3 : MonoBehaviour
{
    /// <summary>
    /// Coroutines started so far in the current phase; it resets to 0 whenever the phase changes.
    /// </summary>
    private int enemyCount; // 적 수 카운트
    public int maxEnemysInScene1; // 1스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene2; // 2스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene3; // 3스테이지에서 생성 가능한 적 개수
    /// <summary>
    /// Lets only one creation coroutine wait at a time; set by Update and cleared by the coroutine.
    /// </summary>
    private bool isMaking; // 적 생성 중인지 확인하는 변수
    private GameObject[] enemyGameObjects; // 적(자식객체) 저장해놓을 배열
    /// <summary>
    /// Activated on the third CreateEnd run; it must be assigned, since SetActive is called on it
    /// with no check.
    /// </summary>
    public GameObject finalBoss;
    public float creationInterval = 5.0f; // 적 생성 주기
    /// <summary>
    /// Three closing steps, the last of which turns on finalBoss.
    /// </summary>
    private int enemyEndNum = 3; // 마지막 적의 마리수
    private int StageNum = 1; // 기본 1스테이지

    void Start()
    {
        // Called once when the component starts, before any wave delay.
        this.GetComponent<EnemySpawner>().asteroidIn(12);
    }
    void Update()
    {
        switch (StageNum)
        {
            case 1:
                // The increment runs inside StartCoroutine, before the first yield. With a limit
                // of 3 and a 5 s interval, the count reaches 3 at about 10 s, and phase 2 begins
                // next frame. That phase can only start its first coroutine after the third wave
                // spawns at 15 s.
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
                    // A limit of 0 advances without spawning; a negative limit never satisfies
                    // either test.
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
                // Once three closing steps have run, Update has nothing more to start.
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
        // Counted up front so the pending wave is already included in Update's limit test.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // The maximum of integer Random.Range is exclusive, so the result is 1 to 5.
        int enemyNum = Random.Range(1, 6);
        // Yields 1 to 4, matching the formation cases.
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
        // Cleared after both spawn calls, letting Update queue the next wave on a later frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
   {
        // isMaking keeps runs serial, so after the wait the count is this run's step, from 1 to 3.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            this.GetComponent<EnemySpawner>().Spawn_mb2();
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3)
        {
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
            this.GetComponent<FormationFly>().Sr2_Team5();
            // Reached only on the third run, in the same frame as the two calls above.
            finalBoss.SetActive(true);
        }
        isMaking = false;
    }
}
