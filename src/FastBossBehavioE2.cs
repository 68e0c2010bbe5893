/*
 * Drives a boss that repeats a move, shoot and stay cycle inside FixedUpdate. It dashes between
 * random waypoints until a rerolled number of arrivals is reached. Then, for maxShootTime seconds,
 * it fires volleys of three pooled bullets at the player on each firerate tick: a large one from
 * spawnPoints and small ones from spawnPointsS1 and spawnPointsS2. After that it waits for
 * stayTime seconds facing the player. Touching the boss trigger also costs the player hit points
 * through HullShip.
 */
using UnityEngine;

public class FastBossBehavioE2 : MonoBehaviour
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
    public Transform spawnPointsS1; //Для стрельбы маленькими пулями
    public Transform spawnPointsS2; //Для стрельбы маленькими пулями
    public GameObject BulletPrefab;
    public GameObject BulletPrefabSmall; // Для Var Стрельбы маленькими 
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
        // Reads waypoints[0], so waypoints must already be filled; SetWaypoints called right after
        // Instantiate still runs before Start.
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
        // maxJumpsNum is exclusive. With min 2 and max 5, the boss makes 2, 3 or 4 arrivals before
        // each firing phase.
        jumpsNum = Random.Range(minJumpsNum, maxJumpsNum);
    }

    //Выбираем новую точку
    void SelectNewWaypoint(int oldPoint)
    {
        do
        {
            // Repeats until the index changes, so at least two waypoints are needed for this loop
            // to end.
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

                // One arrival counted. The switch to shooting below happens on the same step the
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
            // Aim from the boss centre to the player, not normalized. All three guns reuse it, so
            // the side bullets fly parallel to the main one instead of converging on the player.
            direction = target.transform.position - transform.position;
            transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

            shootTimer += Time.deltaTime;
            timer += Time.deltaTime;
            // The end of the phase takes priority, so a volley due on the same step is skipped.
            // Time.deltaTime here is the fixed step, e.g. 0.02 s, so a firerate of 0.5 means a
            // volley every 25 steps.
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
                // All three bullets leave on the same step with the same direction and
                // bulletSpeed; only their muzzle points and prefabs differ.
                ShootS1();
                ShootS2();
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
                // Replaces the player aim with a normalized heading to the current waypoint, so
                // movement speed goes back to speed and not the distance to the player.
                CalcDirectionAndRotation();
            }
        }
    }

    void MoveToPoint(Vector3 point)
    {
        // Moves speed times the step along direction, e.g. 10 × 0.02 = 0.2 units, within the
        // 1-unit arrival radius.
        rbody.MovePosition(rbody.position + direction * speed * Time.deltaTime);
    }

    void Shoot()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPoints.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        // Normalizing makes the impulse equal to bulletSpeed whatever the distance to the player.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    void ShootS1()
    {
        // Both side guns draw from the pool using BulletPrefabSmall, but they share bulletSpeed
        // with the main gun.
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS1.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    void ShootS2()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS2.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        // Same push as the other guns, so small and large bullets move at the same speed if their
        // masses match.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    //Наказание для игрока если он столкнулся с боссом
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Fires only when a collider enters the trigger, so a player resting against the boss
        // loses HP once per entry, and none while it blinks; the Player object needs a HullShip
        // component.
        if(coll.tag == "Player" && !coll.gameObject.GetComponent<HullShip>().immortality)
        {
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
        }
    }
}
