/*
 * Boss bullet that calls DecreaseHP five times on the Player it touches, then returns to the
 * ObjectPool; otherwise it pools itself 5 seconds after each activation.
 */
using UnityEngine;

public class BulletBoss5 : MonoBehaviour
{
    //총알 충돌 함수
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();
            coll.gameObject.GetComponent<HullShip>().DecreaseHP();

            Die();
        }
    }

    public void Die()
    {
        // Cancels the pending timeout so that a bullet pooled by a hit is not pooled again.
        CancelInvoke("Die");
        ObjectPool.current.PoolObject(gameObject);
    }

    void OnEnable()
    {
        Invoke("Die", 5);
    }

}
