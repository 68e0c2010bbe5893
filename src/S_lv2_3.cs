/*
 * Schedules the enemies of a level that ends with a final boss. Update walks stages 1 to 3 of
 * random timed spawns and formations, then stage 4 runs three scripted CreateEnd steps, the last
 * also activating the finalBoss object. Each step is one coroutine that counts itself before
 * waiting creationInterval, and isMaking keeps only one in flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv2_3 : MonoBehaviour
{
    private int enemyCount = 0;
    public int maxEnemysInScene1 = 0;
    public int maxEnemysInScene2 = 0;
    public int maxEnemysInScene3 = 0;

    private bool isMaking = false;
    GameObject[] enemyGameObjects;
    /// <summary>
    /// Stays as set in the scene until the third end step activates it; it must be assigned in the
    /// inspector.
    /// </summary>
    public GameObject finalBoss;
    public float creationInterval = 5.0f;

    private int enemyEndNum = 3;

    private int StageNum = 1;

    void Start()
    {

    }

    void Update()
    {
        switch (StageNum)
        {
            case 1:

                // A stage ends the moment its count equals its limit, which can happen while that
                // stage's final coroutine is still waiting. That coroutine keeps isMaking set, so
                // the next stage's first spawn follows it.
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
                // Stage 4 has no exit: once three end steps have started, Update keeps matching
                // this case and does nothing.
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
        // Raising the count before the wait is what lets Update see the limit reached while spawns
        // are still pending.
        enemyCount++;


        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range leaves out the top value, so enemyNum is 1 to 5 and enemyGroup 1 to
        // 4.
        int enemyNum = Random.Range(1, 6);
        int enemyGroup = Random.Range(1, 5);

        


            switch (enemyNum)
            {
                case 1:
                this.GetComponent<EnemySpawner>().Spawn_Small1(20, 1.5f);
                    break;

                case 2:
                    this.GetComponent<EnemySpawner>().Spawn_sr(20);
                    break;

                case 3:
                    this.GetComponent<EnemySpawner>().Spawn_Small4(20);
                    break;
                case 4:
                    this.GetComponent<EnemySpawner>().Spawn_EnemyGo(30);
                break;

                case 5:
                    this.GetComponent<EnemySpawner>().Spawn_Small3(20);
                    break;

                case 6:
                    this.GetComponent<EnemySpawner>().Spawn_Small2(20);
                    break;
                case 7:
                    this.GetComponent<EnemySpawner>().Spawn_Small5(20);
                    break;

                case 8:
                    this.GetComponent<EnemySpawner>().Spawn_Small7(20);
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

        // Update starts the next step only after this flag is cleared.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);

        // Each end step lands about creationInterval after the previous one: first a formation and
        // one Lv1_mBoss(0), then two Lv1_mBoss(0) calls, then one more with a formation and
        // finalBoss. The count is stable across the wait because stage 4 never resets it.
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            this.GetComponent<FormationFly>().Lv1_mBoss(0);

            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3)
        {
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
            this.GetComponent<FormationFly>().Sr2_Team5();

            finalBoss.SetActive(true);
        }
        isMaking = false;
    }

}
