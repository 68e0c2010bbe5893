/*
 * Moves an enemy in legs toward random points near the player, stopping at each one and dropping a
 * mine when the stop ends. Arriving within 0.5 units sets pause, picks the next point within 5
 * units per axis of the player and resets timer. While paused, Update returns early; after
 * pauseTime seconds it spawns a mine at the current position and moves on, facing its heading.
 */
using UnityEngine;

public class Enemy03Ctrl : MonoBehaviour {

    public GameObject minePrefab;
    public float speed;
    public float pauseTime = 1.5f;
    private Vector2 destination;
    private Vector2 direction;
    private float timer;
    private bool pause;
    private Transform target;
    private Rigidbody2D rbody;

    private void Start() {
        InitVariables();
    }

    private void InitVariables(){
        target = GameObject.FindGameObjectWithTag("Player").transform;
        timer = 0;
        destination = new Vector2();
        pause = false;
        // Runs before rbody is fetched, which works because it only reads target.
        FindNewDestination();
        rbody = GetComponent<Rigidbody2D>();
    }

    private void Update() {
        timer += Time.deltaTime;

        if (pause){
            if (timer >= pauseTime){
                pause = false;
                // The mine appears on the first frame after pauseTime elapses, and that same frame
                // already moves toward the new point.
                SpawnMine();
            } else{
                // Returning here keeps the enemy still and unrotated for the whole pause.
                return;
            }
        }

        if (Vector2.Distance(transform.position, destination) < 0.5f){
            pause = true;
            FindNewDestination();
            timer = 0;
        }

        direction = (destination - rbody.position).normalized;
        // With Vector3.forward as the forward axis and direction as up, the sprite's local up
        // turns to face the heading in the 2D plane.
        transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        rbody.MovePosition(rbody.position + direction.normalized * speed * Time.deltaTime);
    }

    private void RandomRotate(){
        Quaternion targetRotation = Quaternion.LookRotation(direction, Vector3.up);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 5f);
    }

    private void FindNewDestination(){
        float range = 5f;

        destination = target.position;
        destination.x += Random.Range(-range, range);
        destination.y += Random.Range(-range, range);
    }

    private void SpawnMine(){
        Instantiate(minePrefab, transform.position, Quaternion.identity);
    }
}
