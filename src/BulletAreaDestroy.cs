/*
 * Returns to the ObjectPool any object on the EnemyBullet layer that stays inside this trigger,
 * clearing bullets from an area.
 */
using UnityEngine;

public class BulletAreaDestroy : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D collision)
    {
        string layerName = LayerMask.LayerToName(collision.gameObject.layer);         // 충돌한 레이어의 이름을 구하기
        if (layerName == "EnemyBullet")                                                // 레이어의 이름으로 비교
        {
            ObjectPool.current.PoolObject(collision.gameObject);
        }
    }
}
