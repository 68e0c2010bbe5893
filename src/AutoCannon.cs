/*
 * Turns its parent toward the nearest Enemy-tagged object inside its trigger and fires pooled
 * bullets at it every firerate seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoCannon : MonoBehaviour {
    public Transform spawnPoint;//총알 생성지.

    public GameObject BulletPrefab;//총알.
    public float bulletSpeed;//총알스피드.

    public float firerate = 0.5f;
    GameObject target;
    /// <summary>
    /// Enemies are added while they stay in the trigger and are removed only by the null or
    /// NeedDestroy check in Update.
    /// </summary>
    List<GameObject> targets;
    Vector2 direction;
    float timer;

	void Start () {
        targets = new List<GameObject>();
    }
    private void OnTriggerStay2D(Collider2D coll) {
        if (coll.tag == "Enemy" && !targets.Contains(coll.gameObject)) {
            targets.Add(coll.gameObject);
        }
    }
	void Update () {
        // Walks backward so that RemoveAt does not shift an unvisited entry into the current
        // index.
        for(int i = targets.Count - 1; i >= 0; i--) {
            if(targets[i] == null || targets[i].GetComponent<Health>().NeedDestroy()) {
                targets.RemoveAt(i);
            }
        }
        // Sorted by ascending distance, so index 0 is the nearest enemy.
        targets.Sort((c1, c2) => Vector3.Distance(transform.position, c1.transform.position).CompareTo(Vector3.Distance(transform.position, c2.transform.position)));

        // With an empty list there is no target, so the firing stops.
        if (targets.Count > 0) { //적이 한명 이상이라면
            target = targets[0];
        } else {
            target = null;
        }

        // The timer keeps growing without a target. After a pause longer than firerate, the first
        // shot comes on the first frame a target appears.
        timer += Time.deltaTime;

        if (target) {
            direction = (target.transform.position - transform.position).normalized; //적에게 향해
            // LookRotation with forward as the view axis turns the parent's up axis toward
            // direction in the 2D plane.
            transform.parent.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction); //바라봄.

            if(timer >= firerate) {
                timer = 0;
                Shoot();
            }            
        }
	}
    void Shoot() { //spawnPoint에서 갈거야.
        GameObject bullet = ObjectPool.current.GetObject(BulletPrefab);
        bullet.transform.position = spawnPoint.position;
        bullet.transform.rotation = transform.parent.rotation;
        bullet.SetActive(true);

        AudioCtrl.current.FireBullets(bullet.transform.position);
        bullet.GetComponent<Rigidbody2D>().AddForce(transform.rotation * Vector3.up * bulletSpeed, ForceMode2D.Impulse);
    }
}
