/*
 * Runs a staged enemy schedule for a level from Update: three stages of timed random spawns, each
 * capped by an inspector limit, followed by two scripted CreateEnd steps that bring in formations
 * and Lv1_mBoss calls. Each step is a coroutine that counts itself, waits creationInterval and
 * then acts; isMaking keeps it to one at a time. EnemySpawner and FormationFly are fetched from
 * this GameObject on each call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv2_2 : MonoBehaviour
{
    private int enemyCount = 0;
    public int maxEnemysInScene1 = 0;
    public int maxEnemysInScene2 = 0;
    public int maxEnemysInScene3 = 0;

    private bool isMaking = false;
    GameObject[] enemyGameObjects;
    public float creationInterval = 5.0f;

    private int enemyEndNum = 2;

    private int StageNum = 1;

    void Start()
    {

    }

    void Update()
    {
        switch (StageNum)
        {
            case 1:

                // Example with maxEnemysInScene1 = 2: the first frame counts 1, and after about 5
                // s that spawn lands; the next frame counts 2. The frame after sees 2 equal to the
                // limit, zeroes the count and sets stage 2, whose first start waits until the
                // second spawn lands near 10 s.
                if (enemyCount < maxEnemysInScene1)
                {
                    if (!isMaking)
                    {
                        // StartCoroutine runs CreateEnemy up to its first yield at once, so
                        // enemyCount is already raised when this call returns.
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
        // Integer Random.Range excludes its upper bound: enemyNum is 1 to 5 and enemyGroup 1 to 4.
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

        // Clearing the flag reopens the start check in Update for the next frame.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);

        // enemyEndNum is 2: count 1 sends Sr2_Team5 with Lv1_mBoss(0), and count 2 sends Sr_Team3
        // with Lv1_mBoss(1), about creationInterval apart. Stage 4 never resets the count, so the
        // value taken before the wait still holds.
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            this.GetComponent<FormationFly>().Sr_Team3();

            this.GetComponent<FormationFly>().Lv1_mBoss(1);
        }

        
        isMaking = false;
    }


}
