/*
 * Fires pooled bullets from every child transform and shows pooled explosions. Start collects the
 * children as fire points only when ShootDelay is nonzero, and Shooting depends on that array.
 * Each bullet fired also plays a sound at its position through AudioCtrl.
 */
using UnityEngine;

public class SpaceShip : MonoBehaviour
{
    protected int currentHP;

    public int MaxHP;

    public float ShootDelay;

    public GameObject BulletPrefab;

    public float bulletSpeed;

    /// <summary>
    /// Holds the fire points, one for each child at Start time; it stays null when ShootDelay is 0.
    /// </summary>
    private Transform[] FirePos = null;

    public GameObject ExplosionPrefab;
    public Transform spawnPoint;

    protected void Explode()
    {
        GameObject explosion = ObjectPool.current.GetObject(this.ExplosionPrefab);
        explosion.transform.position = transform.position;
        explosion.transform.rotation = transform.rotation;
        explosion.SetActive(true);
    }
    public void Shooting()
    {
        for (int i = 0; i < FirePos.Length; i++)
        {
            GameObject bullet = ObjectPool.current.GetObject(this.BulletPrefab);

            if (bullet != null)
            {
                bullet.transform.position = FirePos[i].position;
                bullet.transform.rotation = FirePos[i].rotation;
                // Pooled bullets can be reused, so their velocity is cleared before they are
                // activated again.
                bullet.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                bullet.SetActive(true);
                AudioCtrl.current.FireBullets(bullet.transform.position);
            }
        }
    }
    public void Start()
    {
        if (this.ShootDelay == 0)
        {
            return;
        }
        // Every child counts as a fire point, so a ship with three children fires three bullets on
        // each Shooting call.
        FirePos = new Transform[transform.childCount];
        for (int i = 0; i < this.transform.childCount; i++)
        {
            FirePos[i] = this.transform.GetChild(i);
        }
    }
}
