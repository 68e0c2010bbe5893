using UnityEngine;

/// <summary>
/// Sends formations and mini-bosses for the level scripts, each at a random spawn point.
/// </summary>
public class FormationFly : MonoBehaviour
{
    public Transform[] spawnPoints;

    /// <summary>
    /// Formation prefabs: groups carried by EnemyAllGo, EnemyAllGoS2, S3 or S4.
    /// </summary>
    public GameObject sr_Team3;
    public GameObject sr2_Team3;
    public GameObject sr_Team5;
    public GameObject sr2_Team5;

    /// <summary>
    /// Mini-boss prefabs (FastBossBehavio ships), and the waypoints they jump between.
    /// </summary>
    public GameObject[] mBossPrefabs;
    public Transform[] waypoints;

    Vector3 RandomPoint()
    {
        return spawnPoints[Random.Range(0, spawnPoints.Length)].position;
    }

    public void Sr_Team3()
    {
        Instantiate(sr_Team3, RandomPoint(), Quaternion.identity);
    }

    public void Sr2_Team3()
    {
        Instantiate(sr2_Team3, RandomPoint(), Quaternion.identity);
    }

    public void Sr_Team5()
    {
        Instantiate(sr_Team5, RandomPoint(), Quaternion.identity);
    }

    public void Sr2_Team5()
    {
        Instantiate(sr2_Team5, RandomPoint(), Quaternion.identity);
    }

    /// <summary>
    /// The waypoints are handed over before the boss's Start, which reads them.
    /// </summary>
    public void Lv1_mBoss(int num)
    {
        GameObject mBoss = Instantiate(mBossPrefabs[num], RandomPoint(), Quaternion.identity);
        mBoss.GetComponent<FastBossBehavio>().SetWaypoints(waypoints);
    }
}
