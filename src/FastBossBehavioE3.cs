using UnityEngine;

public class FastBossBehavioE3 : MonoBehaviour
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
    public Transform spawnPointsS3; //Для стрельбы маленькими пулями
    public Transform spawnPointsS4; //Для стрельбы маленькими пулями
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
        // maxJumpsNum is exclusive. With min 1 and max 4, the boss makes 1, 2 or 3 arrivals per
        // cycle.
        jumpsNum = Random.Range(minJumpsNum, maxJumpsNum);
    }

    //Выбираем новую точку
    void SelectNewWaypoint(int oldPoint)
    {
        do
        {
            // Repeats until the index changes, so this loop only ends when there are at least two
            // waypoints.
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
            // Aim from the boss centre, not normalized. All five guns share it, so the bullets
            // travel in parallel lanes offset by their muzzle positions.
            direction = target.transform.position - transform.position;
            transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

            shootTimer += Time.deltaTime;
            timer += Time.deltaTime;
            // The end of the phase is tested before the fire tick, so a volley due on the same
            // step is dropped. Here Time.deltaTime is the fixed step: at 0.02 s with a firerate of
            // 0.4, a volley fires every 20 steps.
            if(shootTimer >= maxShootTime)
            {
                currentState = State.stay;
                timer = 0f;
                shootTimer = 0f;
            }
            else if(timer >= firerate)
            {
                timer = 0f;
                // Each tick spends five pooled bullets, one large and four small, all on the same
                // step.
                Shoot();
                ShootS1();
                ShootS2();
                ShootS3();
                ShootS4();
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
                // Restores a normalized heading to the unchanged waypoint; without this, movement
                // would follow the stale, unnormalized aim at the player.
                CalcDirectionAndRotation();
            }
        }
    }

    void MoveToPoint(Vector3 point)
    {
        // Advances speed times the step along direction, e.g. 10 × 0.02 = 0.2 units, staying
        // inside the 1-unit arrival radius.
        rbody.MovePosition(rbody.position + direction * speed * Time.deltaTime);
    }

    void Shoot()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPoints.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        // Impulse with a normalized direction gives every bullet the same push of bulletSpeed.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    void ShootS1()
    {
        // The four side guns draw from the pool using BulletPrefabSmall and differ only in their
        // muzzle transforms.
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
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    void ShootS3()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS3.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }
    
    void ShootS4()
    {
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS4.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        // The last side gun uses the same aim and speed as the other four, completing the
        // five-bullet volley.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }

    //Наказание для игрока если он столкнулся с боссом
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Needs a HullShip on the Player object; damage applies once per trigger entry, outside
        // the blink after a hit.
        if(coll.tag == "Player" && !coll.gameObject.GetComponent<HullShip>().immortality)
        {
            // Applied once per entry into the trigger, and only while the player's HullShip is not
            // flagged as immortal.
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
        }
    }
}
