using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShopTests
{
    public ShopTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
        PlayerLoop.sceneBuilder = name => { };
        PlayerLoop.LoadScene("Test");
    }

    [Fact]
    public void FirePowerPurchaseTakesItsPriceOrIsRefused()
    {
        PlayerPrefs.SetInt("Money", 1000);
        var manager = new GameObject("Player Manager").AddComponent<PlayerManager>();
        manager.coin_SFX = PlayerLoop.MarkPrefab(new GameObject("Coin"));
        manager.refuse_SFX = PlayerLoop.MarkPrefab(new GameObject("Refuse"));
        manager.currentMoney_text = new GameObject("Money", typeof(Text)).transform;
        manager.shootPower_text = new GameObject("Power", typeof(Text)).transform;
        manager.shootPowerCost_text = new GameObject("Power Cost", typeof(Text)).transform;
        PlayerLoop.Frame(1 / 60f);

        manager.Purchase_FirePower();
        Assert.Equal(60, manager.shootPower);
        Assert.Equal(900, PlayerPrefs.GetInt("Money"));
        Assert.Equal(60, PlayerPrefs.GetInt("shootPower"));
        Assert.Equal("900", manager.currentMoney_text.GetComponent<Text>().text);
        Assert.Equal("60", manager.shootPower_text.GetComponent<Text>().text);

        manager.currentMoney = 50;
        PlayerLoop.Frame(1 / 60f);
        manager.Purchase_FirePower();
        Assert.Equal(60, manager.shootPower);
        Assert.Equal(50, manager.currentMoney);
        Assert.NotNull(GameObject.Find("Refuse(Clone)"));
    }
}
