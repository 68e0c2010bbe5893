/*
 * Enemy bullet that damages the Player according to the saved game level, then returns itself to
 * the ObjectPool on a hit or after 5 seconds. The level is read once in Start and sets both the
 * sprite tint and how many times DecreaseHP is called per hit.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    
    /// <summary>
    /// Copy of GameManager.current.data.gameLevel taken in Start; later changes to the saved level
    /// do not reach this bullet.
    /// </summary>
    int levelBulletPower;
    SpriteRenderer sr;

    /// <summary>
    /// Start runs once per object, not on each reuse from the pool, so a recycled bullet keeps the
    /// level and color from its first activation.
    /// </summary>
    void Start () {
        // Needs GameManager.current and its data to exist by the time the bullet first starts.
        levelBulletPower = GameManager.current.data.gameLevel;
        sr = GetComponent<SpriteRenderer>();

        srColor();
    }
	
    //총알 충돌 함수
    void OnTriggerEnter2D(Collider2D coll) {
        // Only objects tagged Player react; any other trigger leaves the bullet flying.
        if (coll.tag == "Player") {
            // DecreaseHP calls by level: 1 to 6 give one, 7 to 12 give two, and 13 to 33 give
            // three. A level outside 1 to 33 matches no case, so the bullet does no damage but
            // still goes back to the pool.
            switch (levelBulletPower) {     // Ver 1.1.9
                // Levels 1 to 6 share the single call.
                case 1:       // 1
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 2:       // 2
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 3:       // 3
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 4:       // 4
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 5:       // 5
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 6:       // 6
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                // From level 7 each hit calls DecreaseHP twice; for example, a level 9 bullet
                // removes two HP steps.
                case 7:       // 7
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 8:       // 8
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 9:       // 9 [스테이지 2] - 에메랄드 폭탄
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 10:      // 10
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 11:      // 11
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 12:      // 12 [스테이지 3] - 다이아몬드 폭탄
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                // From level 13 through 33 each hit calls DecreaseHP three times.
                case 13:      // 13
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 14:      // 14
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 15:      // 15
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 16:      // 16
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 17:      // 17
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 18:      // 18 [스테이지 4] - 미많 폭탄
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 19:      // 19
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 20:      // 20
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 21:      // 21
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 22:      // 22
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 23:      // 23
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 24:      // 24
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 25:      // 25
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 26:      // 26
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 27:      // 27
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 28:      // 28
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 29:      // 29
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 30:      // 30
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 31:      // 31
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 32:      // 32
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;
                case 33:      // 33
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    coll.gameObject.GetComponent<HullShip>().DecreaseHP();
                    break;

            }

            // Runs after every Player hit, whatever the level, so the bullet goes back to the pool
            // after one hit.
            Die();
        }
    }

    /// <summary>
    /// Shared exit for hits and for the timeout. CancelInvoke drops the pending timed call, so a
    /// bullet pooled by a hit is not pooled a second time when its 5 s run out.
    /// </summary>
    public void Die() {
        CancelInvoke("Die");
        ObjectPool.current.PoolObject(gameObject);
    }

    /// <summary>
    /// Tints by level band: 7–9, 10–12, 13–17, 18–22 and 23–27 each get their own color, and levels
    /// below 7 or from 28 up keep the sprite's own color. For example, level 15 falls in the 13–17
    /// band and gets (129, 244, 196).
    /// </summary>
    void srColor()//레벨 별로 색깔 변경.
    {
        if (levelBulletPower >= 7 && levelBulletPower < 10)
            sr.color = new Color32(212, 75, 3, 255);    // 주황
        else if (levelBulletPower >= 10 && levelBulletPower < 13)
            sr.color = new Color32(9, 255, 0, 255);     // 초록
        else if (levelBulletPower >= 13 && levelBulletPower < 18)
            sr.color = new Color32(129, 244, 196, 255); // 연청
        else if (levelBulletPower >= 18 && levelBulletPower < 23)
            sr.color = new Color32(206, 129, 255, 255); // 연보라
        else if (levelBulletPower >= 23 && levelBulletPower < 28)
            sr.color = new Color32(167, 33, 163, 255);  // 자주
    }

    /// <summary>
    /// OnEnable runs on each activation, including reuse from the pool, so every trip out gets a
    /// fresh 5 second lifetime ending in Die.
    /// </summary>
    void OnEnable() {
        Invoke("Die", 5);
    }

}
