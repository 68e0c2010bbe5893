/*
 * Runs a timed enemy schedule for one scene in four phases, tracked by StageNum. Each frame,
 * Update checks whether a creation coroutine is pending (isMaking) and whether the current phase's
 * count is under its limit. If neither blocks it, Update starts CreateEnemy, which counts the
 * wave, waits creationInterval seconds, then fires one random EnemySpawner pattern and one random
 * FormationFly formation. When enemyCount reaches the phase limit, the count resets and the next
 * phase begins. Phase 4 runs CreateEnd instead, enemyEndNum times, to send the closing wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class S_lv3_1 : MonoBehaviour
{
    /// <summary>
    /// Counts coroutines started in the current phase, not enemies alive; it rises when a coroutine
    /// starts and returns to 0 on each phase change.
    /// </summary>
    private int enemyCount; // 적 수 카운트
    public int maxEnemysInScene1; // 1스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene2; // 2스테이지에서 생성 가능한 적 개수
    public int maxEnemysInScene3; // 3스테이지에서 생성 가능한 적 개수
    /// <summary>
    /// Update sets this before starting a coroutine and the coroutine clears it at its end, so only
    /// one creation coroutine waits at a time.
    /// </summary>
    private bool isMaking; // 적 생성 중인지 확인하는 변수
    private GameObject[] enemyGameObjects; // 적(자식객체) 저장해놓을 배열
    public float creationInterval = 5.0f; // 적 생성 주기
    /// <summary>
    /// Number of CreateEnd runs allowed in phase 4; one here, so a single closing step.
    /// </summary>
    private int enemyEndNum = 1; // 마지막 적의 마리수
    /// <summary>
    /// Values 1 to 3 spawn random waves and 4 runs the closing sequence; Update only ever moves it
    /// forward by one.
    /// </summary>
    private int StageNum = 1; // 기본 1스테이지
    
    void Start()
    {
        // Runs once as the component starts, before any wave timer, and needs an EnemySpawner on
        // the same GameObject.
        this.GetComponent<EnemySpawner>().asteroidIn(15);
    }

    void Update()
    {
        switch(StageNum)
        {
            case 1:
                // StartCoroutine runs CreateEnemy up to its first yield at once, so the new wave
                // is counted immediately. With a limit of 3 and a 5 s interval, the third
                // coroutine starts at about 10 s and phase 2 takes over the next frame. That third
                // wave still spawns at 15 s, and phase 2 waits on isMaking until then.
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
                    // A limit of 0 passes straight to the next phase with no wave; a negative
                    // limit fails both tests, so StageNum stays where it is.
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
                // Phase 4 has no exit branch; once enemyCount reaches enemyEndNum, Update starts
                // nothing more.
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
        // Counted before the wait so that Update's limit test already includes this wave during
        // the delay.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // Unity's integer Random.Range leaves out the upper bound, so this gives 1 to 5.
        int enemyNum = Random.Range(1, 6);
        // Gives 1 to 4, one value for each formation case below.
        int enemyGroup = Random.Range(1, 5);  // 적 무리 수

        switch (enemyNum)
        {
            case 1:
                this.GetComponent<EnemySpawner>().Spawn_Small1(25, 2.0f);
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
        // Cleared only after both spawn calls, so Update can start the next coroutine from a later
        // frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
   {
        // Because runs never overlap, the value checked after the wait is this run's step number,
        // 1 on the first run.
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
