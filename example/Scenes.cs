/*
 * Builds each game scene in code and hands it to Host.LoadScene as a build callback. Add and Wire
 * set component fields by name through reflection, and an unknown name throws ArgumentException.
 * Ship, Formation, Boss and Bullet are building blocks, and a shared tuning dictionary gives the
 * enemy scripts their numbers. Stage puts together the player, camera, pools, spawners,
 * formations, mini-bosses and, when the level script has a finalBoss field, a planet boss chosen
 * from the level name. Bodies get a SpriteRenderer with no sprite, and clips are one silent sample
 * long.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game's scenes and prefabs in code, as their scene files would hold
/// them (objects, components and field values), with blank placeholder art and silent clips.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Stage gives this layer the name "EnemyBullet", and Bullet puts every enemy bullet prefab on
    /// it.
    /// </summary>
    public const int EnemyBulletLayer = 8;

    public static GameObject Obj(string name, float x = 0, float y = 0, string tag = null)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        if (tag != null) g.tag = tag;
        return g;
    }

    public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, bool rect = false)
    {
        // The position is set as a local position, so x and y are offsets from the parent.
        GameObject g = Host.Child(parent, name, rect);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>Adds a component and sets its fields by name, as a scene file does.</summary>
    public static T Add<T>(GameObject g, params (string name, object value)[] fields) where T : Component
    {
        T component = g.AddComponent<T>();
        foreach ((string name, object value) in fields) Set(component, name, value);
        return component;
    }

    static void Set(object target, string name, object value)
    {
        // GetField with no flags finds only public fields. A missing name throws
        // ArgumentException, which Program.Main turns into exit code 2.
        FieldInfo f = target.GetType().GetField(name) ?? throw new ArgumentException(target.GetType().Name + " has no field " + name);
        // A convertible value going into a primitive field is first converted to that field's
        // type, so a whole number such as 1 can fill a float field. Objects, arrays and other
        // values are stored as they are.
        f.SetValue(target, value is IConvertible && f.FieldType.IsPrimitive ? Convert.ChangeType(value, f.FieldType) : value);
    }

    public static void Circle(GameObject g, float radius, bool trigger)
    {
        CircleCollider2D c = g.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
    }

    /// <summary>Placeholder art, a circle collider and a rigid body.</summary>
    public static GameObject Body(GameObject g, float radius, bool trigger)
    {
        g.AddComponent<SpriteRenderer>();
        Circle(g, radius, trigger);
        g.AddComponent<Rigidbody2D>();
        return g;
    }

    static Text Label(GameObject parent, string name) => Child(parent, name, rect: true).AddComponent<Text>();

    /// <summary>
    /// One sample, one channel, 44100 Hz, not streamed: a clip that has a name but makes no real
    /// sound.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 1, 1, 44100, false);

    /// <summary>An enemy bullet: placeholder art, a small trigger and the enemy bullet layer.</summary>
    public static GameObject Bullet<T>(GameObject g) where T : Component
    {
        Body(g, 0.15f, true);
        g.layer = EnemyBulletLayer;
        g.AddComponent<T>();
        return g;
    }

    /// <summary>The game-over dialog (inactive) with the button labels that TextCtrl sets.</summary>
    static GameObject Dialog(GameObject canvas)
    {
        GameObject dialog = Child(canvas, "GameOverDialog", rect: true);
        dialog.SetActive(false);
        // One Text label is made under the dialog for each name. TextCtrl gets the field of the
        // same name, so these names must match its public fields.
        string[] labels = { "btnContinue", "btnVideo", "btnVideo2", "btnNoLife", "btnExit", "btnReturnToBase", "giveUpCoin", "btnWeapon" };
        Add<TextCtrl>(canvas, labels.Select(l => (l, (object)Label(dialog, l))).ToArray());
        return dialog;
    }

    static void Manager(bool backChoise, GameObject dialog, GameObject shop)
    {
        string[] texts = { "coin_Value", "life_Value", "po_lv", "po_coin", "sh_lv", "sh_coin", "ma_lv", "ma_coin" };
        // The shop's level and price labels are added only when a shop is passed; the stage passes
        // none, so its GameManager gets just the dialog and the backChoise flag.
        List<(string, object)> fields = new List<(string, object)> { ("backChoise", backChoise), ("gameOver", dialog) };
        if (shop != null) fields.AddRange(texts.Select(t => (t, (object)Label(shop, t))));
        Add<GameManager>(Obj("GameManager"), fields.ToArray());
    }

    static void Audio(GameObject canvas, Transform player)
    {
        GameObject settings = Child(canvas, "SoundSettings", rect: true);
        // Each checkmark name is both a child under SoundSettings and the AudioCtrl field that it
        // fills.
        string[] marks = { "effCheckOn", "effCheckOff", "effCheckOn2", "effCheckOff2", "backCheckOn", "backCheckOff", "backCheckOn2", "backCheckOff2" };
        PlayerAudio clips = new PlayerAudio
        {
            playerBullet = Clip("playerBullet"), explosion = Clip("explosion"), explosion2 = Clip("explosion2"),
            coinSound = Clip("coinSound"), buttonSound = Clip("buttonSound"), introBtn = Clip("introBtn")
        };
        List<(string, object)> fields = marks.Select(m => (m, (object)Child(settings, m, rect: true))).ToList();
        fields.Add(("playerAudio", clips));
        fields.Add(("player", player));
        GameObject music = Obj("BGMusic");
        // Both music objects start inactive, so Program's "playing" lines show whatever AudioCtrl
        // turns on.
        music.SetActive(false);
        GameObject music2 = Obj("BGMusic2");
        music2.SetActive(false);
        fields.Add(("BGMusic", music));
        fields.Add(("BGMusic2", music2));
        Add<AudioCtrl>(Obj("AudioCtrl"), fields.ToArray());
    }

    /// <summary>The base: the weapon shop and the sound settings.</summary>
    public static void Base() => Host.LoadScene(() =>
    {
        GameObject canvas = Obj("Canvas");
        GameObject shop = Child(canvas, "Shop", rect: true);
        Manager(false, Dialog(canvas), shop);
        Audio(canvas, null);
        string[] items = { "canvasPower", "canvasShield", "canvasMagnet", "canvasLife" };
        // Each shop item is a CanvasGroup under Shop, so the shop can fade it with its alpha,
        // which Program prints.
        List<(string, object)> fields = items.Select(i => (i, (object)Child(shop, i, rect: true).AddComponent<CanvasGroup>())).ToList();
        fields.Add(("coinLate", 1.2f));
        Add<WeaponCtrl>(Child(canvas, "WeaponCtrl"), fields.ToArray());
    });

    /// <summary>The story: four panels, each typing one line, the fades and the start button.</summary>
    public static void Intro() => Host.LoadScene(() =>
    {
        GameObject canvas = Obj("Canvas");
        GameObject[] panels = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            panels[i] = Child(canvas, "sc" + (i + 1), rect: true);
            GameObject line = Child(panels[i], "Line" + (i + 1), rect: true);
            line.AddComponent<Text>();
            // txtCheck runs from 1 to 4, one value per panel's line.
            Add<TypeWriterEffect>(line, ("txtCheck", i + 1));
            // Only the first panel starts active; the rest wait for IntroCtrl to show them.
            panels[i].SetActive(i == 0);
        }
        GameObject fadeOut = Child(canvas, "FadeOut", rect: true);
        GameObject fadeIn = Child(canvas, "FadeIn", rect: true);
        GameObject startBtn = Child(canvas, "StartButton", rect: true);
        fadeOut.SetActive(false);
        fadeIn.SetActive(false);
        Add<IntroCtrl>(Obj("IntroCtrl"), ("sc1", panels[0]), ("sc2", panels[1]), ("sc3", panels[2]), ("sc4", panels[3]),
            ("fadeOut", fadeOut), ("fadeIn", fadeIn), ("startBtn", startBtn));
        // The start button carries StartSnd, which is the object Program sends "introSndBtn" to.
        Add<StartSnd>(startBtn, ("introSnd", Clip("introSnd")), ("buttonSnd", Clip("buttonSnd")));
    });

    /// <summary>The ending: one panel typing the closing line, then the start button.</summary>
    public static void Outro() => Host.LoadScene(() =>
    {
        GameObject canvas = Obj("Canvas");
        GameObject sc1 = Child(canvas, "sc1", rect: true);
        // The panel starts hidden, and the typewriter sits on an object of its own rather than on
        // the ending label.
        sc1.SetActive(false);
        Text ending = Label(canvas, "EndingText");
        GameObject startBtn = Child(canvas, "StartButton", rect: true);
        Add<OutroCtrl>(Obj("OutroCtrl"), ("endingTxt", ending), ("sc1", sc1), ("startBtn", startBtn));
        Add<TypeWriterEffectOutro>(Obj("TypeWriterOutro"), ("txtCheck", 1));
    });

    /// <summary>Two touch pads at the bottom corners, their labels, and the joystick canvas.</summary>
    public static void Touch() => Host.LoadScene(() =>
    {
        Add<Camera>(Obj("Main Camera", tag: "MainCamera"));
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        RectTransform canvasRect = (RectTransform)canvas.transform;
        // The canvas is sized to the screen, so the pads' positions below are in screen units.
        canvasRect.sizeDelta = new Vector2(Screen.width, Screen.height);
        SimpleTouchController Pad(string name, float x)
        {
            GameObject pad = Child(canvas, name, rect: true);
            // The world position is set after Child has placed the pad, so each 300-by-300 pad is
            // centred 200 units up, 200 units in from its side.
            pad.transform.position = new Vector3(x, 200, 0);
            ((RectTransform)pad.transform).sizeDelta = new Vector2(300, 300);
            return pad.AddComponent<SimpleTouchController>();
        }
        Add<InfoTouches>(Obj("InfoTouches"), ("leftText", Label(canvas, "LeftText")), ("rightText", Label(canvas, "RightText")),
            ("leftController", Pad("LeftPad", 200)), ("rightController", Pad("RightPad", Screen.width - 200)));
        // JoysticCtrl is added to the canvas itself; its joystic field is a plain child that has
        // no RectTransform.
        Add<JoysticCtrl>(canvas, ("joystic", Child(canvas, "Joystick").transform));
    });

    /// <summary>The field values that the scene's enemy, boss and bullet scripts hold, by name.</summary>
    static Dictionary<string, object> Tuning(GameObject bullet, GameObject small, GameObject mine, GameObject explosion) => new Dictionary<string, object>
    {
        ["speed"] = 0.8f, ["attackDistance"] = 6f, ["bulletSpeed"] = 2f, ["firerate"] = 2f, ["pauseTime"] = 1.5f,
        ["MaxHP"] = 10, ["ShootDelay"] = 2f, ["minJumpsNum"] = 2, ["maxJumpsNum"] = 4, ["stayTime"] = 2f, ["maxShootTime"] = 3f,
        ["BulletPrefab"] = bullet, ["BulletPrefabSmall"] = small, ["minePrefab"] = mine, ["ExplosionPrefab"] = explosion
    };

    /// <summary>Sets the fields that the tuning names; each spawn point field gets a child of its own.</summary>
    static void Wire(Component c, Dictionary<string, object> tuning)
    {
        // Only public fields are visited. A name in the tuning is set first, and spawn point
        // Transforms are only made when the tuning has no entry for that name.
        foreach (FieldInfo f in c.GetType().GetFields())
        {
            if (tuning.TryGetValue(f.Name, out object value)) Set(c, f.Name, value);
            else if (f.FieldType == typeof(Transform) && f.Name.StartsWith("spawnPoint")) f.SetValue(c, Child(c.gameObject, f.Name, 0, 0.6f).transform);
        }
    }

    /// <summary>An enemy ship: tagged Enemy, with Health, coins to drop, and the given scripts.</summary>
    static GameObject Ship(GameObject g, int health, Dictionary<string, object> tuning, params Type[] scripts)
    {
        // The ship collides (radius 0.4, not a trigger), has Health, and carries a CoinCtrl with
        // counts from 2 to 5.
        g.tag = "Enemy";
        Body(g, 0.4f, false);
        Add<Health>(g, ("health", health));
        Add<CoinCtrl>(g, ("minCount", 2f), ("maxCount", 5f));
        foreach (Type type in scripts)
        {
            Component c = g.AddComponent(type);
            Wire(c, tuning);
            // Any ship with SpaceShipEnemy also gets a FirePos child 0.5 units ahead.
            if (c is SpaceShipEnemy) Child(g, "FirePos", 0, 0.5f);
            // A script that takes the player's touch as a trigger is on a ship whose collider is one.
            if (type.GetMethod("OnTriggerEnter2D", BindingFlags.Instance | BindingFlags.NonPublic) != null) g.GetComponent<CircleCollider2D>().isTrigger = true;
        }
        return g;
    }

    static GameObject Formation(string name, Type carrier, Dictionary<string, object> tuning, params Type[] ships)
    {
        // The group is a trigger circle of radius 1.5, and its carrier script gets speed 1.
        GameObject group = Body(Host.Prefab(name), 1.5f, true);
        Set(group.AddComponent(carrier), "speed", 1f);
        for (int i = 0; i < ships.Length; i++)
        {
            // Ships are spread around the middle one, ships.Length / 2. With three ships, ship 0
            // is at (-0.9, -0.6), ship 1 at (0, 0) and ship 2 at (0.9, -0.6), so the middle ship
            // leads and the wings trail. With five, x runs from -1.8 to 1.8 and y drops by 0.6 per
            // step away from the middle.
            Ship(Child(group, "Ship" + i, (i - ships.Length / 2) * 0.9f, -Math.Abs(i - ships.Length / 2) * 0.6f), 10, tuning, ships[i]);
        }
        return group;
    }

    static GameObject Boss(GameObject g, Type type, Transform[] waypoints, Dictionary<string, object> tuning)
    {
        // The overrides go into a copy, so the shared tuning is left as it was. A boss gets speed
        // 3, fires every 0.7 seconds at bullet speed 4, has 100 health, and gets the waypoints
        // passed in (null for mini-bosses, which FormationFly gives waypoints later).
        Dictionary<string, object> boss = new Dictionary<string, object>(tuning) { ["speed"] = 3f, ["firerate"] = 0.7f, ["bulletSpeed"] = 4f, ["waypoints"] = waypoints };
        return Ship(g, 100, boss, type);
    }

    /// <summary>
    /// A stage run by the level script named level (S_lv1_0 ... S_lv7_5): the player's ship, the
    /// camera, the spawner with its sixteen units, the formations and mini-bosses, the pools, the
    /// asteroids, the comets, the bullet areas, the planet's final boss, the sound and the dialog.
    /// </summary>
    public static void Stage(string level) => Host.LoadScene(() =>
    {
        // The level name must be the full name of a type in the game's assembly and must begin
        // with "S_lv"; otherwise ArgumentException ends the run with code 2.
        Type levelScript = typeof(GameManager).Assembly.GetType(level);
        if (levelScript == null || !level.StartsWith("S_lv")) throw new ArgumentException("no level script " + level);
        Host.SetLayerName(EnemyBulletLayer, "EnemyBullet");

        GameObject explosion = Host.Prefab("Explosion");
        explosion.AddComponent<SpriteRenderer>();
        GameObject playerBullet = Host.Prefab("PlayerBullet");
        playerBullet.AddComponent<SpriteRenderer>();
        playerBullet.AddComponent<Rigidbody2D>();
        GameObject bullet = Bullet<Bullet>(Host.Prefab("EnemyBullet"));
        // The mine is a bare ship with 5 health and no scripts, so an empty tuning is enough.
        GameObject mine = Ship(Host.Prefab("Mine"), 5, new Dictionary<string, object>());
        // The same enemy bullet fills both bullet fields for ordinary enemies; only the final boss
        // gets bullets of its own.
        Dictionary<string, object> tuning = Tuning(bullet, bullet, mine, explosion);

        GameObject canvas = Obj("Canvas");
        GameObject dialog = Dialog(canvas);
        // No shop is built in a stage, so GameManager gets no coin or level labels here.
        Manager(false, dialog, null);
        Slider shield = Child(canvas, "Shield", rect: true).AddComponent<Slider>();

        GameObject player = Body(Obj("Player", tag: "Player"), 0.5f, false);
        Add<Player>(player);
        Add<HullShip>(player, ("ExplosionPrefab", explosion), ("shield", shield));
        GameObject guns = Child(player, "Guns");
        Add<SpaceShip>(guns, ("ShootDelay", 0.2f), ("BulletPrefab", playerBullet), ("bulletSpeed", 8f), ("ExplosionPrefab", explosion));
        Child(guns, "FirePosL", -0.3f, 0.5f);
        Child(guns, "FirePosR", 0.3f, 0.5f);
        GameObject cannon = Child(Child(player, "Turret"), "Cannon");
        // The cannon's trigger circle has radius 5, and it fires player bullets every 0.5 seconds
        // from a muzzle 0.5 units ahead.
        Circle(cannon, 5, true);
        Add<AutoCannon>(cannon, ("spawnPoint", Child(cannon, "Muzzle", 0, 0.5f).transform), ("BulletPrefab", playerBullet), ("bulletSpeed", 8f), ("firerate", 0.5f));
        GameObject magnet = Child(player, "Magnet");
        // The magnet is a trigger circle of radius 1 around the player, carrying CollectStars.
        Circle(magnet, 1, true);
        magnet.AddComponent<CollectStars>();

        GameObject cam = Obj("Main Camera", tag: "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        Add<Camera>(cam, ("orthographicSize", 5f));
        Add<CameraControl>(cam, ("Target", player.transform));
        cam.AddComponent<CameraShake>();

        Audio(canvas, player.transform);
        Add<ObjectPool>(Obj("ObjectPool"));
        GameObject coin = Host.Prefab("SilverCoin");
        coin.tag = "Coin";
        coin.AddComponent<SpriteRenderer>();
        Circle(coin, 0.2f, true);
        // Each coin is worth 10, and DynamicCoinsPool hands the prefab to the ObjectPool.
        Add<CoinPrice>(coin, ("price", 10));
        Add<DynamicCoinsPool>(Obj("DynamicCoinsPool"), ("silverCoin", coin));

        GameObject comet = Host.Prefab("Comet");
        comet.AddComponent<SpriteRenderer>();
        comet.AddComponent<Comet>();
        GameObject cometSpawn = Obj("CometSpawn");
        Add<CometSpawn>(cometSpawn, ("comet", comet), ("cometSpawnPos", Child(cometSpawn, "CometSpawnPos", 12, 8).transform));
        // Four trigger circles of radius 10 sit 22 units out on each axis, one per side, each
        // carrying BulletAreaDestroy.
        foreach ((float x, float y) in new[] { (22f, 0f), (-22f, 0f), (0f, 22f), (0f, -22f) })
        {
            GameObject area = Obj("BulletArea", x, y);
            Circle(area, 10, true);
            area.AddComponent<BulletAreaDestroy>();
        }

        GameObject asteroid = Host.Prefab("Asteroid");
        // The asteroid is a ship with no enemy scripts, and it moves through its Comet component,
        // set to speed 1 and lifetime 12.
        Ship(asteroid, 10, tuning);
        Add<Comet>(asteroid, ("BulletSpeed", 1), ("lifeTime", 12f));
        GameObject asteroidSpawn = Obj("AsteroidSpawn", 10, 6);
        Add<SpawnPoint>(asteroidSpawn, ("prefab", asteroid), ("timeBetweenSpawns", 10f));
        // The asteroid spawner starts inactive; EnemySpawner receives it as its asteroid field.
        asteroidSpawn.SetActive(false);

        // Eight spawn points on a circle of radius 12, 45 degrees apart: point 0 is at (12, 0) and
        // point 1 at about (8.49, 8.49).
        Transform[] spawnPoints = Enumerable.Range(0, 8).Select(i => Obj("SpawnPoint" + i,
            12 * (float)Math.Cos(i * Math.PI / 4), 12 * (float)Math.Sin(i * Math.PI / 4)).transform).ToArray();
        // Four waypoints at the corners of a rectangle, x from -5 to 5 and y from -3 to 3, visited
        // in that order around.
        Transform[] waypoints = new[] { (-5f, 3f), (5f, 3f), (5f, -3f), (-5f, -3f) }.Select(p => Obj("Waypoint", p.Item1, p.Item2).transform).ToArray();

        GameObject Unit(string name, int health, params Type[] scripts) => Ship(Host.Prefab(name), health, tuning, scripts);
        // Unlike the other units, this prefab has no body of its own. Its root moves with Enemy at
        // speed 1.2 and turns with EnemyShipRotation, and its shooting ship is the child named
        // "enemy".
        GameObject holder = Host.Prefab("Unit_small7");
        holder.tag = "Enemy";
        Add<Health>(holder, ("health", 10));
        Add<Enemy>(holder, ("speed", 1.2f));
        holder.AddComponent<EnemyShipRotation>();
        Ship(Child(holder, "enemy"), 10, tuning, typeof(SpaceShipEnemy));
        // EnemySpawner's unit list has exactly sixteen entries: nine small units first, then seven
        // mini-boss units with 30 health each.
        GameObject[] units =
        {
            Unit("Unit_sr", 10, typeof(Enemy), typeof(SpaceShipEnemy)), Unit("Unit_small4", 10, typeof(Enemy02Ctrl)),
            Unit("Unit_small1", 10, typeof(Enemy01Ctrl)), Unit("Unit_small2", 10, typeof(Enemy03Ctrl)),
            Unit("Unit_small3", 10, typeof(Enemy07Ctrl)), Unit("Unit_spare", 10, typeof(Enemy)),
            Unit("Unit_small5", 10, typeof(Enemy02CtrlBoss)), holder, Unit("Unit_enemyGo", 10, typeof(Enemy)),
            Unit("Unit_mb1", 30, typeof(Enemy02CtrlBoss)), Unit("Unit_mb2", 30, typeof(Enemy07Ctrl)),
            Unit("Unit_mb3", 30, typeof(Enemy03Ctrl)), Unit("Unit_mb4", 30, typeof(Enemy02Ctrl), typeof(SpaceShipEnemy)),
            Unit("Unit_mb5", 30, typeof(Enemy01Ctrl)), Unit("Unit_mb6", 30, typeof(Enemy), typeof(SpaceShipEnemy)),
            Unit("Unit_mb7", 30, typeof(Enemy02CtrlBoss))
        };
        // Index 8 is Unit_enemyGo; the tuning gave it speed 0.8, and this raises it to 2.
        Set(units[8].GetComponent<Enemy>(), "speed", 2f);

        GameObject levelObject = Obj("Level");
        // The boss list is left empty, so the planet's boss comes only through the level script's
        // finalBoss field.
        Add<EnemySpawner>(levelObject, ("spawnPoints", spawnPoints), ("unitsPrefabs", units), ("bossPrefabs", new GameObject[0]), ("asteroid", asteroidSpawn));
        Add<FormationFly>(levelObject, ("spawnPoints", spawnPoints), ("waypoints", waypoints),
            ("sr_Team3", Formation("Sr_Team3", typeof(EnemyAllGo), tuning, typeof(Enemy), typeof(Enemy), typeof(Enemy))),
            ("sr2_Team3", Formation("Sr2_Team3", typeof(EnemyAllGoS2), tuning, typeof(Enemy02Ctrl), typeof(Enemy), typeof(Enemy02Ctrl))),
            ("sr_Team5", Formation("Sr_Team5", typeof(EnemyAllGoS3), tuning, typeof(Enemy), typeof(Enemy01Ctrl), typeof(Enemy), typeof(Enemy01Ctrl), typeof(Enemy))),
            ("sr2_Team5", Formation("Sr2_Team5", typeof(EnemyAllGoS4), tuning, typeof(Enemy), typeof(Enemy01Ctrl), typeof(Enemy02Ctrl), typeof(Enemy01Ctrl), typeof(Enemy))),
            ("mBossPrefabs", new[] { Boss(Host.Prefab("MiniBoss0"), typeof(FastBossBehavio), null, tuning), Boss(Host.Prefab("MiniBoss1"), typeof(FastBossBehavio), null, tuning) }));
        Component script = levelObject.AddComponent(levelScript);
        // Every level script gets 1 for each of its three enemy caps. Set throws if a script lacks
        // one of these fields.
        foreach (string phase in new[] { "maxEnemysInScene1", "maxEnemysInScene2", "maxEnemysInScene3" }) Set(script, phase, 1);
        if (levelScript.GetField("finalBoss") != null)
        {
            // The planet is the character after "S_lv": "S_lv3_2" gives "3".
            string planet = level.Substring(4, 1);
            // Planet 1 uses FastBossBehavio, and other planets use FastBossBehavioE followed by
            // the digit, such as FastBossBehavioE3.
            Type bossType = typeof(GameManager).Assembly.GetType(planet == "1" ? "FastBossBehavio" : "FastBossBehavioE" + planet);
            // The boss starts 9 units up with its own two bullet prefabs. Its name begins with
            // "FinalBoss", which Program.Stage looks for.
            GameObject finalBoss = Boss(Obj("FinalBoss " + bossType.Name, 0, 9), bossType, waypoints, Tuning(Bullet<BulletBoss8>(Host.Prefab("BossBullet8")), Bullet<BulletBoss5>(Host.Prefab("BossBullet5")), mine, explosion));
            // Inactive until the level script turns it on; Program reports the frame when that
            // happens.
            finalBoss.SetActive(false);
            Set(script, "finalBoss", finalBoss);
        }
    });
}
