/*
 * Drives whole levels through the example host's text commands (wait, drag, press) and checks the
 * game's scripts by what they leave in the scene: UI text, positions, health, ammo, spawned clones
 * and saved PlayerPrefs. Each test loads a scene by name, often sets state straight on components
 * (health, ammo, money, disabled spawners) so that outcomes are fixed, then advances frames and
 * asserts.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    /// <summary>
    /// Waits up to 5 s of frames for any live EnemyHealth, then 0.1 s more, and returns the first
    /// one in scene order.
    /// </summary>
    static EnemyHealth FirstEnemy()
    {
        WaitUntil(() => Enemies().Count > 0, 5);
        Run("wait 0.1");
        return Enemies()[0];
    }

    [Fact]
    public void PauseStopsTimeAndAimingUntilResumedAndMenusLoadWithTimeRunning()
    {
        Load("Level 2");
        // After 2.1 s an enemy must be live, or Enemies()[0] throws.
        Run("wait 2.1");
        var menu = Get<MenuManager>("Menu Manager");
        var enemy = Enemies()[0].transform;
        Run("press \"Menu Manager\" PauseGame");
        Assert.True(menu.pauseMenu.activeSelf);
        string timer = Get<Text>("Timer Text").text;
        Vector3 enemyAt = enemy.position, aim = Position("Cross Hair");
        // While paused, a second of frames and a drag on the right half must leave the timer text,
        // the enemy and the cross hair exactly where they were.
        Run("wait 1", "drag 1500 500 10 10");
        Assert.Equal(timer, Get<Text>("Timer Text").text);
        Assert.Equal(enemyAt, enemy.position);
        Assert.Equal(aim, Position("Cross Hair"));

        // After resuming, the same wait and drag must change all three.
        Run("press \"Menu Manager\" ResumeGame", "wait 0.5", "drag 1500 500 10 10");
        Assert.False(menu.pauseMenu.activeSelf);
        Assert.NotEqual(timer, Get<Text>("Timer Text").text);
        Assert.NotEqual(enemyAt, enemy.position);
        Assert.NotEqual(aim, Position("Cross Hair"));

        // Each menu exit from a paused level must land in the named scene. For the first two, the
        // static pause state must be back to running time with isPause false. Scene_05 leaves
        // through the cross hair's RestGame, and its time state is not checked.
        foreach (var (from, press, scene) in new[] {
            ("Level 2", "press \"Menu Manager\" GoToLevelsMenu", "Levels Menu"),
            ("Level 3", "press \"Menu Manager\" GoToStartMenu", "Start Menu"),
            ("Scene_05", "press \"Cross Hair\" RestGame", "Start Menu") })
        {
            Load(from);
            Run("press \"Menu Manager\" PauseGame", press);
            Assert.Equal(scene, PlayerLoop.sceneName);
            if (from != "Scene_05") Assert.Equal((1f, false), (Time.timeScale, MenuManager.isPause));
        }
    }

    [Fact]
    public void DragsOnTheRightHalfAimWithinTheScreenAndTheTargetFollows()
    {
        Load("Scene_05");
        // A drag that starts on the right half (x 1500 of 1920) moves the aim.
        Run("drag 1500 500 10 5");
        Assert.Equal(new Vector3(1000, 560, 0), Position("Cross Hair"));
        // A drag that starts on the left half (x 500) leaves the aim where it was.
        Run("drag 500 500 10 5");
        Assert.Equal(new Vector3(1000, 560, 0), Position("Cross Hair"));
        // A large drag is clamped: x stops at the screen width 1920, but y stops at the height
        // over 1.3, about 830.8, not at 1080.
        Run("drag 1500 500 1000 1000");
        Assert.Equal(new Vector3(1920, 1080 / 1.3f, 0), Position("Cross Hair"));
        // The opposite drag clamps to the origin. After 2 s the Target must sit within 0.1 of the
        // cross hair's ray hit and stay on the ground at y 0.
        Run("drag 1500 500 -1000 -1000", "wait 2");
        Assert.Equal(new Vector3(0, 0, 0), Position("Cross Hair"));
        Assert.True(Vector3.Distance(Get<CrossHair>("Cross Hair").hit.point, Position("Target")) < 0.1f);
        Assert.True(Math.Abs(Position("Target").y) < 0.01f);
    }

    [Fact]
    public void ShotsDamageHeadAndBodyByPartUseRoundsAndLeaveHolesElsewhere()
    {
        Load("Scene_05");
        var enemy = FirstEnemy();
        // High health keeps the enemy alive through every shot of the test.
        enemy.currentHealth = 1000;
        var ammo = Get<GunAmmo>("Gun");
        var gun = Get<GunAnimator>("Gun");
        // Two presses in one instant spend only one round (6 left), yet take 100 health. That is
        // twice the 50 that the body shot below takes.
        Run("press \"Cross Hair\" ShootButton", "press \"Cross Hair\" ShootButton");
        Assert.Equal(1000 - 50 * 2, enemy.currentHealth);
        Assert.Equal(6, ammo.currentAmmo);
        Assert.NotNull(GameObject.Find("Empty Shell(Clone)"));
        Assert.True(gun.muzzleLight.intensity > 0 && gun.muzzleFlash.isPlaying);

        // Aimed 10 px lower, one shot takes 50 and one more round.
        Run("wait 1", "drag 1500 500 0 -10", "press \"Cross Hair\" ShootButton");
        Assert.Equal(1000 - 50 * 2 - 50, enemy.currentHealth);
        Assert.Equal(5, ammo.currentAmmo);

        // Aimed 1000 px lower, the shot misses the enemy and leaves a bullet hole. The hole is
        // gone 5.1 s later.
        Run("wait 1", "drag 1500 500 0 -1000", "press \"Cross Hair\" ShootButton");
        Assert.NotNull(GameObject.Find("Bullet Hole(Clone)"));
        Run("wait 5.1");
        Assert.Null(GameObject.Find("Bullet Hole(Clone)"));

        // Level 3 is loaded only to read its two zombie prefab fields. Each prefab is then tried
        // alone in Scene_05, with the spawner off, at z 40.
        Load("Level 3");
        var level3 = Get<LevelManager_3>("Level Manager");
        foreach (var prefab in new[] { level3.weakZombie_A, level3.weakZombie_B })
        {
            Load("Scene_05");
            GameObject.Find("Zombie Spawner").SetActive(false);
            UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 40), Quaternion.identity).GetComponent<EnemyHealth>().currentHealth = 1000;
            Run("wait 1", "press \"Cross Hair\" ShootButton");
            Assert.NotNull(GameObject.Find("headShot_SFX(Clone)"));
            // The straight shot plays the head sound. 10 px lower plays the body sound, and by
            // then the head sound's clone has been destroyed.
            Run("wait 1.1", "drag 1500 500 0 -10", "press \"Cross Hair\" ShootButton");
            Assert.Null(GameObject.Find("headShot_SFX(Clone)"));
            Assert.NotNull(GameObject.Find("bodyShot_SFX(Clone)"));
        }
    }

    [Fact]
    public void ReloadRefillsAPartUsedOrEmptyMagazineAfterItsTime()
    {
        Load("Scene_05");
        var ammo = Get<GunAmmo>("Gun");
        // One shot leaves a partly used magazine. 0.1 s after the reload press it reads 0 while
        // the Reload Circle shows.
        Run("wait 0.1", "press \"Cross Hair\" ShootButton", "wait 1", "press \"Cross Hair\" ReloadButton", "wait 0.1");
        Assert.Equal(0, ammo.currentAmmo);
        Assert.NotNull(GameObject.Find("Reload Circle"));
        // 1.8 s after the press the magazine is full at 7, and the circle is gone a second later.
        Run("wait 1.7");
        Assert.Equal(7, ammo.currentAmmo);
        Run("wait 1");
        Assert.Null(GameObject.Find("Reload Circle"));

        ammo.currentAmmo = 0;
        // From empty, the refill has not come 1 s after the press but has come by 1.8 s, the same
        // window as above.
        Run("press \"Cross Hair\" ReloadButton", "wait 1");
        Assert.Equal(0, ammo.currentAmmo);
        Run("wait 0.8");
        Assert.Equal(7, ammo.currentAmmo);
    }

    [Fact]
    public void FirebombsBurnEnemiesInReachAndAreRationed()
    {
        // The saved maxMolotov sets how many firebombs the level starts with, shown as "2".
        PlayerPrefs.SetInt("maxMolotov", 2);
        Load("Scene_05");
        var enemy = FirstEnemy();
        enemy.currentHealth = 1000;
        var count = Get<Text>("Firebomb Text");
        Assert.Equal("2", count.text);
        // Two throw presses 0.5 s apart use one bomb only, and the enemy in reach is set burning.
        Run("press \"Cross Hair\" ThrowButton", "wait 0.5", "press \"Cross Hair\" ThrowButton", "wait 0.5");
        Assert.Equal("1", count.text);
        Assert.True(enemy.isBurning);
        float health = enemy.currentHealth;
        Run("wait 1");
        // One second of burning takes 20 health, compared to one decimal place.
        Assert.Equal(health - 20, enemy.currentHealth, 1);

        // The second bomb empties the count.
        Run("press \"Cross Hair\" ThrowButton", "wait 2");
        Assert.Equal("0", count.text);
        // With none left, a press spawns no Firebomb clone and the count stays "0".
        Run("press \"Cross Hair\" ThrowButton", "wait 0.1");
        Assert.Null(GameObject.Find("Firebomb(Clone)"));
        Assert.Equal("0", count.text);
    }

    [Fact]
    public void EachKindOfEnemyComesBitesVestThenHealthAndPaysOnDeath()
    {
        Load("Level 3");
        var claw = Get<LevelManager_3>("Level Manager").weakZombie_A;
        var runner = Get<LevelManager_3>("Level Manager").weakZombie_B;
        foreach (var kind in new[] { typeof(ZombieWeaker), typeof(ZombieRunner), typeof(ZombieClaw), typeof(DogSloughy) })
        {
            Load("Scene_05");
            // Zombie Weaker and Dog Sloughy come from the Scene_05 spawners, Runner and Claw from
            // Level 3's fields. Both spawners are then switched off so the one instance is the
            // only enemy.
            var prefab = kind == typeof(ZombieWeaker) ? Get<SpawnEnemy>("Zombie Spawner").enemyPrefab
                : kind == typeof(DogSloughy) ? Get<SpawnEnemy>("Dog Spawner").enemyPrefab : kind == typeof(ZombieRunner) ? runner : claw;
            GameObject.Find("Zombie Spawner").SetActive(false);
            GameObject.Find("Dog Spawner").SetActive(false);
            var level = Get<LevelManager>("Level Manager");
            level.maxEnemyOnLevel = 2;
            var enemy = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 40), Quaternion.identity);
            var player = Get<PlayerHealth>("Player");
            Run("wait 0.1");
            // With 5 vest points, the first bite must come out of the vest alone: health stays 100
            // and the red overlay shows at alpha 0.3.
            player.currentVestHealth = 5;

            WaitUntil(() => player.currentVestHealth < 5, 12);
            Assert.True(enemy.transform.position.z < 40);
            Assert.Equal(100, player.currentHealth);
            Assert.Equal(0.3f, Get<Image>("Red Screen").color.a, 2);
            // Within 2 s more, later bites reach health once the vest is gone.
            WaitUntil(() => player.currentHealth < 100, 2);

            // Zeroing health kills the enemy. Within 0.1 s the level's enemy limit drops by one (2
            // to 1) and the reward is paid: 25 for Weaker, 30 for Runner, 40 for Claw and Dog.
            enemy.GetComponent<EnemyHealth>().currentHealth = 0;
            Run("wait 0.1");
            Assert.Equal(1, level.maxEnemyOnLevel);
            Assert.Equal(kind == typeof(ZombieWeaker) ? 25 : kind == typeof(ZombieRunner) ? 30 : 40, level.currentMoneyHave);
            // The body is still there 2.9 s after death and gone by 3.1 s.
            Run("wait 2.8");
            Assert.True(enemy);
            Run("wait 0.2");
            Assert.False(enemy);
        }
    }

    [Fact]
    public void VestTextAndHitOverlayFollowTheBites()
    {
        Load("Scene_05");
        var enemy = FirstEnemy().gameObject;
        var player = Get<PlayerHealth>("Player");
        // A 5-point bite on a 30-point vest shows "25 %".
        player.currentVestHealth = 30;
        enemy.SendMessage("AttackPlayer", 5);
        Assert.Equal("25 %", Get<Text>("Vest Text").text);
        // A bite bigger than what is left shows "0 %", not a negative value.
        player.currentVestHealth = 3;
        enemy.SendMessage("AttackPlayer", 5);
        Assert.Equal("0 %", Get<Text>("Vest Text").text);

        var overlay = Get<Image>("Red Screen");
        // The overlay starts at alpha 0.3 and fades to 0.25 after 1 s, that is 0.05 a second. At
        // that rate it is down to 0 within the 6.1 s waited in all.
        Assert.Equal(0.3f, overlay.color.a, 3);
        Run("wait 1");
        Assert.Equal(0.25f, overlay.color.a, 2);
        Run("wait 5.1");
        Assert.True(overlay.color.a <= 0);
    }

    [Fact]
    public void PlayerDeathHidesTheCrossHairAndMenuButtonAndEmptiesTheHealthBar()
    {
        Load("Scene_05");
        // Kept from before the death, while the button is still active.
        var menuButton = GameObject.Find("Menu Button");
        Run("wait 0.1");
        Get<PlayerHealth>("Player").currentHealth = 0;
        Run("wait 0.1");
        Assert.False(Get<Image>("Cross Hair").enabled);
        Assert.False(menuButton.activeSelf);
        // After the death the cross hair image is disabled, the menu button is hidden and the
        // health bar is empty.
        Assert.Equal(0, Get<Image>("Health Bar").fillAmount);
    }

    [Fact]
    public void LevelOneIsWonWhenTheSpawnedEnemiesAreDead()
    {
        PlayerPrefs.SetInt("Money", 100);
        Load("Scene_05");
        // Shoots once a second, up to 60 times, until the win loads another scene.
        for (int i = 0; i < 60 && PlayerLoop.sceneName == "Scene_05"; i++) Run("press \"Cross Hair\" ShootButton", "wait 1");
        Assert.Equal("Levels Menu", PlayerLoop.sceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("levelReached"));
        Assert.Equal(1, PlayerPrefs.GetInt("last level played"));
        // The win unlocks level 2, records level 1 as last played and adds the level's earnings to
        // the saved 100. Those earnings are three enemies at 25 and one at 40, 215 in all.
        Assert.Equal(100 + 3 * 25 + 40, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void TimedLevelsSendWavesCountDownAndAreWonAtZero()
    {
        // Each row holds the scene, the live-enemy count expected at each wave, and the
        // levelReached saved after and before. Level 3 is run twice: reached 3 becomes 4, but
        // reached 5 stays 5, so a win never lowers it. Level 2 raises 1 straight to 3.
        foreach (var (scene, waves, reached, before) in new[] { ("Level 2", new[] { 4, 11, 18 }, 3, 1), ("Level 3", new[] { 6, 13, 21 }, 4, 3), ("Level 3", new[] { 6, 13, 21 }, 5, 5) })
        {
            PlayerPrefs.SetInt("levelReached", before);
            Load(scene);
            Run("wait 1");
            // The timer counts down from 60, so after 1 s it reads 59.
            Assert.Equal(59f, float.Parse(Get<Text>("Timer Text").text), 1);
            foreach (var (wave, secondsLeft) in waves.Zip(new[] { 58, 45, 30 }))
            {
                // Waits until 0.1 s before the wave's time left, from the timer's current reading.
                // First wave: 59.9 − 58 − (60 − 59) = 0.9 s, leaving about 58.1 s. The count must
                // be below the wave's total then, and equal to it 0.2 s later.
                Run("wait " + (59.9 - secondsLeft - (60 - float.Parse(Get<Text>("Timer Text").text))).ToString(System.Globalization.CultureInfo.InvariantCulture));
                Assert.True(Enemies().Count < wave);
                Run("wait 0.2");
                Assert.Equal(wave, Enemies().Count);
            }
            Get<LevelManager>("Level Manager").currentMoneyHave = 35;
            int money = PlayerPrefs.GetInt("Money");
            // After the third wave about 29.9 s remain, so 30 s more runs the timer out. The 35
            // set on the level is added to the saved money, and the level number is saved as last
            // played.
            Run("wait 30");
            Assert.Equal("Levels Menu", PlayerLoop.sceneName);
            Assert.Equal(reached, PlayerPrefs.GetInt("levelReached"));
            Assert.Equal((money + 35, scene == "Level 2" ? 2 : 3), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("last level played")));
        }
    }
}
