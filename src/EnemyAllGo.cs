/*
 * Carries a group of child Enemy scripts toward the player as one formation with those scripts
 * disabled, and releases them once the group's trigger touches the player. On release each child
 * Enemy is re-enabled and moved under this object's parent, and the carrier destroys itself.
 */
using UnityEngine;

public class EnemyAllGo : MonoBehaviour {

    private Transform target;
    public float speed;
    bool MeetCheck = true;

    private void Start() {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        
        Enemy[] allEnemies = GetComponentsInChildren<Enemy>();

        foreach (Enemy enemy in allEnemies){
            enemy.enabled = false;
        }
    }

    void OnTriggerEnter2D(Collider2D coll){
        if(coll.tag =="Player"){
            // The flag only ever flips to false; the release itself happens on the next Update.
            MeetCheck = false;
        }
    }

    private void Update() {
        if(MeetCheck){
            float step = speed * Time.deltaTime;
            Vector3 dir = target.position - transform.position;
            // MoveTowards never overshoots: each frame moves at most speed times frame time.
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
            transform.rotation = Quaternion.LookRotation(Vector3.forward, dir);

        } else{
            Enemy[] allEnemies = GetComponentsInChildren<Enemy>();

            foreach (Enemy enemy in allEnemies){
                enemy.enabled = true;
                // Detaching before Destroy keeps these ships alive when the carrier is destroyed.
                enemy.transform.SetParent(transform.parent);
            }
            Destroy(gameObject);
        }
    }
}
