/*
 * Moves the object each frame in a fixed diagonal direction at BulletSpeed units per second, and
 * destroys it lifeTime seconds after Start.
 */
using UnityEngine;

public class Comet : MonoBehaviour
{
	public int BulletSpeed = 20;
	public float lifeTime = 1.0f;
	void Start()
	{
		Invoke("Die", lifeTime);
	}
	void OnDisable()
    {
	}
	//파괴 함수
	public void Die()
	{
		CancelInvoke("Die");
        Destroy(gameObject);
	}

	void Update()
	{
			Vector3 pos = transform.position;
			//bulletSpeed값에 비례하여 총알 날라가는 방향으로 이동
			Vector3 dir = new Vector3(-BulletSpeed * Time.deltaTime, 0, 0);
			// The step is rotated by the current rotation, which the next line pins to 45 degrees
			// about Z, so every frame after the first moves down-left.
			pos += transform.rotation * dir;
			transform.rotation = Quaternion.Euler(0, 0, 45f);
			transform.position = pos;
	}
}
