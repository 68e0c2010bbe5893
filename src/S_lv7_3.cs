/*
 * Runs a level's enemy spawning as a four-stage sequence stepped from Update. Stages 1 to 3 start
 * random CreateEnemy waves, one at a time, until each stage's Inspector limit is matched. Stage 4
 * runs three scripted CreateEnd waves. Update and the coroutines share enemyCount and isMaking:
 * coroutines raise the count and hold the flag, and Update uses both to pace waves and reset
 * between stages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv7_3 : MonoBehaviour
{
    /// <summary>
    /// Waves started in this stage. Stage changes set it back to 0, and stage 4 uses it to choose
    /// the end wave.
    /// </summary>
    private int enemyCount = 0;
    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// Set while a wave is waiting or spawning, so waves never overlap.
    /// </summary>
    private bool isMaking = false; 
    private GameObject[] enemyGameObjects;

    public float creationInterval = 5f;

    /// <summary>
    /// Three end waves, one per CreateEnd branch.
    /// </summary>
    int enemyEndNum = 3;

    int StageNum = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Called once before the first Update frame, ahead of all waves.
        GetComponent<EnemySpawner>().asteroidIn(10);
    }

    // Update is called once per frame
    void Update()
    {
        // Example: maxEnemysInScene1 = 2. The first wave makes the count 1, and the second makes
        // it 2 as it starts. The next frame resets the count and moves to stage 2, whose first
        // wave waits for the pending one to clear isMaking.
        switch (StageNum) {
            case 1:
                if (enemyCount < maxEnemysInScene1){
                    if (!isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene1){
                    enemyCount = 0;
                    StageNum = 2;

                }
                break;

            case 2:
                if (enemyCount < maxEnemysInScene2){
                    if (!isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene2){
                    enemyCount = 0;
                    StageNum = 3;

                }
                break;
            
            case 3:
                if (enemyCount < maxEnemysInScene3){
                    if (!isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnemy());
                    }
                }
                else if (enemyCount == maxEnemysInScene3){
                    enemyCount = 0;
                    StageNum = 4;

                }
                break;

            case 4:
                // After the third end wave starts, this test fails on every later frame.
                if (enemyCount < enemyEndNum && !isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnd());
                    }
                break;
        }
    }

    private IEnumerator CreateEnemy()
    {
        // Counted before waiting, so the stage can close as soon as its last wave is claimed.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // Integer Random.Range excludes the upper bound, giving values 1 to 8 and 1 to 4, one for
        // each case below.
        int enemyNum = Random.Range(1,9);
        int enemyGroup = Random.Range(1,5);
        
        switch (enemyNum){
            case 1:
                GetComponent<EnemySpawner>().Spawn_mb3();
                break;
            case 2:
                GetComponent<EnemySpawner>().Spawn_mb2();
                break;
            case 3:
                GetComponent<EnemySpawner>().Spawn_Small4(90);
                break;
            case 4:
                GetComponent<EnemySpawner>().Spawn_mb6();
                break;
            case 5:
                GetComponent<EnemySpawner>().Spawn_Small3(90);
                break;
            case 6:
                GetComponent<EnemySpawner>().Spawn_Small2(90);
                break;
            case 7:
                GetComponent<EnemySpawner>().Spawn_Small5(180);
                break;
            case 8:
                GetComponent<EnemySpawner>().Spawn_Small7(180);
                break;
        }

        switch (enemyGroup){
            case 1:
                GetComponent<FormationFly>().Sr_Team3();
                break;
            case 2:
                GetComponent<FormationFly>().Sr2_Team3();
                break;
            case 3:
                GetComponent<FormationFly>().Sr_Team5();
                break;
            case 4:
                GetComponent<FormationFly>().Sr2_Team5();
                break;
        }

        // Cleared after both spawn calls, so Update can begin the next wave.
        isMaking = false;
    }

    private IEnumerator CreateEnd(){
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // The count cannot change during the wait while isMaking is set, so it picks among end
        // waves 1, 2 and 3.
        if (enemyCount == 1){
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2){
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3){
            GetComponent<FormationFly>().Lv1_mBoss(1);
            GetComponent<FormationFly>().Sr2_Team5();
        }
        isMaking = false;
    }


}
