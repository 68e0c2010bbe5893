/*
 * Carries a formation of child ships toward the player with their Enemy, Enemy01Ctrl and
 * Enemy02Ctrl scripts all disabled, then releases them when the group's trigger touches the
 * player. Release re-enables each found script, moves its object under this object's parent and
 * destroys the carrier, all in one frame.
 */
using UnityEngine;

public class EnemyAllGoS4 : MonoBehaviour {

    private Transform target;
    public float speed;
    bool MeetCheck = true;

    private void Start() {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        Enemy[] allEnemies = GetComponentsInChildren<Enemy>();

        foreach (Enemy enemy in allEnemies){
            enemy.enabled = false;
        }

        Enemy01Ctrl[] allEnemies1 = GetComponentsInChildren<Enemy01Ctrl>();

        foreach (Enemy01Ctrl enemy in allEnemies1){
            enemy.enabled = false;
        }

        // All three script types are disabled, so none of them runs on a child while it is
        // carried.
        Enemy02Ctrl[] allEnemies2 = GetComponentsInChildren<Enemy02Ctrl>();

        foreach (Enemy02Ctrl enemy in allEnemies2){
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
            // Every search runs before any ship is detached, so a ship with several scripts is
            // found by each.
            Enemy01Ctrl[] allEnemies1 = GetComponentsInChildren<Enemy01Ctrl>();
            Enemy02Ctrl[] allEnemies2 = GetComponentsInChildren<Enemy02Ctrl>();

            foreach (Enemy enemy in allEnemies){
                enemy.enabled = true;
                // Moving children to this object's parent keeps them in the same place in the
                // hierarchy after the carrier is gone.
                enemy.transform.SetParent(transform.parent);
            }
            
            foreach (Enemy01Ctrl enemy in allEnemies1){
                enemy.enabled = true;
                enemy.transform.SetParent(transform.parent);
            }

            foreach (Enemy02Ctrl enemy in allEnemies2){
                enemy.enabled = true;
                // A ship found by more than one search is re-parented again, which leaves it under
                // the same parent.
                enemy.transform.SetParent(transform.parent);
            }
            // Only children found by the three searches were detached; any other children are
            // destroyed with the carrier.
            Destroy(gameObject);
        }
    }
}
