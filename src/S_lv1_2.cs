/*
 * Schedules a level's enemies in four stages, and sends an asteroid call to EnemySpawner once at
 * start-up. Update steps through stages 1 to 3, starting CreateEnemy while each stage's count is
 * under its inspector limit. In stage 4 it runs CreateEnd twice for two boss steps. The isMaking
 * flag serialises the coroutines, so each spawn comes about creationInterval seconds after the one
 * before.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv1_2 : MonoBehaviour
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
        // Start runs once before the first Update, so this call comes ahead of any staged spawn.
        this.GetComponent<EnemySpawner>().asteroidIn(15);
    }

    void Update()
    {
        switch (StageNum)
        {
            case 1:

                // Example with maxEnemysInScene1 = 3 and the default 5 s interval: counts 1, 2 and
                // 3 are taken at about 0, 5 and 10 s. At 3 the stage switches to 2 on the next
                // frame, yet the third spawn still lands near 15 s, and stage 2's first coroutine
                // starts only after it.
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
        // Integer Random.Range leaves out its upper bound, giving enemyNum 1 to 4 and enemyGroup 1
        // to 3.
        int enemyNum = Random.Range(1, 5);
        int enemyGroup = Random.Range(1, 4);

        


            switch (enemyNum)
            {
                case 1:
                this.GetComponent<EnemySpawner>().Spawn_Small1(10, 1f);
                    break;

                case 2:
                    this.GetComponent<EnemySpawner>().Spawn_sr(10);
                    break;

                case 3:
                    this.GetComponent<EnemySpawner>().Spawn_Small4(10);
                    break;
                case 4:
                    this.GetComponent<EnemySpawner>().Spawn_EnemyGo(20);
                break;

                case 5:
                    this.GetComponent<EnemySpawner>().Spawn_Small3(10);
                    break;

                case 6:
                    this.GetComponent<EnemySpawner>().Spawn_Small2(10);
                    break;
                case 7:
                    this.GetComponent<EnemySpawner>().Spawn_Small5(10);
                    break;

                case 8:
                    this.GetComponent<EnemySpawner>().Spawn_Small7(10);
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

        // Only after this can Update start the next coroutine; until then every frame skips the
        // start.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);

        // enemyEndNum is 2, so CreateEnd runs twice: the first pass (count 1) sends a formation
        // plus Lv1_mBoss(0), and the second (count 2) sends Lv1_mBoss(1). The count stays stable
        // across the wait because stage 4 never resets it.
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2)
        {
            this.GetComponent<FormationFly>().Lv1_mBoss(1);
        }

        
        isMaking = false;
    }


}
