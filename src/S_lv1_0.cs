/*
 * Releases a level's enemies in four stages, driven by a state machine in Update. Stages 1 to 3
 * each run CreateEnemy until their inspector limit is reached, then zero the counter and move on;
 * stage 4 runs CreateEnd for the closing formation and boss. The isMaking flag allows one spawning
 * coroutine at a time, so spawns arrive about creationInterval seconds apart. EnemySpawner and
 * FormationFly are fetched with GetComponent and must sit on this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv1_0 : MonoBehaviour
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
        // A limit of 0 advances at once, so with every limit at 0 StageNum goes 1, 2, 3, 4 over
        // three frames. A negative limit matches neither branch and holds the stage where it is.
        switch (StageNum)
        {
            case 1:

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
        // The count rises before the wait. With maxEnemysInScene1 = 3, the stage therefore
        // advances as soon as the third coroutine starts; isMaking stays set, so stage 2 begins
        // only after that third spawn lands.
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes its upper bound, so enemyNum is 1 or 2.
        int enemyNum = Random.Range(1, 3);

        


            switch (enemyNum)
            {
                case 1:
                this.GetComponent<EnemySpawner>().Spawn_Small1(10, 1f);
                    break;

                case 2:
                    this.GetComponent<EnemySpawner>().Spawn_sr(10);
                    break;

                case 3:
                    this.GetComponent<EnemySpawner>().Spawn_EnemyGo(10);
                    break;

            }

        


        //formationFly
        if (StageNum == 2)
        {
            // These fields are read after the wait. When Update has already advanced the stage
            // during that wait, a stage's last coroutine sees the next stage's number and a count
            // of 0.
            if (enemyCount == 3 || enemyCount == 7)
            {
                this.GetComponent<FormationFly>().Sr_Team3();
            }
        }
        if (StageNum == 3)
        {
            if (enemyCount == 4 || enemyCount == 8 )
            {
                this.GetComponent<FormationFly>().Sr2_Team3();
            }
        }
        

        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);

        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Lv1_mBoss(1);
            this.GetComponent<FormationFly>().Sr_Team3();
        }
        isMaking = false;
    }


}
