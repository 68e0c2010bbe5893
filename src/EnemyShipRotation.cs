/*
 * Turns a child named "enemy" so its local x axis points along the line from the player to this
 * object, and destroys the whole object once that child is gone.
 */
using UnityEngine;

public class EnemyShipRotation : MonoBehaviour {

    Transform target;
    Transform enemyShip;

    void Start() {
        // Find returns null when no child has this name, and GetComponent then throws.
        enemyShip = this.transform.Find("enemy").GetComponent<Transform>();
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    private void Update() {
        if(target){
            Vector3 dif = this.transform.position - target.position;

            float angle = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg;
            
            if(enemyShip){
                enemyShip.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            } else{
                // A destroyed child compares as false, so losing the ship removes its holder.
                Destroy (this.gameObject);
            }
            
        }
    }
}
