// The example host's scenes: what the Unity editor would have saved, built here in code. Names, tags
// and layers are those the scripts look up; fields are set as the editor would.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] BuildOrder = { "Start Menu", "Levels Menu", "Scene_05", "Level 2", "Level 3" };

    public static void Build(string name)
    {
        if (name == "Start Menu") StartMenu();
        else if (name == "Levels Menu") LevelsMenu();
        else Level(name);
    }

    static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
    {
        var o = new GameObject(name, components);
        o.transform.SetParent(parent, false);
        o.transform.localPosition = position;
        return o;
    }

    static GameObject Make(string name, params Type[] components) => Make(name, null, Vector3.zero, components);

    static GameObject Ui(string name, Transform canvas, params Type[] components) =>
        Make(name, canvas, new Vector3(Screen.width / 2f, Screen.height / 2f, 0), Prepend(typeof(RectTransform), components));

    static Type[] Prepend(Type first, Type[] rest)
    {
        var all = new Type[rest.Length + 1];
        all[0] = first;
        rest.CopyTo(all, 1);
        return all;
    }

    /// <summary>Sets a field, private [SerializeField] ones included, as the editor would.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    static AudioClip Clip(string name) => AudioClip.Create(name, 22050, 1, 44100, false);

    static T Prefab<T>(T prefab) where T : UnityEngine.Object => PlayerLoop.MarkPrefab(prefab);

    /// <summary>An object that ends itself after the given seconds.</summary>
    static GameObject Passing(string name, float seconds, params Type[] components)
    {
        var o = Make(name, Prepend(typeof(Destroy), components));
        o.GetComponent<Destroy>().destroyTime = seconds;
        return o;
    }

    static GameObject Sound(string name)
    {
        var o = Passing(name, 1f, typeof(AudioSource));
        o.GetComponent<AudioSource>().clip = Clip(name);
        return Prefab(o);
    }

    static GameObject Effect(string name) => Prefab(Passing(name, 2f, typeof(ParticleSystem)));

    static GameObject Camera(Vector3 position, params Type[] components)
    {
        var camera = Make("Main Camera", null, position, Prepend(typeof(Camera), components));
        camera.tag = "MainCamera";
        return camera;
    }

    static void StartMenu()
    {
        Make("Main Menu", typeof(MainMenu), typeof(RateUs));
        Camera(new Vector3(0, 0, -10));
        Make("Backdrop", null, new Vector3(0, 0, 10), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        var finger = Make("Finger", typeof(TouchFinger), typeof(ExampleClass));
        finger.GetComponent<ExampleClass>().particle = finger.GetComponent<TouchFinger>().particle = Effect("Particle");
    }

    static Transform TextObject(string name, Transform parent) => Ui(name, parent, typeof(Text)).transform;

    static void LevelsMenu()
    {
        var canvas = Make("Canvas", typeof(RectTransform)).transform;
        var buttons = new Button[3];
        for (int i = 0; i < 3; i++) buttons[i] = Ui("Level " + (i + 1), canvas, typeof(Button)).GetComponent<Button>();
        Make("Menu Manager", typeof(MenuManager)).GetComponent<MenuManager>().levelsButton = buttons;

        var pages = Make("Pages", typeof(PageActive)).GetComponent<PageActive>();
        pages.firstPage = Make("Page 1", pages.transform, Vector3.zero);
        pages.secondPage = Make("Page 2", pages.transform, Vector3.zero);
        pages.thirdPage = Make("Page 3", pages.transform, Vector3.zero);

        Make("Pocket", typeof(PlayerPocket)).GetComponent<PlayerPocket>().TotalMoneyText = TextObject("Pocket Money", canvas);

        var sounds = Make("Shop Sounds", typeof(PlaySFX), typeof(AudioSource)).GetComponent<PlaySFX>();
        foreach (var clip in new[] { "changeTab_SFX", "interTheShop_SFX", "exitTheShop_SFX", "flipPage_SFX" }) Set(sounds, clip, Clip(clip));

        var shop = Make("Player Manager", typeof(PlayerManager)).GetComponent<PlayerManager>();
        foreach (var field in typeof(PlayerManager).GetFields())
            if (field.FieldType == typeof(Transform)) field.SetValue(shop, TextObject(field.Name, canvas));
        shop.coin_SFX = Sound("coin_SFX");
        shop.refuse_SFX = Sound("refuse_SFX");
    }

    // The player stands at the origin looking along +z, the camera's eye 3 units up: an enemy
    // straight ahead has its head under the crosshair at the centre of the screen.
    static void Level(string name)
    {
        var manager = Make("Player Manager", typeof(PlayerManager));
        var player = Make("Player", null, new Vector3(0, 2.5f, 0.5f), typeof(PlayerHealth), typeof(HandAnimator), typeof(Animator), typeof(ThrowMolotov), typeof(HandRotate), typeof(AnimatorStandIn));
        player.tag = "Player";
        player.GetComponent<AnimatorStandIn>().moveState = "Idle";
        var leftHand = Make("Left Hand", player.transform, new Vector3(-0.5f, 0, 0.5f));
        var muzzle = Make("Muzzle", player.transform, new Vector3(0.3f, 0, 1.5f));
        Camera(new Vector3(0, 3, 0), typeof(PlayerCamera)).GetComponent<PlayerCamera>().handGameObject = player;
        var target = Make("Target", null, new Vector3(0, 3, 100), typeof(TargetHit));

        var ground = Make("Ground", null, new Vector3(0, -1, 0), typeof(BoxCollider));
        ground.tag = "Ground";
        ground.GetComponent<BoxCollider>().size = new Vector3(1000, 2, 1000);
        Make("Wall", null, new Vector3(0, 50, 300), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(1000, 100, 2);

        var canvas = Make("Canvas", typeof(RectTransform)).transform;
        var crossHair = Ui("Cross Hair", canvas, typeof(Image), typeof(CrossHair)).GetComponent<CrossHair>();
        var reloadBullets = Ui("Reload Bullets", canvas, typeof(Image));
        var reloadCircle = Ui("Reload Circle", canvas, typeof(Image));
        var redScreen = Ui("Red Screen", canvas, typeof(Image), typeof(HitScreen));
        redScreen.GetComponent<Image>().color = Color.clear;
        redScreen.GetComponent<HitScreen>().playerGameObject = player;
        var healthBar = Ui("Health Bar", canvas, typeof(Image), typeof(HealthBarBehavior)).GetComponent<HealthBarBehavior>();
        healthBar.playerGameObject = player;
        Set(healthBar, "healthBarImage", healthBar.GetComponent<Image>());
        Ui("Menu Button", canvas, typeof(Button), typeof(HideCanavas));
        var pauseMenu = Ui("Pause Menu", canvas);
        pauseMenu.SetActive(false);
        var menu = Make("Menu Manager", typeof(MenuManager)).GetComponent<MenuManager>();
        menu.pauseMenu = pauseMenu;
        menu.levelsButton = new Button[0];

        var gun = Make("Gun", player.transform, new Vector3(0.3f, 0, 1), typeof(GunAmmo), typeof(GunAnimator), typeof(Animator));
        var ammo = gun.GetComponent<GunAmmo>();
        ammo.playerManagerGameObject = manager;
        ammo.emptyShellPref = Prefab(Passing("Empty Shell", 2f, typeof(Rigidbody)));
        ammo.emptyShellHole = Make("Shell Hole", gun.transform, new Vector3(0.2f, 0.1f, 0)).transform;
        ammo.bulletTexture = new Texture2D(16, 16);
        ammo.currentAmmoText = TextObject("Ammo Text", canvas);
        var gunAnimator = gun.GetComponent<GunAnimator>();
        gunAnimator.muzzleFlash = Make("Muzzle Flash", muzzle.transform, Vector3.zero, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        gunAnimator.muzzleLight = Make("Muzzle Light", muzzle.transform, Vector3.zero, typeof(Light)).GetComponent<Light>();
        gunAnimator.muzzleLight.intensity = 0;

        crossHair.playerGameObject = player;
        crossHair.playerManagerGameObject = manager;
        crossHair.gunGameObject = gun;
        crossHair.bulletHole = Prefab(Passing("Bullet Hole", 5f));
        crossHair.reloadBullets = reloadBullets;
        crossHair.reloadCircle = reloadCircle;
        crossHair.fireAudioClip = Clip("fireAudioClip");
        crossHair.reloadAudioClip = Clip("reloadAudioClip");
        target.GetComponent<TargetHit>().crossHairGameObject = crossHair.gameObject;

        var health = player.GetComponent<PlayerHealth>();
        health.playerManagerGameObject = manager;
        health.vestHealthText = TextObject("Vest Text", canvas);
        var hand = player.GetComponent<HandRotate>();
        hand.targetTransform = target.transform;
        hand.muzzleGameObject = muzzle;
        var thrower = player.GetComponent<ThrowMolotov>();
        thrower.playerManagerGameObject = manager;
        thrower.canvasGameObject = canvas.gameObject;
        thrower.leftHand = leftHand.transform;
        thrower.molotovCountText = TextObject("Firebomb Text", canvas);
        thrower.molotovPref = Firebomb();

        var timerText = TextObject("Timer Text", canvas);
        if (name == "Scene_05")
        {
            var level = Make("Level Manager", typeof(LevelManager_1));
            var points = new[] { new Vector3(0, 0, 40), new Vector3(0, 0, 50), new Vector3(0, 0, 60) };
            var spawnPoints = new Transform[points.Length];
            for (int i = 0; i < points.Length; i++) spawnPoints[i] = Make("Spawn Point " + (i + 1), null, points[i]).transform;
            Spawner("Zombie Spawner", level, Enemy(typeof(ZombieWeaker)), 3, 1f, spawnPoints);
            Spawner("Dog Spawner", level, Enemy(typeof(DogSloughy)), 1, 6f, spawnPoints);
        }
        else if (name == "Level 2")
        {
            var level = Make("Level Manager", typeof(LevelManager_2)).GetComponent<LevelManager_2>();
            level.timerText = timerText;
            level.weakZombie_A = Enemy(typeof(ZombieWeaker));
            level.weakZombie_B = Enemy(typeof(ZombieRunner));
        }
        else
        {
            var level = Make("Level Manager", typeof(LevelManager_3)).GetComponent<LevelManager_3>();
            level.timerText = timerText;
            level.weakZombie_A = Enemy(typeof(ZombieClaw));
            level.weakZombie_B = Enemy(typeof(ZombieRunner));
        }
    }

    static void Spawner(string name, GameObject level, GameObject enemy, int number, float after, Transform[] points)
    {
        var spawner = Make(name, typeof(SpawnEnemy)).GetComponent<SpawnEnemy>();
        spawner.enemyPrefab = enemy;
        spawner.enemyNumber = number;
        spawner.timeToSpawn = after;
        spawner.timeBetweenSpawn = 3f;
        spawner.spawnPoints = points;
        spawner.levelManagerGameObject = level;
    }

    static GameObject Firebomb()
    {
        var firebomb = Make("Firebomb", typeof(MolotovBehavior), typeof(Rigidbody), typeof(SphereCollider));
        var behavior = firebomb.GetComponent<MolotovBehavior>();
        behavior.explode_1GameObject = Effect("Explosion 1");
        behavior.explode_2GameObject = Effect("Explosion 2");
        behavior.molotovFlashGameObject = Effect("Firebomb Flash");
        behavior.molotovExplode_SFX = Sound("molotovExplode_SFX");
        var collider = firebomb.GetComponent<SphereCollider>();
        collider.isTrigger = true;
        collider.radius = 0.3f;
        return Prefab(firebomb);
    }

    // Each kind: its AI script, the part script on its head and body, health, money and its clips.
    static GameObject Enemy(Type ai)
    {
        var partScript = ai == typeof(ZombieWeaker) ? typeof(EnemyPart) : ai == typeof(ZombieRunner) ? typeof(EnemyPartRunner) : ai == typeof(ZombieClaw) ? typeof(EnemyPartClaw) : typeof(DogPart);
        var enemy = Make(ai.Name, typeof(EnemyHealth), ai, typeof(Animator), typeof(NavMeshAgent), typeof(AudioSource), typeof(FireEffect), typeof(CapsuleCollider), typeof(AnimatorStandIn));
        enemy.layer = 8;
        var capsule = enemy.GetComponent<CapsuleCollider>();
        capsule.center = new Vector3(0, 1.75f, 0);
        capsule.radius = 1;
        capsule.height = 3.5f;
        enemy.GetComponent<AnimatorStandIn>().moveState = ai == typeof(ZombieWeaker) ? "Walk_1" : "Run";
        enemy.GetComponent<FireEffect>().fireParticleSystem = Make("Fire", enemy.transform, Vector3.zero, typeof(ParticleSystem)).GetComponent<ParticleSystem>();

        var health = enemy.GetComponent<EnemyHealth>();
        health.currentHealth = ai == typeof(ZombieWeaker) || ai == typeof(DogSloughy) ? 100 : ai == typeof(ZombieRunner) ? 150 : 200;
        health.hitParticles = Make("Hit Particles", enemy.transform, Vector3.zero, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        health.headShot_SFX = Sound("headShot_SFX");
        health.bodyShot_SFX = Sound("bodyShot_SFX");

        var script = enemy.GetComponent(ai);
        Set(script, "moneyDrop", ai == typeof(ZombieWeaker) ? 25 : ai == typeof(ZombieRunner) ? 30 : 40);
        Set(script, "moneyDrop_SFX", Sound("moneyDrop_SFX"));
        foreach (var field in ai.GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(script, Clip(field.Name));

        foreach (var (part, center, size, isHead, damageMult) in new[] {
            ("Head", new Vector3(0, 3, 0), new Vector3(1, 1, 1), true, 2f),
            ("Body", new Vector3(0, 1.25f, 0), new Vector3(2, 2.5f, 2), false, 1f) })
        {
            var o = Make(part, enemy.transform, center, typeof(BoxCollider), partScript);
            o.GetComponent<BoxCollider>().size = size;
            var hitBox = o.GetComponent(partScript);
            Set(hitBox, "enemyBody", enemy);
            Set(hitBox, "isHead", isHead);
            Set(hitBox, "damageMult", damageMult);
        }
        return Prefab(enemy);
    }
}
