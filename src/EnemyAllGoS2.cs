/*
 * Carries a formation of child ships toward the player with both their Enemy and Enemy02Ctrl
 * scripts disabled, then releases them when the group's trigger touches the player. Release
 * re-enables each found script, moves its object under this object's parent and destroys the
 * carrier, all in one frame.
 */
using UnityEngine;

public class EnemyAllGoS2 : MonoBehaviour {

    private Transform target;
    public float speed;
    bool MeetCheck = true;

    private void Start() {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        Enemy[] allEnemies = GetComponentsInChildren<Enemy>();

        foreach (Enemy enemy in allEnemies){
            enemy.enabled = false;
        }

        // Disabled too, so neither script type runs on a child while it is carried.
        Enemy02Ctrl[] allEnemies1 = GetComponentsInChildren<Enemy02Ctrl>();

        foreach (Enemy02Ctrl enemy in allEnemies1){
            enemy.enabled = false;
        }
    }

    void OnTriggerEnter2D(Collider2D coll){
        if(coll.tag =="Player"){
            MeetCheck = false;
        }
    }

    private void Update() {
        if(MeetCheck){
            float step = speed * Time.deltaTime;
            // The formation turns so its local up points at the player while closing in.
            Vector3 dir = target.position - transform.position;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
            transform.rotation = Quaternion.LookRotation(Vector3.forward, dir);

        } else{
            Enemy[] allEnemies = GetComponentsInChildren<Enemy>();
            // Both searches run before any ship is detached, so a ship with both scripts is found
            // by each.
            Enemy02Ctrl[] allEnemies1 = GetComponentsInChildren<Enemy02Ctrl>();

            foreach (Enemy enemy in allEnemies){
                enemy.enabled = true;
                // Moving children to this object's parent keeps them in the same place in the
                // hierarchy after the carrier is gone.
                enemy.transform.SetParent(transform.parent);
            }
            
            foreach (Enemy02Ctrl enemy in allEnemies1){
                enemy.enabled = true;
                enemy.transform.SetParent(transform.parent);
            }
            // Only children found by the two searches were detached; any other children are
            // destroyed with the carrier.
            Destroy(gameObject);
        }
    }
}
