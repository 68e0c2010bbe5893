/*
 * Plays one scene's enemy waves in four phases stored in StageNum, with a boss object switched on
 * at the end. Update starts CreateEnemy whenever isMaking is false and the phase count is below
 * its limit. Each CreateEnemy counts itself, waits creationInterval seconds, fires one random
 * EnemySpawner pattern and one random FormationFly formation, then releases isMaking. Reaching a
 * limit resets the count and advances StageNum. Phase 4 runs CreateEnd three times, and its third
 * step activates finalBoss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class S_lv3_3 : MonoBehaviour
{
    /// <summary>
    /// Tracks creation coroutines started in the current phase and resets to 0 when the phase
    /// changes.
    /// </summary>
    private int enemyCount; // 적 수 카운트
    public int maxEnemysInScene1; // 1스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene2; // 2스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene3; // 3스테이지에서 생성 가능한 적 개수
    /// <summary>
    /// Guarantees one pending creation coroutine at a time: Update sets it and the coroutine clears
    /// it at its end.
    /// </summary>
    private bool isMaking; // 적 생성 중인지 확인하는 변수
    private GameObject[] enemyGameObjects; // 적(자식객체) 저장해놓을 배열
    /// <summary>
    /// Switched on by the third CreateEnd run; it must be assigned in the Inspector, since
    /// SetActive is called on it directly.
    /// </summary>
    public GameObject finalBoss;
    public float creationInterval = 5.0f; // 적 생성 주기
    /// <summary>
    /// Three closing steps in phase 4, the last of which shows finalBoss.
    /// </summary>
    private int enemyEndNum = 3; // 마지막 적의 마리수
    private int StageNum = 1; // 기본 1스테이지


    void Start()
    {
        // Runs once on start, ahead of the first wave's delay.
        this.GetComponent<EnemySpawner>().asteroidIn(15);
    }

    void Update()
    {
        switch (StageNum)
        {
            case 1:
                // The wave counts the moment StartCoroutine runs it to its first yield. With a
                // limit of 4 and a 5 s interval, the count reaches 4 at about 15 s and phase 2
                // starts next frame. That fourth wave spawns at 20 s, and only then does isMaking
                // allow phase 2's first coroutine.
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
                    // A limit of 0 moves on at once with no wave; a negative one satisfies neither
                    // test and never advances.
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
                // After the third closing step the count equals enemyEndNum, and Update does
                // nothing further.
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
        // Increments ahead of the delay so Update sees the pending wave and starts no extra one.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // The upper bound of integer Random.Range is exclusive, so the result lies in 1 to 5.
        int enemyNum = Random.Range(1, 6);
        // Range 1 to 4, one per formation case.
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
        // Cleared after both spawns so Update can schedule the next wave on a later frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
   {
        // With isMaking preventing overlap, the count read after the wait is the step number, from
        // 1 to 3.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            // This step makes two Lv1_mBoss(0) calls in the same frame.
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3)
        {
            this.GetComponent<EnemySpawner>().Spawn_mb1();
            this.GetComponent<FormationFly>().Sr2_Team5();
            // Happens only on the third run, after the other two spawn calls in this step.
            finalBoss.SetActive(true);
        }
        isMaking = false;
    }
}
