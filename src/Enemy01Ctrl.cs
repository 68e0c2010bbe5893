/*
 * Turns toward the player each frame and fires one pooled bullet per firerate seconds, pushed
 * along that facing.
 */
using UnityEngine;

/// <summary>
/// Faces the player and fires a pooled bullet at it from spawnPoint every firerate seconds.
/// </summary>
public class Enemy01Ctrl : MonoBehaviour {

    private Transform target;
    private Vector2 direction;

    public Transform spawnPoint;
    public float bulletSpeed;
    public GameObject BulletPrefab;
    public float firerate;
    private float timer;

    private void Start() {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        // timer starts at zero, so the first shot comes one full firerate after Start; with
        // firerate 2, that is at about 2 seconds.
        timer = 0;
    }

    private void Update() {
        timer += Time.deltaTime;

        direction = target.position - transform.position;
        transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);

        if (timer >= firerate){
            // Resetting to zero instead of subtracting firerate drops any extra time, so shots
            // fall slightly more than firerate apart.
            timer = 0f;
            Shoot();
        }
    }

    private void Shoot(){
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPoint.position;
        bullet.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        bullet.SetActive(true);
        // The bullet is activated before it is pushed, and the direction is normalized so the
        // impulse does not grow with the distance to the player.
        bullet.GetComponent<Rigidbody2D>().AddForce(direction.normalized * bulletSpeed, ForceMode2D.Impulse);
    }
}
