/*
 * Pulls Coin-tagged objects toward itself at 4 units per second while they stay inside its
 * trigger, whose size is scaled by the saved ma_value.
 */
using UnityEngine;

public class CollectStars : MonoBehaviour {
    Transform magnet;
    float radius;
    void Start () {
        magnet = transform;
        radius = GameManager.current.data.ma_value;
        magnet.localScale = new Vector2(radius, radius);
    }
    private void OnTriggerStay2D(Collider2D coll) {
        if (coll.tag == "Coin") {
            float speed = 4.0f * Time.deltaTime;
            coll.transform.position = Vector2.MoveTowards(coll.transform.position, transform.position, speed);
        }
    }
}
