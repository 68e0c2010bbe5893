/*
 * Wanders to random points within 3 units per axis of the player, always faces the player, and
 * fires one pooled bullet at the player on a cooldown while within attackDistance. The direction
 * field holds the vector to the player for the rotation and the shot, then is overwritten with the
 * movement heading in the same frame.
 */
using UnityEngine;

public class Enemy07Ctrl : MonoBehaviour {

    private Vector2 destination;
    private Transform target;
    private Vector2 direction;

    public float speed;
    public float attackDistance;
    public Transform spawnPoint;
    public float bulletSpeed;
    public GameObject BulletPrefab;
    public float firerate;
    private Rigidbody2D rbody;
    private float timer;

    private void Start() {
        InitVariables();
    }

    private void InitVariables(){
        target = GameObject.FindGameObjectWithTag("Player").transform;
        timer = 0;
        destination = new Vector2();
        rbody = GetComponent<Rigidbody2D>();
        FindNewDestination();
    }

    private void FindNewDestination(){
        float range = 3f;

        destination = target.position;
        destination.x += Random.Range(-range, range);
        destination.y += Random.Range(-range, range);
    }
    
    private void Update(){
        timer += Time.deltaTime;

        if (Vector2.Distance(destination, transform.position) < 1f){
            FindNewDestination();
        }
        
        // The vector to the player is taken here so the shot and the rotation below aim at the
        // player; the z difference is dropped on assignment to Vector2.
        direction = target.gameObject.transform.position - transform.position;

        if (timer >= firerate && Vector2.Distance(transform.position, target.position) <= attackDistance){
            timer = 0f;
            Shoot();
        }
        // Uses the aim vector, so the enemy faces the player rather than its direction of travel.
        transform.rotation = Quaternion.LookRotation(Vector3.forward, direction.normalized);
        // Overwritten only after shooting; a call to Shoot placed below this line would fire
        // toward the wander point instead of the player.
        direction = (destination - rbody.position).normalized;
        rbody.MovePosition(rbody.position + direction.normalized * speed * Time.deltaTime);
    }

    private void Shoot(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPoint.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        // Normalizing makes the impulse bulletSpeed whatever the range: a player 8 units away and
        // one 2 units away get the same bullet speed.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }
}
