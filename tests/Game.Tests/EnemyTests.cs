/*
 * Runs the enemy scripts of a stage through the test host and checks what they do over time. Each
 * test starts with Play.Fresh and Play.Stage, places enemies by cloning the spawner's prefabs or
 * by calling spawner and formation methods, then advances the host with Host.Step or
 * Host.StepSeconds. It then asserts on positions, facing, the clones named "…(Clone)" and
 * Host.errors, which collects every message passed to Debug.Error. Checks such as comet == null
 * use UnityEngine.Object's operator, so a destroyed object counts as null.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The enemies of a stage: comets, ships, formations, the spawner, the level scripts, the bosses.</summary>
public class EnemyTests
{
    /// <summary>
    /// FindObjectOfType only searches objects active in the hierarchy, so these give null once the
    /// stage's spawner or formation object is inactive or destroyed.
    /// </summary>
    static EnemySpawner Spawner => Object.FindObjectOfType<EnemySpawner>();
    static FormationFly Formations => Object.FindObjectOfType<FormationFly>();

    /// <summary>
    /// Clones the prefab in that slot of the spawner's list at (x, y, 0) with no rotation.
    /// </summary>
    static GameObject Unit(int slot, float x, float y) =>
        Object.Instantiate(Spawner.unitsPrefabs[slot], new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>
    /// The world direction of the object's local up axis, which shows where it faces.
    /// </summary>
    static Vector3 Up(GameObject g) => g.transform.rotation * Vector3.up;

    [Fact]
    public void Comets_FlyDiagonallyAndGoAfterTheirLifetime()
    {
        Play.Fresh();
        Play.Stage();
        GameObject NextComet()
        {
            // Polls frame by frame for up to 6.1 seconds of host time and returns the first comet
            // clone, or null if none appears in that window.
            float until = Host.time + 6.1f;
            GameObject found = null;
            while (found == null && Host.time < until)
            {
                Host.Step();
                found = Play.Named("Comet(Clone)").FirstOrDefault();
            }
            return found;
        }
        GameObject comet = NextComet();
        Assert.NotNull(comet);
        Vector3 start = comet.transform.position;
        Host.StepSeconds(0.5f);
        Vector3 moved = comet.transform.position - start;
        // In 0.5 s the comet moved more than 5 units left and 4 down, so it travels down and to
        // the left at over 10 units/s in x and 8 in y.
        Assert.True(moved.x < -5 && moved.y < -4, "moved " + moved);
        Host.StepSeconds(0.6f);
        // 1.1 s after it was found the comet is destroyed, so its lifetime lies between 0.5 and
        // 1.1 s; another comet must still come within the next 6.1 s.
        Assert.True(comet == null);
        Assert.NotNull(NextComet());
    }

    [Fact]
    public void EnemyShips_FlyAtThePlayerFacingItAndFire()
    {
        Play.Fresh();
        Play.Stage(shield: 100);
        GameObject chaser = Unit(8, 6, 0);
        GameObject gunner = Unit(2, 0, 4);
        GameObject hunter = Unit(4, -4, 0);
        Host.StepSeconds(1);

        // Starting at x = 6, the chaser is near x = 4 after one second, about 2 units closer to
        // the origin; its up axis points along -x and the gunner's, from (0, 4), along -y.
        Assert.InRange(chaser.transform.position.x, 3.9f, 4.1f);
        Assert.Equal(-1, Up(chaser).x, 3);
        Assert.Equal(-1, Up(gunner).y, 3);
        Host.StepSeconds(1.5f);
        GameObject[] bullets = Play.Named("EnemyBullet(Clone)");
        // One bullet falls at more than 1.9 units/s, as from the gunner above, and one heads right
        // at more than 1 unit/s, as from the hunter on the left.
        Assert.Contains(bullets, b => b.GetComponent<Rigidbody2D>().velocity.y < -1.9f);
        Assert.Contains(bullets, b => b.GetComponent<Rigidbody2D>().velocity.x > 1);
    }

    [Fact]
    public void EnemyShips_ShootFromTheirFirePointsAndStopWhenPooled()
    {
        Play.Fresh();
        Play.Stage(shield: 100);
        GameObject ship = Unit(12, 0, 7);
        Host.StepSeconds(0.3f);
        // One bullet within 0.3 s; after the ship is deactivated, 2.2 s more add none, and the
        // first bullet still exists.
        Assert.Single(Play.Named("EnemyBullet(Clone)"));

        ship.SetActive(false);
        Host.StepSeconds(2.2f);
        Assert.Single(Play.Named("EnemyBullet(Clone)"));
    }

    [Fact]
    public void EnemyShips_RoamNearThePlayerDroppingMinesAndFiringVolleys()
    {
        Play.Fresh();
        Play.Stage(shield: 1000);
        GameObject roamer = Unit(1, 8, 0);
        GameObject layer = Unit(3, -3, 3);
        GameObject gunship = Unit(6, 0, -5);
        Host.StepSeconds(2.1f);

        // After 2.1 s the three ships together have fired exactly eight bullets.
        Assert.Equal(8, Play.Named("EnemyBullet(Clone)").Length);
        Host.StepSeconds(18);
        // Starting 8 units out, the roamer is within 5.5 units of the origin after 20.1 s in all.
        Assert.InRange(Vector3.Distance(roamer.transform.position, Vector3.zero), 0, 5.5f);
        Assert.NotEmpty(Play.Named("Mine(Clone)"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void EnemyShipRotation_TurnsItsShipAwayFromThePlayerAndLeavesWithIt()
    {
        Play.Fresh();
        Play.Stage(shield: 100);
        GameObject holder = Unit(7, 0, 6);
        Host.Step(2);
        Transform ship = holder.transform.Find("enemy");
        // The child ship's local x axis has been turned to point along world +y.
        Assert.Equal(1, (ship.rotation * new Vector3(1, 0, 0)).y, 2);

        // Destroy takes effect at the end of the frame; two frames later the holder is gone as
        // well.
        Object.Destroy(ship.gameObject);
        Host.Step(2);
        Assert.True(holder == null);
    }

    [Fact]
    public void Formations_CarryTheirShipsUntilThePlayerTouchesThemThenLetThemGo()
    {
        Play.Fresh();
        Play.Stage(shield: 100);
        Formations.Sr2_Team5();
        GameObject group = Play.Named("Sr2_Team5(Clone)").Single();
        // One ship carries all three scripts.
        group.transform.Find("Ship1").gameObject.AddComponent<Enemy>();
        group.transform.Find("Ship1").gameObject.AddComponent<Enemy02Ctrl>();
        Host.Step();
        // After one frame every Enemy, Enemy01Ctrl and Enemy02Ctrl in the group is disabled, the
        // two added to Ship1 included. GetComponentsInChildren collects only from active objects,
        // so scripts on inactive ships are not checked.
        Assert.All(group.GetComponentsInChildren<MonoBehaviour>().Where(b => b is Enemy || b is Enemy01Ctrl || b is Enemy02Ctrl), b => Assert.False(b.enabled));
        Vector3 start = group.transform.position;
        Host.StepSeconds(1);
        // While it holds its ships, the group itself moves about one unit in one second.
        Assert.InRange(Vector3.Distance(group.transform.position, start), 0.9f, 1.1f);

        // Moving the group onto (1, 1) makes the contact. Three frames later the group is
        // destroyed, and its five ships are parentless with every behaviour on their active
        // objects enabled again.
        group.transform.position = new Vector3(1, 1, 0);
        Host.Step(3);
        Assert.True(group == null);
        GameObject[] ships = Host.Objects().Where(g => g.name.StartsWith("Ship") && g.transform.parent == null).ToArray();
        Assert.Equal(5, ships.Length);
        Assert.All(ships.SelectMany(s => s.GetComponentsInChildren<Behaviour>()), b => Assert.True(b.enabled));
    }

    [Fact]
    public void Formations_EachTeamHoldsItsShipsTillContact()
    {
        Play.Fresh();
        Play.Stage(shield: 100);
        Formations.Sr_Team3();
        Formations.Sr2_Team3();
        Formations.Sr_Team5();
        // A ship of each carries a chaser's script beside its own.
        Play.Named("Sr2_Team3(Clone)").Single().transform.Find("Ship0").gameObject.AddComponent<Enemy>();
        Play.Named("Sr_Team5(Clone)").Single().transform.Find("Ship1").gameObject.AddComponent<Enemy>();
        Host.Step();
        GameObject[] groups = Host.Objects().Where(g => g.name.StartsWith("Sr") && g.transform.parent == null).ToArray();
        // The three groups are the only parentless objects whose names start with "Sr", listed in
        // the order their methods were called.
        Assert.Equal(new[] { "Sr_Team3(Clone)", "Sr2_Team3(Clone)", "Sr_Team5(Clone)" }, groups.Select(g => g.name));
        // Behaviours on the group roots themselves, and Health and CoinCtrl, are left out; every
        // other script on an active ship must be disabled.
        Assert.All(groups.SelectMany(g => g.GetComponentsInChildren<MonoBehaviour>()).Where(b => b.transform.parent != null && b is not Health && b is not CoinCtrl), b => Assert.False(b.enabled));

        foreach (GameObject group in groups) group.transform.position = new Vector3(1, 0, 0);
        Host.Step(3);
        Assert.All(groups, g => Assert.True(g == null));
        GameObject[] ships = Host.Objects().Where(g => g.name.StartsWith("Ship") && g.transform.parent == null).ToArray();
        // 3 + 3 + 5 ships from the Team3, Team3 and Team5 formations give the 11 parentless ships.
        Assert.Equal(11, ships.Length);
        Assert.All(ships.SelectMany(s => s.GetComponentsInChildren<Behaviour>()), b => Assert.True(b.enabled));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Spawner_SpawnsUnitsWithTheirHealthAndStartsTheAsteroids()
    {
        Play.Fresh();
        Play.Stage(shield: 100);
        Spawner.Spawn_Small1(25, 1.5f);
        Spawner.asteroidIn(2);
        Host.StepSeconds(2.1f);

        GameObject unit = Play.Named("Unit_small1(Clone)").Single();
        // The small unit appears 12 units from the origin with the health and fire rate passed in;
        // the asteroid started by asteroidIn(2) is within 0.2 of (10, 6) after 2.1 s.
        Assert.Equal(12, unit.transform.position.magnitude, 2);
        Assert.Equal(25, unit.GetComponent<Health>().health);
        Assert.Equal(1.5f, unit.GetComponent<Enemy01Ctrl>().firerate);
        Assert.InRange(Vector3.Distance(new Vector3(10, 6, 0), Play.Named("Asteroid(Clone)").Single().transform.position), 0, 0.2f);
    }

    [Fact]
    public void Spawner_UsesOnlySpawnPointsOffCamera()
    {
        Play.Fresh();
        Play.Stage(shield: 100);
        Spawner.spawnPoints = new[] { Scenes.Obj("OnScreen", 3, 2).transform, Scenes.Obj("OffScreen", 20, 0).transform, Scenes.Obj("Above", 0, 5.5f).transform };
        for (int i = 0; i < 12; i++) Spawner.Spawn_mb6();

        // The points lie at x = 3, 20 and 0. Twelve spawns give only x values 0 and 20, so the
        // point at (3, 2) is never used, while both others are.
        Assert.Equal(new[] { 0f, 20f }, Play.Named("Unit_mb6(Clone)").Select(u => u.transform.position.x).Distinct().OrderBy(x => x));
    }

    [Fact]
    public void LevelScript_SendsAWaveEachIntervalThenTheMiniBossAndItsEscort()
    {
        Play.Fresh();
        Play.Stage("S_lv1_0", shield: 1000);
        Host.StepSeconds(4.9f);
        Assert.DoesNotContain(Host.Objects(), g => g.name.StartsWith("Unit_"));
        Host.StepSeconds(0.2f);
        // There is no unit at 4.9 s and exactly one at 5.1 s, so the first wave comes between
        // those times.
        Assert.Single(Host.Objects(), g => g.name.StartsWith("Unit_"));
        Host.StepSeconds(15);

        // By 20.1 s there are three parentless units, one MiniBoss1 and its Sr_Team3 escort; ten
        // seconds later there is still only one MiniBoss1.
        Assert.Equal(3, Host.Objects().Count(g => g.name.StartsWith("Unit_") && g.transform.parent == null));
        Assert.Single(Play.Named("MiniBoss1(Clone)"));
        Assert.Single(Host.Objects(), g => g.name == "Sr_Team3(Clone)");
        Host.StepSeconds(10);
        Assert.Single(Play.Named("MiniBoss1(Clone)"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LevelScript_RunsItsThreePhasesThenThreeBossWavesEndingWithTheFinalBoss()
    {
        Play.Fresh();
        Play.Stage("S_lv1_3", shield: 1000);
        GameObject finalBoss = Host.Objects().Single(g => g.name.StartsWith("FinalBoss"));
        // The stage starts with one AsteroidSpawn, and the final boss object already exists but is
        // inactive until the last wave.
        Assert.True(Play.Named("AsteroidSpawn").Length == 1);
        Host.StepSeconds(19.9f);
        Assert.DoesNotContain(Host.Objects(), g => g.name == "MiniBoss0(Clone)");
        Host.StepSeconds(10);
        // No MiniBoss0 up to 19.9 s and three by 29.9 s, with the final boss still inactive; by
        // 30.2 s a fourth has come and the final boss is active.
        Assert.Equal(3, Host.Objects().Count(g => g.name == "MiniBoss0(Clone)"));
        Assert.False(finalBoss.activeSelf);
        Host.StepSeconds(0.3f);

        Assert.Equal(4, Host.Objects().Count(g => g.name == "MiniBoss0(Clone)"));
        Assert.True(finalBoss.activeSelf);
    }

    [Fact]
    public void MiniBoss_GetsTheWaypointsAndJumpsBetweenThem()
    {
        Play.Fresh();
        Play.Stage(shield: 1000);
        Formations.Lv1_mBoss(0);
        Host.Step();
        FastBossBehavio boss = Object.FindObjectOfType<FastBossBehavio>();

        // The boss holds the formation's own waypoint array, the same reference.
        Assert.Same(Formations.waypoints, boss.waypoints);
        Vector3 start = boss.transform.position;
        Host.StepSeconds(1);
        // In one second it covers between 2.5 and 3.5 units.
        Assert.InRange(Vector3.Distance(start, boss.transform.position), 2.5f, 3.5f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Bosses_EachPlanetsFinalBossMovesAndFires()
    {
        foreach (string level in new[] { "S_lv1_3", "S_lv2_3", "S_lv3_3", "S_lv4_3", "S_lv5_5", "S_lv6_5", "S_lv7_5" })
        {
            Play.Fresh();
            Play.Stage(level, shield: 1000);
            GameObject boss = Host.Objects().Single(g => g.name.StartsWith("FinalBoss"));
            // The final boss is activated by hand; after 15 s it must have moved, and some object
            // whose name starts with "BossBullet" must exist.
            boss.SetActive(true);
            Vector3 start = boss.transform.position;
            Host.StepSeconds(15);

            Assert.NotEqual(start, boss.transform.position);
            Assert.Contains(Host.Objects(), g => g.name.StartsWith("BossBullet"));
            Assert.Empty(Host.errors);
        }
    }

    [Fact]
    public void Bosses_TouchingTheShipCostsAShieldPointButNotWhileItBlinks()
    {
        foreach (string level in new[] { "S_lv2_3", "S_lv3_3", "S_lv4_3", "S_lv5_5", "S_lv6_5", "S_lv7_5" })
        {
            Play.Fresh();
            Play.Stage(level, shield: 10);
            GameObject boss = Host.Objects().Single(g => g.name.StartsWith("FinalBoss"));
            boss.SetActive(true);
            HullShip hull = Object.FindObjectOfType<HullShip>();

            boss.transform.position = Vector3.zero;
            // With the boss placed on the origin, two frames cost one shield point (10 to 9);
            // Play.TouchAgain(boss) then leaves it at 9.
            Host.Step(2);
            Assert.Equal(9, hull.shieldNum);
            Play.TouchAgain(boss);
            Assert.Equal(9, hull.shieldNum);
        }
    }

    [Fact]
    public void Boss_MovesThenShootsForMaxShootTimeThenStaysThenMovesOn()
    {
        Play.Fresh();
        Play.Stage(shield: 1000);
        FastBossBehavio boss = Formations.mBossPrefabs[0].GetComponent<FastBossBehavio>();
        // These fields are set on the prefab itself before it is cloned below.
        boss.minJumpsNum = 1;
        boss.maxJumpsNum = 2;
        boss.firerate = 1;
        GameObject ship = Object.Instantiate(boss.gameObject, Formations.waypoints[0].position, Quaternion.identity);
        // The clone starts on the first waypoint and gets the formation's waypoints.
        ship.GetComponent<FastBossBehavio>().SetWaypoints(Formations.waypoints);
        Host.Step(2);
        Vector3 held = ship.transform.position;

        // Counted from the held position: at 2.5 s there are two bullets and no movement; at 4.8 s
        // there are still two bullets and no movement; by 5.3 s the boss has moved on.
        Host.StepSeconds(2.5f);
        Assert.Equal(2, Host.Objects().Count(g => g.name == "EnemyBullet(Clone)"));
        Assert.Equal(held, ship.transform.position);
        Host.StepSeconds(2.3f);
        Assert.Equal(2, Host.Objects().Count(g => g.name == "EnemyBullet(Clone)"));
        Assert.Equal(held, ship.transform.position);
        Host.StepSeconds(0.5f);
        Assert.NotEqual(held, ship.transform.position);
    }
}
