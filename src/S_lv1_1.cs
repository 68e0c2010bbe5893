/*
 * Runs a four-stage enemy schedule from Update: stages 1 to 3 repeat CreateEnemy until their
 * limits are met, and stage 4 calls CreateEnd once. Each CreateEnemy waits creationInterval, then
 * makes one random EnemySpawner call and one random FormationFly formation, so a single step can
 * put two groups on screen. Only one coroutine runs at a time, gated by isMaking, and both helper
 * components are looked up on this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv1_1 : MonoBehaviour
{
    private int enemyCount = 0;
    public int maxEnemysInScene1 = 0;
    public int maxEnemysInScene2 = 0;
    public int maxEnemysInScene3 = 0;

    private bool isMaking = false;
    GameObject[] enemyGameObjects;
    public float creationInterval = 5.0f;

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

                // enemyCount is raised when a coroutine starts, so it never passes the limit. Once
                // it equals the limit, the counter is zeroed and the stage moves on, even if the
                // last coroutine is still waiting.
                if (enemyCount < maxEnemysInScene1)
                {
                    if (!isMaking)
                    {
                        // Setting the flag before StartCoroutine keeps later frames from starting
                        // a second coroutine during the wait.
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
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);
        // Random.Range with ints excludes the top value: enemyNum is 1 to 4 and enemyGroup is 1 or
        // 2.
        int enemyNum = Random.Range(1, 5);
        int enemyGroup = Random.Range(1, 3);

        


            switch (enemyNum)
            {
                case 1:
                this.GetComponent<EnemySpawner>().Spawn_Small1(6, 1f);
                    break;

                case 2:
                    this.GetComponent<EnemySpawner>().Spawn_sr(6);
                    break;

                case 3:
                    this.GetComponent<EnemySpawner>().Spawn_Small4(6);
                    break;
                case 4:
                    this.GetComponent<EnemySpawner>().Spawn_EnemyGo(6);
                break;

                case 5:
                    this.GetComponent<EnemySpawner>().Spawn_Small3(6);
                    break;

                case 6:
                    this.GetComponent<EnemySpawner>().Spawn_Small2(6);
                    break;
                case 7:
                    this.GetComponent<EnemySpawner>().Spawn_Small5(6);
                    break;

                case 8:
                    this.GetComponent<EnemySpawner>().Spawn_Small7(6);
                    break;

            }

        


        //formationFly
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

        // Clearing the flag is what lets Update start the next step. If a spawn call throws first,
        // the coroutine ends with the flag still set and no further step starts.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);

        // No other code changes enemyCount in stage 4, and only one CreateEnd runs at once, so the
        // count read after the wait is still the one set above. With enemyEndNum 1, this branch
        // runs once.
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Lv1_mBoss(1);
            this.GetComponent<FormationFly>().Sr_Team3();
        }
        isMaking = false;
    }


}
