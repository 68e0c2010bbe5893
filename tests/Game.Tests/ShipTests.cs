/*
 * Drives a stage through the Play helpers and Host's frame stepping, then checks the ship's hull,
 * guns, turret, camera, coins and object pools by what shows in the scene and the captured log.
 * Each test calls Play.Fresh and then Play.Stage before anything else, so it starts from a new
 * save folder, a seeded Random and a three-point shield unless it asks for more. Enemies and enemy
 * bullets are built on the spot with the Scenes helpers, and results are found by clone name and
 * active state, so a pooled object that went back to its pool counts as gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player's ship in a stage: the hull, the guns, the turret, the camera and the coins.</summary>
public class ShipTests
{
    static HullShip Hull => Object.FindObjectOfType<HullShip>();

    /// <summary>An enemy rock, out of the turret's reach.</summary>
    static GameObject Rock(float x, float y, int health = 10)
    {
        // Tagged Enemy so the ship and the turret treat it as one; the default spot (9, 9) used by
        // callers keeps it away until a test moves it onto the ship at the origin.
        GameObject rock = Scenes.Body(Scenes.Obj("Rock", x, y, "Enemy"), 0.4f, false);
        Scenes.Add<Health>(rock, ("health", health));
        return rock;
    }

    /// <summary>
    /// The bullet is placed at the origin, where the stage puts the ship, so it hits within a frame
    /// or two; its damage depends on the component type T.
    /// </summary>
    static GameObject EnemyBullet<T>() where T : Component => Scenes.Bullet<T>(Scenes.Obj("Bullet"));

    [Fact]
    public void Hull_AContactCostsAShieldPointThenTheShipBlinksAndIgnoresContactsForTwoSeconds()
    {
        Play.Fresh();
        Play.Stage();
        GameObject rock = Rock(9, 9);
        SpriteRenderer sprite = Play.Player.GetComponent<SpriteRenderer>();

        // Shield starts at 3, so one contact leaves shieldNum and the shield display at 2.
        rock.transform.position = Vector3.zero;
        Host.Step(3);
        Assert.Equal(2, Hull.shieldNum);
        Assert.Equal(2, Hull.shield.value);

        bool blinked = false;
        // Blinking only needs to be seen in some frame of the 30, not in any given one.
        for (int i = 0; i < 30; i++)
        {
            Host.Step();
            blinked |= !sprite.enabled;
        }
        Assert.True(blinked);
        // Still inside the two-second window, so touching again costs nothing and shieldNum stays
        // 2.
        Play.TouchAgain(rock);
        Assert.Equal(2, Hull.shieldNum);

        // Once the window has passed the sprite is back on, and a fresh touch costs a point: 2
        // becomes 1.
        Host.StepSeconds(2);
        Assert.True(sprite.enabled);
        Play.TouchAgain(rock);
        Assert.Equal(1, Hull.shieldNum);
    }

    [Fact]
    public void Hull_IsLostOnceWhenTheShieldRunsOutMidHit()
    {
        Play.Fresh();
        Play.Stage();
        HullShip hull = Hull;
        // A single BulletBoss5 hit on a shield of 3 gives 3 - 5 = -2, while the shown shield value
        // stops at 0.
        EnemyBullet<BulletBoss5>();
        Host.Step(3);

        Assert.Equal(-2, hull.shieldNum);
        Assert.Equal(0, hull.shield.value);
        // A destroyed Unity object compares as false, so this checks that the ship is gone; the
        // next lines check that the loss ran once: one explosion, one "Player did" log line.
        Assert.False(Play.Player);
        Assert.True(GameManager.current.gameOver.activeSelf);
        Assert.Single(Play.Named("Explosion(Clone)"));
        Assert.Single(Play.Log.ToString().Split((char)10), l => l.StartsWith("Player did"));
    }

    [Fact]
    public void ShipFire_EachFirePointGetsAPooledBullet()
    {
        Play.Fresh();
        Play.Stage();
        Object.FindObjectOfType<SpaceShip>().gameObject.SendMessage("Shooting");

        // Sorted by x so the check holds whatever order the pool hands the bullets out in.
        Vector3[] shots = Play.Named("PlayerBullet(Clone)").Select(b => b.transform.position).OrderBy(p => p.x).ToArray();
        Assert.Equal(new[] { new Vector3(-0.3f, 0.5f, 0), new Vector3(0.3f, 0.5f, 0) }, shots);
        Assert.Contains("[sound] playerBullet", Play.Log.ToString());
    }

    [Fact]
    public void Turret_TurnsToTheNearestEnemyAndFiresAtIt()
    {
        Play.Fresh();
        Play.Stage();
        // The rock at (2, 2) is about 2.83 away against 4 for the rock at (4, 0), so it is the
        // nearest and the turret should point at 45 degrees, giving the aim (0.707, 0.707).
        Rock(4, 0);
        Rock(2, 2);
        Host.StepSeconds(0.6f);

        Transform turret = Object.FindObjectOfType<AutoCannon>().transform.parent;
        Vector3 aim = turret.rotation * Vector3.up;
        Assert.Equal(0.707f, aim.x, 2);
        Assert.Equal(0.707f, aim.y, 2);
        GameObject shot = Assert.Single(Play.Named("PlayerBullet(Clone)"));
        Vector2 velocity = shot.GetComponent<Rigidbody2D>().velocity;
        // A bullet speed of 8 along that aim gives a y velocity of about 5.66.
        Assert.Equal(8f * 0.707f, velocity.y, 1);
    }

    [Fact]
    public void Turret_LetsGoOfEnemiesWhoseHealthHasRunOut()
    {
        Play.Fresh();
        Play.Stage();
        Rock(2, 2, health: 0);
        Host.StepSeconds(1.2f);

        Assert.Empty(Play.Named("PlayerBullet(Clone)"));
    }

    [Fact]
    public void EnemyBullets_HitThePlayerAndGoBackToThePool()
    {
        Play.Fresh();
        // A shield of 20 leaves room to read the damage: one BulletBoss8 hit brings it to 12, so
        // it costs 8.
        Play.Stage(shield: 20);
        GameObject boss8 = EnemyBullet<BulletBoss8>();
        Host.Step(2);
        Assert.Equal(12, Hull.shieldNum);
        Assert.False(boss8.activeSelf);

        GameObject lost = EnemyBullet<Bullet>();
        // Placed far from the ship at (22, 0), this bullet must go back to the pool without
        // touching the shield.
        lost.transform.position = new Vector3(22, 0, 0);
        Host.Step(2);
        Assert.False(lost.activeSelf);
        Assert.Equal(12, Hull.shieldNum);
    }

    [Theory]
    [InlineData(1, 1, 255, 255, 255)]
    [InlineData(7, 2, 212, 75, 3)]
    [InlineData(10, 2, 9, 255, 0)]
    [InlineData(13, 3, 129, 244, 196)]
    [InlineData(27, 3, 167, 33, 163)]
    [InlineData(34, 0, 255, 255, 255)]
    public void EnemyBullet_DamageAndColourFollowTheGameLevel(int level, int damage, byte r, byte g, byte b)
    {
        Play.Fresh();
        Play.Stage(shield: 20);
        GameManager.current.data.gameLevel = level;
        GameObject bullet = EnemyBullet<Bullet>();
        Host.Step(2);

        // Damage is read from the shield drop from 20, and the colour is compared as Color32
        // strings so float rounding in the colour does not matter.
        Assert.Equal(20 - damage, Hull.shieldNum);
        Assert.False(bullet.activeSelf);
        Assert.Equal(new Color32(r, g, b, 255).ToString(), ((Color32)bullet.GetComponent<SpriteRenderer>().color).ToString());
    }

    [Fact]
    public void Camera_FollowsTheShipWithinItsBoundsAndShakesBack()
    {
        Play.Fresh();
        Play.Stage();
        Play.Player.transform.position = new Vector3(4, -1, 0);
        Host.Step();
        Transform cam = Camera.main.transform;
        // The ship at x = 4 puts the camera at x = 1.5, its bound, while y = -1 follows the ship
        // as it is.
        Assert.Equal(new Vector3(1.5f, -1, -10), cam.position);

        Object.FindObjectOfType<CameraShake>().ShakeIt();
        Host.Step();
        float offset = Vector3.Distance(cam.position, new Vector3(1.5f, -1, -10));
        // The shaken camera must have moved off its rest point, but by no more than 0.28.
        Assert.InRange(offset, 0.0001f, 0.7f * 0.4f);
        // A second hit mid-shake shakes on from the same place.
        Object.FindObjectOfType<CameraShake>().ShakeIt();
        Host.StepSeconds(0.5f);
        // Half a second after the second shake the camera is back exactly at its rest point.
        Assert.Equal(new Vector3(1.5f, -1, -10), cam.position);
    }

    [Fact]
    public void Coins_DroppedNearTheShipArePulledToItsMagnet()
    {
        Play.Fresh();
        Play.Stage();
        GameObject wreck = Scenes.Obj("Wreck", 0.8f, 0);
        Scenes.Add<CoinCtrl>(wreck, ("minCount", 3f), ("maxCount", 3f));
        wreck.SendMessage("DropCoins");

        GameObject[] coins = Play.Named("SilverCoin(Clone)");
        Assert.Equal(3, coins.Length);
        // Three coins, since minCount and maxCount are both 3; each starts within 0.22 of the
        // wreck at (0.8, 0) and is worth 10.
        Assert.All(coins, c => Assert.InRange(Vector3.Distance(c.transform.position, wreck.transform.position), 0, 0.22f));
        Assert.All(coins, c => Assert.Equal(10, c.GetComponent<CoinPrice>().price));
        Host.StepSeconds(0.5f);
        // Half a second later every coin sits within 0.01 of the ship at the origin.
        Assert.All(coins, c => Assert.InRange(c.transform.position.magnitude, 0, 0.01f));
    }

    [Fact]
    public void Pools_HandOutAReturnedObjectAgain()
    {
        Play.Fresh();
        Play.Stage();
        GameObject prefab = Object.FindObjectOfType<EnemySpawner>().unitsPrefabs[2].GetComponent<Enemy01Ctrl>().BulletPrefab;
        GameObject first = ObjectPool.current.GetObject(prefab);
        // An active object is not handed out again, so the second request gets a new one.
        first.SetActive(true);
        GameObject second = ObjectPool.current.GetObject(prefab);
        Assert.NotSame(first, second);
        Assert.False(second.activeSelf);

        ObjectPool.current.PoolObject(first);
        // Activated so that the only inactive object in this pool is the returned first one, which
        // the next request must get back.
        second.SetActive(true);
        Assert.Same(first, ObjectPool.current.GetObject(prefab));

        GameObject coin = DynamicCoinsPool.instance.GetSilverCoin();
        coin.SetActive(true);
        // The coin pool hands back a coin once it is inactive, without any explicit return.
        coin.SetActive(false);
        Assert.Same(coin, DynamicCoinsPool.instance.GetSilverCoin());
    }
}
