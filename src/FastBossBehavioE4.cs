/*
 * Runs a boss through a repeating three-phase cycle inside FixedUpdate. First it flies in straight
 * lines between randomly chosen waypoints until it has made a random number of arrivals. Then it
 * fires fixed eight-way volleys of pooled bullets for maxShootTime seconds, and then it waits
 * stayTime seconds before flying again. The timer field serves both the firing interval and the
 * wait; shootTimer bounds the firing phase. The movement direction is fixed when a waypoint is
 * picked, so it must be recomputed whenever flying resumes.
 */
using UnityEngine;

public class FastBossBehavioE4 : MonoBehaviour
{
    /// <summary>
    /// Phases run in the order move, shoot, stay, then back to move, and FixedUpdate makes every
    /// transition.
    /// </summary>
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
    /// <summary>
    /// waypointNum indexes the point currently flown toward, jumpsNum is how many arrivals end a
    /// move phase, and currentJump counts them.
    /// </summary>
    private int waypointNum;
    private int jumpsNum;
    private int currentJump;

    private Rigidbody2D rbody;
    private Vector2 direction;
    private Transform target;
    /// <summary>
    /// During shoot this measures the firing interval and during stay the wait; each transition
    /// zeroes it so the next phase starts from 0.
    /// </summary>
    private float timer;
    private float shootTimer;
    [Space(20)]

    [Header("Shooting")]
    public Transform spawnPointsB1;
    public Transform spawnPointsB2;
    public Transform spawnPointsB3;
    public Transform spawnPointsB4;
    public Transform spawnPointsS1;
    public Transform spawnPointsS2;
    public Transform spawnPointsS3;
    public Transform spawnPointsS4;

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
        // Looked up once; FindGameObjectWithTag returns null when no object has the tag, so
        // .transform then throws.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        shootTimer = 0;
        timer = 0;
        currentState = State.move;
        waypointNum = 0;
        // Reads waypoints[0], so the array must be non-empty before Start, either set in the
        // Inspector or through SetWaypoints.
        CalcDirectionAndRotation();
        ResetJumpParams();
        rbody = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// waypointNum is not reset here, so a replacement array must still contain the current index.
    /// </summary>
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
        // The int overload excludes the upper bound: min 2 and max 5 yield 2, 3 or 4 arrivals, and
        // equal bounds yield that value.
        jumpsNum = Random.Range(minJumpsNum, maxJumpsNum);
    }

    /// <summary>
    /// Redraws until the index differs from oldPoint, so the boss never picks the point it just
    /// reached; this needs at least two waypoints, since with one every draw repeats the old index.
    /// </summary>
    private void SelectNewWaypoint(int oldPoint)
    {
        while (true)
        {
            waypointNum = Random.Range(0, waypoints.Length);
            if (waypointNum != oldPoint) break;
        }
    }

    private void CalcDirectionAndRotation()
    {
        // Normalized so that speed alone sets the distance per step; the direction is not re-aimed
        // during flight, so the boss travels in a straight line from where it stood.
        direction = (waypoints[waypointNum].position - transform.position).normalized;
    }

    private void FixedUpdate()
    {
        if (currentState == State.move)
        {
            // Arrival counts within 1 unit; the new target and direction take effect on this same
            // step, because MoveToPoint below already uses them.
            if (Vector2.Distance(waypoints[waypointNum].position, transform.position) < 1)
            {
                SelectNewWaypoint(waypointNum);
                CalcDirectionAndRotation();
                currentJump += 1;
            }

            MoveToPoint(waypoints[waypointNum].position);

            // Checked after every step, so with jumpsNum 3 the third arrival switches to shoot;
            // ResetJumpParams rerolls the count for the next move phase.
            if (currentJump >= jumpsNum)
            {
                ResetJumpParams();
                currentState = State.shoot;
            }
        }
        else if (currentState == State.shoot)
        {
            direction = target.transform.position - transform.position;
            
            shootTimer += Time.deltaTime;
            timer += Time.deltaTime;

            // This check runs before firing and returns, so the step that ends the phase fires
            // nothing. With firerate 0.5 and maxShootTime 3, volleys land near 0.5, 1.0, 1.5, 2.0
            // and 2.5 s, and the one due at 3.0 is suppressed.
            if (shootTimer >= maxShootTime)
            {
                currentState = State.stay;
                timer = 0;
                shootTimer = 0;
                return;
            }

            // Each volley fires all eight shots at once: four large bullets along the axes and
            // four small ones on the diagonals.
            if (timer >= firerate)
            {
                timer = 0;
                ShootB1();
                ShootB2();
                ShootB3();
                ShootB4();
                ShootS1();
                ShootS2();
                ShootS3();
                ShootS4();
            }
        }
        else if (currentState == State.stay)
        {
            direction = target.transform.position - transform.position;

            timer += Time.deltaTime;

            // The direction set above is the raw, unnormalized offset to the player. Without
            // CalcDirectionAndRotation, movement would head at the player with speed scaled by
            // that distance.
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
        // With speed 5 and the default fixed step of 0.02 s, the boss advances 0.1 units per
        // physics step.
        rbody.MovePosition(rbody.position + direction * speed * Time.deltaTime);
    }

    private void ShootB1()
    {
        // The pooled object is positioned while still inactive, so it becomes active already at
        // the spawn point, and the impulse is applied after activation.
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPointsB1.position;

        bullet.SetActive(true);

        // Axis vectors have length 1, so the impulse magnitude equals bulletSpeed.
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(0,1,0) * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootB2()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPointsB2.position;

        bullet.SetActive(true);

        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, -1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootB3()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPointsB3.position;

        bullet.SetActive(true);

        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(-1, 0, 0) * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootB4()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPointsB4.position;

        bullet.SetActive(true);

        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(1, 0, 0) * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootS1()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS1.position;

        bullet.SetActive(true);

        // Diagonal vectors have length about 1.414, so small bullets get about 41% more impulse
        // than axis shots: bulletSpeed 10 gives about 14.1.
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(-1, 1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootS2()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS2.position;

        bullet.SetActive(true);

        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(1, 1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootS3()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS3.position;

        bullet.SetActive(true);

        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(1, -1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }

    private void ShootS4()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS4.position;

        bullet.SetActive(true);

        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(-1, -1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Every collider tagged Player must carry HullShip, otherwise GetComponent returns null
        // and the access throws; an immortal player takes no damage.
        if (coll.tag == "Player" && !coll.gameObject.GetComponent<HullShip>().immortality)
        {
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
        }
    }
}
