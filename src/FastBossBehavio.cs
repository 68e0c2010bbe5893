/*
 * Drives a boss through a repeating three-phase cycle inside FixedUpdate. First it dashes between
 * randomly chosen waypoints. Then it turns to the player and fires pooled bullets for maxShootTime
 * seconds. Then it waits for stayTime seconds, still facing the player, before dashing again. The
 * number of waypoint arrivals before each firing phase is rerolled every cycle. The shared
 * direction field holds a normalized heading to a waypoint while moving, but an unnormalized aim
 * at the player while shooting or staying.
 */
using UnityEngine;

public class FastBossBehavio : MonoBehaviour
{
    enum State
    {
        move,
        shoot,
        stay
    }

    [Header("Moving")]
    public Transform[] waypoints;
    public float speed;


    [Space(20f)]
    public int minJumpsNum;
    public int maxJumpsNum;

    [Space(10f)]
    public float stayTime;

    private int waypointNum;
    private int jumpsNum;
    private int currentJump;

    private Rigidbody2D rbody;
    private Vector2 direction;

    private Transform target;
    private float timer;
    private float shootTimer;

    [Space(20f)]
    [Header("Shooting")]
    public Transform spawnPoints;
    public GameObject BulletPrefab;
    public float bulletSpeed;
    public float firerate;
    public float maxShootTime;

    State currentState;

    // Start is called before the first frame update
    void Start()
    {
        InitVariables();
    }

    void InitVariables()
    {
        // An object tagged Player must exist when Start runs.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        shootTimer = 0f;
        timer = 0f;
        currentState = State.move;
        waypointNum = 0;
        // Reads waypoints[0], so waypoints must already be filled; calling SetWaypoints right
        // after Instantiate still runs before Start.
        CalcDirectionAndRotation();
        ResetJumpParams();
        rbody = GetComponent<Rigidbody2D>();
    }

    public void SetWaypoints(Transform[] points)
    {
        waypoints = points;
    }


    //Обнуление прыжков
    void ResetJumpParams()
    {
        currentJump = 0;
        SetJumpNum();
    }

    //Маскимальное кол-во прыжков
    void SetJumpNum()
    {
        // The int overload excludes maxJumpsNum. With min 2 and max 5 the count is 2, 3 or 4;
        // equal values give exactly that number.
        jumpsNum = Random.Range(minJumpsNum, maxJumpsNum);
    }

    //Выбираем новую точку
    void SelectNewWaypoint(int oldPoint)
    {
        do
        {
            // Redraws until the index differs from the previous one, so the loop can only end when
            // there are at least two waypoints.
            waypointNum = Random.Range(0, waypoints.Length);
        }
        while (waypointNum == oldPoint);
    }

    void CalcDirectionAndRotation()
    { 
        direction = (waypoints[waypointNum].position - transform.position).normalized;
        transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
    }

    void FixedUpdate()
    {
        //в фиксеР так как мы двигаемся через риджитбоди который работает с физикой
        if (currentState == State.move)
        {

            //Расчитываем расстояние между точкой до которой идет команда и  самим объектом
            if (Vector2.Distance(waypoints[waypointNum].position, transform.position) < 1f)
            {
                SelectNewWaypoint(waypointNum);
                CalcDirectionAndRotation();

                // Counts one arrival. The check below switches to shooting on the same step the
                // count is reached.
                currentJump++;
            }

            MoveToPoint(waypoints[waypointNum].position);

            if (currentJump >= jumpsNum)
            {
                ResetJumpParams();
                currentState = State.shoot;
            }
        }

        else if (currentState == State.shoot)
        {
            // Aim at the player, not normalized. Shoot normalizes it for the force, so bullet
            // speed does not depend on distance.
            direction = target.transform.position - transform.position;
            transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

            shootTimer += Time.deltaTime;
            timer += Time.deltaTime;
            // The phase end is checked first, so a shot due on the same step is not fired. Inside
            // FixedUpdate, Time.deltaTime is the fixed step, e.g. 0.02 s, so a firerate of 0.5
            // gives one shot every 25 steps.
            if(shootTimer >= maxShootTime)
            {
                currentState = State.stay;
                timer = 0f;
                shootTimer = 0f;
            }
            else if(timer >= firerate)
            {
                timer = 0f;
                Shoot();
            }
        }

        else if(currentState == State.stay)
        {
            direction = target.transform.position - transform.position;
            transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

            timer += Time.deltaTime;
            if(timer >= stayTime)
            {
                timer = 0f;
                currentState = State.move;
                // Needed because direction still holds the aim at the player. The boss resumes
                // toward the same waypoint it had before shooting.
                CalcDirectionAndRotation();
            }
        }
    }

    void MoveToPoint(Vector3 point)
    {
        // Moves along direction by speed times the step, e.g. 10 × 0.02 = 0.2 units, which is well
        // inside the 1-unit arrival radius.
        rbody.MovePosition(rbody.position + direction * speed * Time.deltaTime);
    }

    void Shoot()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPoints.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        // Impulse applies the whole push at once, so a bullet of mass 1 gains bulletSpeed in
        // velocity.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }
}
