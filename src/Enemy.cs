using UnityEngine;

/// <summary>
/// A lone enemy ship that flies at the player, facing it.
/// </summary>
public class Enemy : MonoBehaviour {

    private Transform target;
    public float speed;

    private void Start() {
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    private void Update() {
        float step = speed * Time.deltaTime;
        Vector3 dir = target.position - transform.position;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        transform.rotation = Quaternion.LookRotation(Vector3.forward, dir);
    }
}
