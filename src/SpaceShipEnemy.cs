/*
 * Fires pooled bullets from every child transform on a repeating timer, without sound, and shows
 * pooled explosions. OnEnable refills the HP and starts calling Shooting every ShootDelay seconds;
 * OnDisable stops it. On first activation OnEnable runs before Start, but the first shot waits 0.2
 * seconds, so Start has already filled FirePos by then.
 */
using UnityEngine;

public class SpaceShipEnemy : MonoBehaviour
{
    protected int currentHP;

    public int MaxHP;
    public float ShootDelay;

    public GameObject BulletPrefab;

    private Transform[] FirePos = null;

    public GameObject ExplosionPrefab;

    protected void Explode()
    {
        GameObject explosion = ObjectPool.current.GetObject(ExplosionPrefab);
        explosion.transform.position = transform.position;
        explosion.transform.rotation = transform.rotation;
        explosion.SetActive(true);
    }
    public void Shooting()
    {
        for (int i = 0; i < FirePos.Length; i++)
        {
            GameObject bullet = ObjectPool.current.GetObject(this.BulletPrefab);
            // If the pool returns nothing, that fire point is skipped for this volley.
            if (bullet != null)
            {
                bullet.transform.position = FirePos[i].position;
                bullet.transform.rotation = FirePos[i].rotation;
                bullet.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                bullet.SetActive(true);
            }
        }
    }
    public void Start()
    {
        if (this.ShootDelay == 0)
        {
            return;
        }
        FirePos = new Transform[this.transform.childCount];
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.FirePos[i] = this.transform.GetChild(i);
        }
    }

    protected void OnEnable()
    {
        // HP is refilled on every enable, so a reused ship starts with full health.
        currentHP = MaxHP;
        if (this.ShootDelay != 0)
        {
            // A ShootDelay of 0 marks a ship that never fires; it also leaves FirePos unset in
            // Start.
            InvokeRepeating("Shooting", 0.2f, ShootDelay);
        }
    }
    public void OnDisable()
    {
        // Cancelling on disable means a ship that is enabled again does not end up with two
        // repeating timers.
        CancelInvoke("Shooting");
    }
}
