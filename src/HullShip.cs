/*
 * Keeps the player hull's shield count and its UI slider in step, and handles enemy hits. An
 * "Enemy" collision calls DecreaseHP, which either ends the run at zero (sound, a GameManager call
 * and a pooled explosion) or starts a two-second invulnerable window. Update times that window
 * while blinking the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class HullShip : MonoBehaviour {

    public GameObject ExplosionPrefab;
    public int shieldNum;
    public bool playing;

    private float timer;
    public bool immortality;
    private float immortalTime = 2;
    private float animValue;
    private float animStep = 0.1f;
    private SpriteRenderer image;
    public Slider shield;
    

    void Start () {
        immortality = false;
        playing = true;
        // GetComponentInParent checks this object first and then its parents, so the sprite that
        // blinks may sit on a parent object.
        image = GetComponentInParent<SpriteRenderer>();
        shield.maxValue = GameManager.current.data.sh_value;
        shieldNum = GameManager.current.data.sh_value;
        shield.value = GameManager.current.data.sh_value;

    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Only collisions are filtered by the invulnerable flag; a direct call to DecreaseHP still
        // lowers the count.
        if (immortality == true)
        {
            return;
        }

        if (coll.gameObject.tag == "Enemy")
        {
            DecreaseHP();
        }

    }

    public void DecreaseHP()
    {
        shieldNum--;

        CameraShake cameraShake = FindObjectOfType<CameraShake>();
        cameraShake.ShakeIt();

        shield.value = shieldNum;

        Debug.Log("shieldNum : " + shieldNum);



        // The hull is removed only when the count lands exactly on 0 while playing is true; any
        // other result starts the invulnerable window instead.
        if (shieldNum == 0 && playing)
        {
            AudioCtrl.current.explosionFn(transform.position);
            GameManager.current.PlayerDid();
            Explode();

            gameObject.SetActive(false);
        }
        else
        {
            immortality = true;
        }

    }

    private void Update()
    {

        if (immortality == true)
        {
            timer += Time.deltaTime;
            if(timer >= immortalTime)
            {
                immortality = false;
                timer = 0;
                animValue = 0;
                image.enabled = true;
                return;
            }

            // animValue holds the time of the next visibility flip. With animStep 0.1 the sprite
            // toggles about every 0.1 s, some 20 times in 2 s, and the branch above leaves it
            // visible when the window ends.
            if (timer >= animValue)
            {
                animValue = timer + animStep;
                if (image.enabled == true)
                {
                    image.enabled = false;
                }
                else
                {
                    image.enabled = true;
                }
            }
        }

    }

    public void Explode()
    {
        GameObject newHullExplosion = ObjectPool.current.GetObject(ExplosionPrefab);
        newHullExplosion.transform.position = gameObject.transform.position;
        newHullExplosion.transform.rotation = gameObject.transform.rotation;
        newHullExplosion.SetActive(true);
    }

}
