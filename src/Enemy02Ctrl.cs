using UnityEngine;

/// <summary>
/// Roams between random points near the player.
/// </summary>
public class Enemy02Ctrl : MonoBehaviour {

    private Vector2 destination;
    private Transform target;
    private Vector2 direction;

    public float speed;
    private Rigidbody2D rbody;

    private void Start() {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        rbody = GetComponent<Rigidbody2D>();
        FindNewDestination();
    }

    /// <summary>
    /// Picks a point up to 3 units from the player on each axis.
    /// </summary>
    private void FindNewDestination(){
        float range = 3f;

        destination = target.position;
        destination.x += Random.Range(-range, range);
        destination.y += Random.Range(-range, range);
    }

    private void Update() {
        if (Vector2.Distance(destination, transform.position) < 1f){
            FindNewDestination();
        }

        direction = (destination - rbody.position).normalized;
        transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        rbody.MovePosition(rbody.position + direction * speed * Time.deltaTime);
    }
}
