/*
 * Runs a level's enemy waves as a small state machine driven from Update. Three normal stages each
 * start CreateEnemy coroutines one at a time until their Inspector count is reached. A fourth
 * stage then runs CreateEnd a fixed number of times to release boss groups. Update and the
 * coroutines share enemyCount and isMaking: Update reads them to decide when to start a wave or
 * change stage, and each coroutine raises the count when it starts and clears the flag when it
 * ends. All spawning goes through EnemySpawner and FormationFly components, which must sit on the
 * same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_lv6_4 : MonoBehaviour
{
    /// <summary>
    /// Waves started in the current stage. It is reset to 0 at each stage change and reused as the
    /// wave number in stage 4.
    /// </summary>
    private int enemyCount = 0;
    public int maxEnemysInScene1;
    public int maxEnemysInScene2;
    public int maxEnemysInScene3;
    /// <summary>
    /// True while a coroutine is waiting or spawning, so at most one wave is pending at a time.
    /// </summary>
    private bool isMaking = false; 
    private GameObject[] enemyGameObjects;

    public float creationInterval = 5f;

    /// <summary>
    /// Number of CreateEnd waves run in stage 4. CreateEnd has a branch for each value from 1 to 3.
    /// </summary>
    int enemyEndNum = 3;

    int StageNum = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once before the first Update, so this call comes before any wave.
        GetComponent<EnemySpawner>().asteroidIn(12);
    }

    // Update is called once per frame
    void Update()
    {
        // Example with maxEnemysInScene1 = 3. The count reaches 3 when the third coroutine begins
        // its wait, so on the next frame the stage moves to 2 while that wave is still pending.
        // Stage 2's first wave then waits until isMaking clears. A count of 0 skips the stage on
        // the first frame.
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
                // No stage follows this one, so once enemyEndNum waves have started nothing more
                // is launched.
                if (enemyCount < enemyEndNum && !isMaking){
                        isMaking = true;
                        StartCoroutine(CreateEnd());
                    }
                break;
        }
    }

    private IEnumerator CreateEnemy()
    {
        // The count rises before the delay so that Update can end the stage as soon as the last
        // wave is claimed.
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        int enemyNum = Random.Range(1,8);
        // Each wave makes one spawner call and, picked separately, one FormationFly formation; the
        // range 1 to 4 matches the four group cases.
        int enemyGroup = Random.Range(1,5);
        
        switch (enemyNum){
            case 1:
                GetComponent<EnemySpawner>().Spawn_mb3();
                break;
            case 2:
                GetComponent<EnemySpawner>().Spawn_sr(65);
                break;
            case 3:
                GetComponent<EnemySpawner>().Spawn_Small4(65);
                break;
            case 4:
                GetComponent<EnemySpawner>().Spawn_mb5();
                break;
            case 5:
                GetComponent<EnemySpawner>().Spawn_Small3(65);
                break;
            case 6:
                GetComponent<EnemySpawner>().Spawn_Small2(65);
                break;
            case 7:
                GetComponent<EnemySpawner>().Spawn_Small5(65);
                break;
            case 8:
                GetComponent<EnemySpawner>().Spawn_Small7(65);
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

        // Cleared only after both spawns, so Update starts the next wave on a later frame.
        isMaking = false;
    }

    private IEnumerator CreateEnd(){
        enemyCount++;
        yield return new WaitForSeconds(creationInterval);
        // The count cannot change during the wait, because isMaking blocks new coroutines, so it
        // identifies this end wave as 1, 2 or 3.
        if (enemyCount == 1){
            GetComponent<FormationFly>().Sr2_Team5();
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 2){
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Lv1_mBoss(0);
        }
        else if (enemyCount == 3){
            GetComponent<FormationFly>().Lv1_mBoss(0);
            GetComponent<FormationFly>().Lv1_mBoss(1);
            GetComponent<FormationFly>().Sr2_Team5();
        }
        isMaking = false;
    }


}
