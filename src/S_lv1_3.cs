/*
 * Drives a level's final enemy schedule: an asteroid call at start, three stages of random spawns
 * and formations, then three CreateEnd steps. The last of these also activates the
 * inspector-assigned finalBoss object. Update picks the stage, and one coroutine at a time, gated
 * by isMaking, waits creationInterval before acting, so that interval paces the whole run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv1_3 : MonoBehaviour
{
    private int enemyCount = 0;
    public int maxEnemysInScene1 = 0;
    public int maxEnemysInScene2 = 0;
    public int maxEnemysInScene3 = 0;

    private bool isMaking = false;
    GameObject[] enemyGameObjects;
    public float creationInterval = 5.0f;

    private int enemyEndNum = 3;

    private int StageNum = 1;
    public GameObject finalBoss;
    void Start()
    {
        this.GetComponent<EnemySpawner>().asteroidIn(15);
    }

    void Update()
    {
        switch (StageNum)
        {
            case 1:

                // The counter is taken before the wait, so reaching the limit switches stage while
                // the last coroutine may still be waiting. The flag that coroutine holds delays
                // the next stage's first start until it finishes.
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
                // After enemyEndNum (3) steps this branch stops matching and Update does nothing
                // more; the schedule does not loop.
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
        // Integer Random.Range excludes the upper bound: enemyNum takes 1 to 4 and enemyGroup 1 to
        // 4.
        int enemyNum = Random.Range(1, 5);
        int enemyGroup = Random.Range(1, 5);

        


            switch (enemyNum)
            {
                case 1:
                this.GetComponent<EnemySpawner>().Spawn_Small1(12, 1f);
                    break;

                case 2:
                    this.GetComponent<EnemySpawner>().Spawn_sr(12);
                    break;

                case 3:
                    this.GetComponent<EnemySpawner>().Spawn_Small4(12);
                    break;
                case 4:
                    this.GetComponent<EnemySpawner>().Spawn_EnemyGo(22);
                break;

                case 5:
                    this.GetComponent<EnemySpawner>().Spawn_Small3(12);
                    break;

                case 6:
                    this.GetComponent<EnemySpawner>().Spawn_Small2(12);
                    break;
                case 7:
                    this.GetComponent<EnemySpawner>().Spawn_Small5(12);
                    break;

                case 8:
                    this.GetComponent<EnemySpawner>().Spawn_Small7(12);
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

        // Releasing the flag here lets the next Update frame start another step. An exception in
        // either spawn call would end the coroutine before this line and leave the flag set.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);

        // Trace: step 1 sends a formation and one Lv1_mBoss(0); step 2 sends two Lv1_mBoss(0)
        // calls; step 3 sends one more plus a formation and the final boss. Each step lands about
        // creationInterval after the previous one.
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

            // finalBoss is a public field with no default, so it must be assigned in the inspector
            // for this step.
            finalBoss.SetActive(true);
        }
        isMaking = false;
    }

}
