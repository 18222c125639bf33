// The host's part: builds each scene that the game's scripts name, as it loads: "0" (level 1),
// "LevelSelect", "Level2" and "Level3". Every field the scripts read is set here, as an inspector
// would; prefabs are inactive objects that Instantiate copies. ScoreUI and LevelTransition are
// built in scene 0 only: later scenes use the kept ones.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    const int GroundLayer = 8, EnemyLayer = 10;
    const string Picture = "A photo of home, far below.\nOne day the ship will land there.";

    public static void Build(string scene)
    {
        switch (scene)
        {
            case "0": Level1(); break;
            case "LevelSelect": LevelSelect(); break;
            case "Level2": Level2(); break;
            case "Level3": Level3(); break;
        }
    }

    // Three floors 10 apart, stairs between them, spawners, turrets and the portal on floor 3.
    static void Level1()
    {
        var score = Label("ScoreUI", "");
        score.gameObject.AddComponent<ScoreUI>().Scoretext = score;
        var transition = new GameObject("LevelTransition");
        transition.AddComponent<LevelTransition>();
        Clock();

        for (int floor = 1; floor <= 3; floor++)
            Sprite("Floor" + floor, 50, 10 * (floor - 1), "ground" + floor, 100, 1).layer = GroundLayer;
        Sprite("Roof", 50, 30, "Roof", 100, 1);

        var body = Sprite("MainPlayer", 5, 1, "Player", 1, 1);
        body.AddComponent<CircleCollider2D>();
        body.AddComponent<Rigidbody2D>();
        var player = body.AddComponent<MainPlayer>();
        player.walkinganim = body.AddComponent<Animator>();
        player.groundcheck = Place("GroundCheck", 0, -0.5f, body.transform).transform;
        player.groundcheckradius = 0.1f;
        player.ground = 1 << GroundLayer;
        // Pairs 1-2 and 5-6 join floors 1 and 2; pairs 3-4 and 7-8 join floors 2 and 3.
        for (int i = 1; i <= 8; i++)
        {
            int pair = (i - 1) / 2;
            Wire(player, "stair" + i, Sprite("Stair" + i, 20 + 20 * pair, 1 + 10 * (pair % 2) + 10 * (1 - i % 2), "stair" + i, 2, 2).transform);
        }
        player.LevelTrans = transition;
        player.HealthBar = Sprite("HealthBar", 0, 0);
        player.Endtext = Hidden("EndText", "Press 1 for the level select");
        player.PowerupCharge = Label("PowerupCharge", "");
        player.PowerUpIsReady = Label("PowerupReady", "");
        player.Restart = Label("Restart", "");

        // On each floor, flyers appear 4 above it and ground enemies on it, at x 45 and 65.
        var spawner = Place("EnemySpawner", 55, 1).AddComponent<EnemySpawner>();
        spawner.monster = Prefab("Enemy", "Enemy", 1);
        spawner.monster.AddComponent<Enemy>();
        spawner.flymonster = Prefab("FlyingEnemy", "Enemy", 1);
        spawner.flymonster.AddComponent<FlyingEnemy>();
        for (int i = 1; i <= 6; i++)
        {
            float x = i % 2 == 1 ? 45 : 65, y = 1 + 10 * ((i - 1) / 2);
            Wire(spawner, "spawnpoint" + i, Point(x, y + 4));
            Wire(spawner, "spawnpoint" + i + "ground", Point(x, y));
        }

        var foods = Place("FoodSpawner", 0, 0).AddComponent<FoodSpawner>();
        foods.food = Prefab("Food", "Food", 1);
        foods.food.AddComponent<Food>();
        float[] foodX = { 14, 30, 50, 70, 88 };
        for (int i = 0; i < 15; i++)
            Wire(foods, "spawnpoint" + (i + 1) + "ground", Point(foodX[i % 5], 1 + 10 * (i / 5)));

        var bullet = Prefab("Bullet", "Bullet", 0.3f);
        bullet.AddComponent<Bullets>();
        var turret = Sprite("Turret", 30, 4).AddComponent<TrapEnemy>();
        turret.Target = body.transform;
        turret.floor1 = true;
        turret.Projectile = Place("FirePoint", 1, 0, turret.transform).transform;
        turret.projectile = bullet.GetComponent<Rigidbody2D>();
        var corner = Sprite("CornerTurret", 95, 14).AddComponent<levelcornertraps>();
        corner.Enemylookdistance = 30;
        corner.Enemyattackdistance = 15;
        corner.firepoint = Place("CornerFirePoint", 1, 0, corner.transform).transform;
        corner.bulletobject = bullet;
        corner.bullet = bullet.GetComponent<Rigidbody2D>();

        Sprite("PlayerSpawner", 99, 1, "Untagged", 1, 2).AddComponent<PlayerSpawner>().Spawner = Point(5, 1);
        Sprite("Portal", 95, 21, "EndTextTrigger", 2, 2);
        var background = Sprite("Background", 50, 15);
        background.AddComponent<ShaderEdit>();
        background.AddComponent<Parallaxing>();
        Follow(body.transform);
    }

    // The map: a marker on three level points.
    static void LevelSelect()
    {
        var marker = Sprite("Marker", 0, 0).AddComponent<LevelSelectCharacter>();
        marker.Level1 = Sprite("Level1", 0, 0).transform;
        marker.Level2 = Sprite("Level2", 10, 0).transform;
        marker.Level3 = Sprite("Level3", 20, 0).transform;
        var unlocks = new GameObject("LevelUnlockManager");
        unlocks.AddComponent<LevelUnlockManager>().mainanim = unlocks.AddComponent<Animator>();
    }

    // The city, seen from above: the sword player, enemy points, scenery and the portal.
    static void Level2()
    {
        var body = Sprite("MainPlayer2", 0, 0, "Player", 1, 1);
        body.AddComponent<Rigidbody2D>();
        var player = body.AddComponent<MainPlayer2>();
        player.attacking = body.AddComponent<Animator>();
        player.HealthBar = Sprite("HealthBar", 0, 0);
        player.Endtext = Hidden("EndText", "Press 2 for the level select");
        // The sword points the way the player faces: down before any turn.
        var sword = Place("Sword", 0, -1, body.transform);
        sword.tag = "stick";
        sword.AddComponent<SpriteRenderer>();
        sword.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 1);
        Clock();

        var spawner = Place("EnemySpawnerCity", 0, 0).AddComponent<EnemySpawnerCity>();
        spawner.monster = Prefab("CityEnemy", "Enemy", 1);
        spawner.monster.layer = EnemyLayer;
        spawner.monster.AddComponent<CityEnemy>();
        for (int i = 1; i <= 6; i++)
            Wire(spawner, "spawnpoint" + i + "ground", Point(-15 + 15 * ((i - 1) % 3), i <= 3 ? 10 : -10));
        Sprite("Building", 10, 0, "Building", 4, 4);
        Sprite("Car", -10, 0, "Car", 3, 1.5f);
        Sprite("Boundary", 0, 20, "Boundary", 60, 1);
        Sprite("Portal", 25, 0, "EndTextTrigger", 2, 2);
        Follow(body.transform);
    }

    // Outer space: the key, the picture with its text box, and the portal.
    static void Level3()
    {
        var body = Sprite("MainPlayer3", 0, 0, "Player", 1, 1);
        body.AddComponent<Rigidbody2D>();
        var player = body.AddComponent<MainPlayer3>();
        player.Endtext = Hidden("EndText", "Press Up to enter the portal");
        player.youcanenter = Hidden("YouCanEnter", "You can enter");
        player.endgame = Hidden("EndGame", "The End");
        player.endingscripttext = Hidden("EndingScript", "Press Q to quit");
        player.textbox = Hidden("TextBox", Picture);
        player.textbox.AddComponent<TextImporter>().Text = new TextAsset(Picture);
        Clock();
        Sprite("Key", 10, 0, "Key", 1, 1);
        Sprite("Pic", -10, 0, "Pic", 1, 1);
        Sprite("Portal", 0, 10, "EndTextTrigger", 2, 2);
        Follow(body.transform);
    }

    static GameObject Place(string name, float x, float y, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static Transform Point(float x, float y) => Place("Point", x, y).transform;

    // A sprite that touches with a box of that size when it has one.
    static GameObject Sprite(string name, float x, float y, string tag = "Untagged", float width = 0, float height = 0)
    {
        var g = Place(name, x, y);
        g.tag = tag;
        g.AddComponent<SpriteRenderer>();
        if (width > 0) g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return g;
    }

    static GameObject Prefab(string name, string tag, float size)
    {
        var g = Sprite(name, 0, 0, tag, size, size);
        g.AddComponent<Rigidbody2D>();
        g.SetActive(false);
        return g;
    }

    static Text Label(string name, string text)
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A text that the scripts show when its time comes.
    static GameObject Hidden(string name, string text)
    {
        var g = Label(name, text).gameObject;
        g.SetActive(false);
        return g;
    }

    static void Clock()
    {
        var timer = new GameObject("Timer").AddComponent<Timer>();
        timer.timer = Label("TimerText", "");
        timer.EndingText1 = Hidden("TimerEnding", "Time is up! Find the portal.");
    }

    static void Follow(Transform target) => new GameObject("Main Camera").AddComponent<Cam>().target = target;

    // Sets a numbered field of a script by its name, as an inspector does.
    static void Wire(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
}
