/*
 * Runs a boss in a repeating cycle inside FixedUpdate. It flies straight between random waypoints
 * until it reaches a random arrival count, then fires aimed three-bullet volleys for maxShootTime
 * seconds, then pauses for stayTime seconds. During firing and pausing it rotates each physics
 * step to face the player, and the volleys reuse that direction. A single timer field serves both
 * the firing interval and the pause and is zeroed at each phase change; contact with a
 * non-immortal player costs it a hit point.
 */
using UnityEngine;

public class FastBossBehavioE6 : MonoBehaviour
{
    private enum State
    {
        move,
        shoot,
        stay
    }

    [Header("Moving")]
    public Transform[] waypoints;
    public float speed;
    [Space(20)]
    public int minJumpsNum;
    public int maxJumpsNum;
    [Space(10)]
    public float stayTime;
    private int waypointNum;
    private int jumpsNum;
    /// <summary>
    /// jumpsNum is the target number of arrivals for a move phase, and currentJump is the count so
    /// far.
    /// </summary>
    private int currentJump;

    private Rigidbody2D rbody;
    private Vector2 direction;
    private Transform target;
    private float timer;
    private float shootTimer;
    [Space(20)]

    [Header("Shooting")]
    public Transform spawnPoints;
    public Transform spawnPointsS1;
    public Transform spawnPointsS2;

    public GameObject BulletPrefab;
    public GameObject BulletPrefabSmall;
    public float bulletSpeed;
    public float firerate;
    public float maxShootTime;

    State currentState;

    private void Start()
    {
        InitVariables();
    }

    private void InitVariables()
    {
        // Resolved once at Start; a missing Player tag makes FindGameObjectWithTag return null and
        // this line throw.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        shootTimer = 0;
        timer = 0;
        currentState = State.move;
        waypointNum = 0;
        // Reads waypoints[0], so waypoints must be filled before Start, in the Inspector or by
        // SetWaypoints.
        CalcDirectionAndRotation();
        ResetJumpParams();
        rbody = GetComponent<Rigidbody2D>();
    }

    public void SetWaypoints(Transform[] points)
    {
        waypoints = points;
    }

    private void ResetJumpParams()
    {
        currentJump = 0;
        SetJumpNum();
    }

    private void SetJumpNum()
    {
        // The upper bound is exclusive for ints: bounds 3 and 6 give 3, 4 or 5 arrivals.
        jumpsNum = Random.Range(minJumpsNum, maxJumpsNum);
    }

    private void SelectNewWaypoint(int oldPoint)
    {
        // Repeats the draw while it equals oldPoint, so at least two waypoints are needed for the
        // loop to end.
        while (true)
        {
            waypointNum = Random.Range(0, waypoints.Length);
            if (waypointNum != oldPoint) break;
        }
    }

    private void CalcDirectionAndRotation()
    {
        direction = (waypoints[waypointNum].position - transform.position).normalized;
        // LookRotation with Vector3.forward rotates only in the 2D plane, pointing the local up
        // axis along direction.
        transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
    }

    private void FixedUpdate()
    {
        if (currentState == State.move)
        {
            // An arrival within 1 unit switches target and heading in the same step, before the
            // move below.
            if (Vector2.Distance(waypoints[waypointNum].position, transform.position) < 1)
            {
                SelectNewWaypoint(waypointNum);
                CalcDirectionAndRotation();
                currentJump += 1;
            }

            MoveToPoint(waypoints[waypointNum].position);

            // Tested after moving, so with jumpsNum 4 the fourth arrival starts shooting;
            // ResetJumpParams draws a new count.
            if (currentJump >= jumpsNum)
            {
                ResetJumpParams();
                currentState = State.shoot;
            }
        }
        else if (currentState == State.shoot)
        {
            // This is the unnormalized player offset; the shot methods normalize it so bullet
            // speed does not depend on distance.
            direction = target.transform.position - transform.position;
            transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

            shootTimer += Time.deltaTime;
            timer += Time.deltaTime;

            // Returns before the fire check, so the step that ends the phase fires no volley.
            if (shootTimer >= maxShootTime)
            {
                currentState = State.stay;
                timer = 0;
                shootTimer = 0;
                return;
            }

            if (timer >= firerate)
            {
                timer = 0;
                Shoot();
                ShootS1();
                ShootS2();
            }
        }
        else if (currentState == State.stay)
        {
            direction = target.transform.position - transform.position;
            transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

            timer += Time.deltaTime;

            // Re-aiming here matters because the player offset stored above is unnormalized and
            // would scale movement speed with distance.
            if (timer >= stayTime)
            {
                timer = 0;
                currentState = State.move;
                CalcDirectionAndRotation();
            }
        }
    }

    private void MoveToPoint(Vector3 point)
    {
        // Moves speed × fixed step along the stored heading each physics step.
        rbody.MovePosition(rbody.position + direction * speed * Time.deltaTime);
    }

    private void Shoot()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        // Set before SetActive, so the bullet is activated at the spawn point and already facing
        // the player.
        bullet.transform.position = spawnPoints.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

        bullet.SetActive(true);

        // With the player 8 units away the raw direction has length 8; normalizing keeps the
        // impulse at bulletSpeed.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootS1()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS1.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

        bullet.SetActive(true);

        // Shares the main shot's direction, so the three bullets travel parallel rather than
        // meeting at the player.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootS2()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS2.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

        bullet.SetActive(true);

        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // A Player-tagged collider without HullShip makes this throw; immortal players take no
        // damage.
        if (coll.tag == "Player" && !coll.gameObject.GetComponent<HullShip>().immortality)
        {
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
        }
    }
}
