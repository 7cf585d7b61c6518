/*
 * Drives the menu scenes through the GameTest base's scripted commands, then checks UI text,
 * component fields and saved PlayerPrefs values. Each test writes its saved keys before loading a
 * scene, because the menu state under test comes from those keys at load time. OpenShop wraps that
 * order for the levels menu. The shop tests keep a local running total of money and compare it
 * with both the saved value and the shown text after each purchase.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Returns the label of the named object's Text component, so tests can compare what the UI
    /// shows with the numbers behind it.
    /// </summary>
    static string TextOf(string name) => Get<Text>(name).text;

    /// <summary>The levels menu with its shop, opened with the given saved money.</summary>
    static PlayerManager OpenShop(int money)
    {
        // Money is saved before Load so the menu picks it up as it starts, and the short wait
        // gives startup code time to run before anything is read.
        PlayerPrefs.SetInt("Money", money);
        Load("Levels Menu");
        Run("wait 0.1");
        return Get<PlayerManager>("Player Manager");
    }

    [Fact]
    public void StartMenuStartsTheGameRatesAndQuits()
    {
        Run("press \"Main Menu\" RateUsButton");
        // Checks only that the rate button issued an open command starting with the store-page
        // prefix, not the full app id.
        Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
        Run("press \"Main Menu\" StartGame");
        Assert.Equal("Scene_05", PlayerLoop.sceneName);
        // StartGame has already switched scenes, so the start menu is loaded again before QuitGame
        // is pressed.
        Load("Start Menu");
        Run("press \"Main Menu\" QuitGame");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void StartMenuTouchesSpawnAParticleAndMoveTheFinger()
    {
        Run("tap 900 500");
        Assert.NotNull(GameObject.Find("Particle(Clone)"));
        Run("drag 900 500 10 -4");
        // Comparing the formatted strings keeps tiny float differences in the position from
        // failing the check.
        Assert.Equal(new Vector3(15, -6, 0).ToString(), GameObject.Find("Finger").transform.position.ToString());
    }

    [Fact]
    public void LevelsMenuLocksUnreachedLevelsOpensTheLastPageAndShowsThePocket()
    {
        // levelReached 2 should unlock levels 1 and 2 only, and last level played 10 should show
        // page 2 alone; GameObject.Find returns only active objects, so the hidden pages come back
        // null.
        PlayerPrefs.SetInt("levelReached", 2);
        PlayerPrefs.SetInt("last level played", 10);
        PlayerPrefs.SetInt("Money", 345);
        Load("Levels Menu");
        Run("wait 0.1");
        Assert.True(Get<Button>("Level 1").interactable);
        Assert.True(Get<Button>("Level 2").interactable);
        Assert.False(Get<Button>("Level 3").interactable);
        Assert.Null(GameObject.Find("Page 1"));
        Assert.NotNull(GameObject.Find("Page 2"));
        Assert.Null(GameObject.Find("Page 3"));
        Assert.Equal("345", TextOf("Pocket Money"));
    }

    [Fact]
    public void ShopSellsEachKindOnceAndRefusesWhenMoneyIsShort()
    {
        var shop = OpenShop(10000);
        int money = 10000;
        // Each tuple holds a button, its price, a getter for the live stat, its label, the value
        // expected after one purchase and its save key; from 10000 the seven purchases spend 1350,
        // leaving 8650.
        foreach (var (purchase, price, stat, text, shown, key) in new (string, int, Func<float>, string, string, string)[] {
            ("Purchase_FirePower", 100, () => shop.shootPower, "shootPower_text", "60", "shootPower"),
            ("Purchase_ClipCapacity", 500, () => shop.maxAmmo, "maxAmmo_text", "10", "maxAmmo"),
            ("Purchase_RateOfFire", 100, () => shop.rateOfFire, "rateOfFire_text", "0.7", "rateOfFire"),
            ("Purchase_ExplosivePower", 100, () => shop.molotovPower, "m_ExplosivePower_text", "30", "molotovPower"),
            ("Purchase_MolotovCapacity", 300, () => shop.maxMolotov, "m_Capacity_text", "2", "maxMolotov"),
            ("Purchase_ExplosiveRadius", 100, () => shop.molotovRadius, "m_ExplosiveRadius_text", "13", "molotovRadius"),
            ("Purchase_Vest", 150, () => shop.currentVestHealth, "vestHealth_text", "100", "currentVestHealth") })
        {
            Run("press \"Player Manager\" " + purchase);
            money -= price;
            Assert.Equal(shown, TextOf(text));
            Assert.Equal(shown, stat().ToString());
            // rateOfFire and currentVestHealth are saved as floats and the rest as ints, so the
            // key chooses the getter.
            Assert.Equal(stat(), key == "rateOfFire" || key == "currentVestHealth" ? PlayerPrefs.GetFloat(key) : PlayerPrefs.GetInt(key));
            Assert.Equal(money, PlayerPrefs.GetInt("Money"));
            Assert.Equal(money.ToString(), TextOf("currentMoney_text"));
        }

        // 50 is below the 100 that explosive power cost above, so the press must leave power at 30
        // and money at 50, and spawn the refuse sound.
        shop = OpenShop(50);
        Run("press \"Player Manager\" Purchase_ExplosivePower");
        Assert.Equal(30, shop.molotovPower);
        Assert.Equal(50, PlayerPrefs.GetInt("Money"));
        Assert.NotNull(GameObject.Find("refuse_SFX(Clone)"));
    }

    [Fact]
    public void ShopPriceLadderClimbsToTheTopAndRefusesThere()
    {
        var shop = OpenShop(10000);
        int money = 10000;
        // Each pair is the price shown before a purchase and the shoot power after it; five
        // purchases from 10000 spend 4600.
        foreach (var (price, power) in new[] { (100, 60), (300, 70), (600, 80), (1200, 90), (2400, 100) })
        {
            Assert.Equal(price.ToString(), TextOf("shootPowerCost_text"));
            Run("press \"Player Manager\" Purchase_FirePower");
            money -= price;
            Assert.Equal(power, shop.shootPower);
            Assert.Equal(money, shop.currentMoney);
        }
        // After the top step the cost label reads 0, and a sixth press is refused, keeping power
        // at 100 and the saved money at 5400.
        Assert.Equal("0", TextOf("shootPowerCost_text"));
        Run("press \"Player Manager\" Purchase_FirePower");
        Assert.Equal(100, shop.shootPower);
        Assert.Equal(money, PlayerPrefs.GetInt("Money"));
        Assert.NotNull(GameObject.Find("refuse_SFX(Clone)"));
    }

    [Fact]
    public void RateOfFireBoughtInAnEarlierVisitStillMatchesItsBranch()
    {
        // Reopening with the remaining 900 means the second price must come from the saved rate:
        // it costs 350 and leaves 0.6 and 550 money.
        OpenShop(1000);
        Run("press \"Player Manager\" Purchase_RateOfFire");
        OpenShop(PlayerPrefs.GetInt("Money"));
        Assert.Equal("350", TextOf("rateOfFireCost_text"));
        Run("press \"Player Manager\" Purchase_RateOfFire");
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("rateOfFire"));
        Assert.Equal(1000 - 100 - 350, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void ResetSavePutsTheKeysBackForTheNextAwake()
    {
        PlayerPrefs.SetInt("levelReached", 3);
        OpenShop(10000);
        // The FirePower press after the reset runs with no money, so the saved values must stay at
        // their reset state.
        Run("press \"Player Manager\" Purchase_FirePower", "press \"Player Manager\" Purchase_Vest",
            "press \"Player Manager\" Purchase_RateOfFire", "press \"Player Manager\" RestGameSave", "press \"Player Manager\" Purchase_FirePower");
        Assert.Equal(1, PlayerPrefs.GetInt("levelReached"));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        // No wait follows this Load, so the default stats below are already in place as soon as
        // the scene is loaded.
        Load("Levels Menu");
        var shop = Get<PlayerManager>("Player Manager");
        Assert.Equal((50, 0.8f, 0f, 7), (shop.shootPower, shop.rateOfFire, shop.currentVestHealth, shop.maxAmmo));

        // Repeats the reset through the menu manager's button, then checks that level 2 is locked
        // and the pocket shows 0 on the next load.
        PlayerPrefs.SetInt("levelReached", 3);
        OpenShop(170);
        Run("press \"Menu Manager\" RestGameSave", "press \"Player Manager\" Purchase_FirePower");
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("levelReached"), PlayerPrefs.GetInt("Money")));
        Load("Levels Menu");
        Run("wait 0.1");
        Assert.False(Get<Button>("Level 2").interactable);
        Assert.Equal("0", TextOf("Pocket Money"));
    }
}
