/*
 * Spawns a level's enemies across four stages chosen in Update. Stages 1 to 3 repeat CreateEnemy
 * until that stage's inspector limit is met; each run makes one random EnemySpawner call and one
 * random formation after a creationInterval wait. Stage 4 runs CreateEnd once for a formation and
 * a boss. The isMaking flag allows one live coroutine, so the counters and the flag are shared
 * only between Update and that coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv2_1 : MonoBehaviour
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

                // Equality, not "at least", advances the stage. The count rises by one per started
                // coroutine and starts stop at the limit, so the two meet exactly.
                if (enemyCount < maxEnemysInScene1)
                {
                    if (!isMaking)
                    {
                        // The flag is set here and cleared at the end of the coroutine, so a stage
                        // has at most one pending spawn.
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
                // Stage 4 has no transition; once the end step has started, Update leaves the
                // state unchanged.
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
        // Integer Random.Range excludes the top value, so enemyNum runs 1 to 5 and enemyGroup 1 to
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
                    this.GetComponent<EnemySpawner>().Spawn_EnemyGo(20);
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

        // The next coroutine cannot start until this runs, which is what spaces spawns one
        // interval apart.
        isMaking = false;
    }

    IEnumerator CreateEnd()
    {
        enemyCount++;

        yield return new WaitForSeconds(creationInterval);

        // With enemyEndNum 1 only this count occurs. Update stops starting CreateEnd once the
        // count reaches 1, so the level's scripted spawns end here.
        if (enemyCount == 1)
        {
            this.GetComponent<FormationFly>().Sr2_Team5();
            this.GetComponent<FormationFly>().Lv1_mBoss(1);
        }
        isMaking = false;
    }


}
