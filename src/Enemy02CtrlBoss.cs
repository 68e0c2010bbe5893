/*
 * Drives a boss that wanders between random points near the player and, on a cooldown while the
 * player is in range, fires an eight-bullet volley taken from the object pool. Update adds frame
 * time to timer, picks a new wander point once the boss is within 1 unit of the current one, and
 * moves the Rigidbody2D one step toward it every frame. A volley resets timer and fires four large
 * bullets straight up, down, left and right and four small ones along the diagonals, each from its
 * own spawn transform. Contact with the player is handled separately by the trigger callback.
 */
using UnityEngine;

public class Enemy02CtrlBoss : MonoBehaviour {

    /// <summary>
    /// Taken from the player's position at the moment it is picked; it does not follow the player
    /// and changes only when the boss comes within 1 unit of it.
    /// </summary>
    private Vector2 destination;
    private Transform target;
    private Vector2 direction;

    public float speed;
    public float attackDistance;

    public Transform spawnPointsB1;
    public Transform spawnPointsB2;
    public Transform spawnPointsB3;
    public Transform spawnPointsB4;

    public Transform spawnPointsS1;
    public Transform spawnPointsS2;
    public Transform spawnPointsS3;
    public Transform spawnPointsS4;

    public float bulletSpeed;

    public GameObject BulletPrefab;
    public GameObject BulletPrefabSmall;

    /// <summary>
    /// Seconds between volleys, compared with timer; a value of zero or below lets a volley fire on
    /// every frame the player is in range.
    /// </summary>
    public float firerate;
    private Rigidbody2D rbody;
    /// <summary>
    /// Keeps growing while the player is out of range, so if it already exceeds firerate, the first
    /// frame back in range fires at once.
    /// </summary>
    private float timer;

    private void Start() {
        InitVariables();
    }

    private void InitVariables(){
        target = GameObject.FindGameObjectWithTag("Player").transform;
        timer = 0;
        destination = new Vector2();
        rbody = GetComponent<Rigidbody2D>();
        // Needs target assigned first, because the first wander point is read from
        // target.position.
        FindNewDestination();
    }

    private void FindNewDestination(){
        // Each axis gets its own offset, so the point lies in a 6 by 6 square centred on the
        // player: with the player at (10, 4) it can be anywhere from (7, 1) to (13, 7).
        float range = 3f;

        destination = target.position;
        destination.x += Random.Range(-range, range);
        destination.y += Random.Range(-range, range);
    }

    private void Update() {
        timer += Time.deltaTime;

        if (Vector2.Distance(destination, transform.position) < 1f){
            FindNewDestination();
        }
        
        direction = target.gameObject.transform.position - transform.position;

        if (timer >= firerate && Vector2.Distance(transform.position, target.position) <= attackDistance){
            timer = 0f;
            ShootB1();
            ShootB2();
            ShootB3();
            ShootB4();
            ShootS1();
            ShootS2();
            ShootS3();
            ShootS4();
        }
        // Normalizing makes each step speed times frame time long, whatever the distance: speed 4
        // at 60 frames per second moves about 0.067 units. When destination equals the body
        // position the normalized vector is zero and the boss holds still.
        direction = (destination - rbody.position).normalized;
        rbody.MovePosition(rbody.position + direction.normalized * speed * Time.deltaTime);
    }
    
    private void ShootB1(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPointsB1.position;
        bullet.SetActive(true);
        // Position is set before activation so the bullet becomes active already at its spawn
        // point; the impulse then changes its velocity once by bulletSpeed divided by its mass.
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, 1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }
    private void ShootB2(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPointsB2.position;
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, -1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }
    private void ShootB3(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPointsB3.position;
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(-1, 0, 0) * bulletSpeed, ForceMode2D.Impulse);
    }
    private void ShootB4(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPointsB4.position;
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(1, 0f, 0f) * bulletSpeed, ForceMode2D.Impulse);
    }

    //small
    private void ShootS1(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS1.position;
        bullet.SetActive(true);
        // Diagonal vectors are not normalized and have length about 1.41, so small bullets get
        // about 1.41 times the impulse of large ones for the same bulletSpeed.
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(-1, 1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }
    private void ShootS2(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS2.position;
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(1, 1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }
    private void ShootS3(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS3.position;
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(1, -1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }
    private void ShootS4(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefabSmall);
        bullet.transform.position = spawnPointsS4.position;
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(-1, -1, 0) * bulletSpeed, ForceMode2D.Impulse);
    }

    /// <summary>
    /// Touching the player body costs one hit each time the trigger is entered, not each frame of
    /// overlap, and none while the ship blinks after a hit.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll){
        // Any Player-tagged collider entering the trigger must carry HullShip; otherwise
        // GetComponent returns null and reading immortality throws.
        if(coll.tag == "Player" && !coll.gameObject.GetComponent<HullShip>().immortality){
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
        }
    }
}
