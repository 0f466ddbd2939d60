/*
 * Drives the menu through messages sent to named objects, then reads labels, component fields and
 * PlayerPrefs to check the skins shop, upgrades, the egg total label, a debug money tool and the
 * game controller's buying rules. A fresh world starts with 8500 eggs, which the cost checks count
 * down from.
 */
using System.Collections.Generic;
using Heyzap;
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void SkinsShopBrowsesBuysAndSelectsSkins()
    {
        var interstitials = new List<string>();
        // Records each interstitial state and tag so the purchase can be checked to show and then
        // hide one ad.
        HZInterstitialAd.SetDisplayListener((state, tag) => interstitials.Add(state + " " + tag));
        Analytics.AnalyticsAgent.Events.Clear();
        Host.Load("menu");
        Host.Frame();
        var shop = SkinsShop.Instance;
        // The first skin is previewed at start, so the back button is absent.
        Assert.False(GameObject.Find("PrevButton") != null);
        Assert.Equal("Selected", Label("SelectText"));

        // Three presses stop at index 2, the last skin, and the next button is hidden there.
        Send("SkinsShop", "NextSkin");
        Send("SkinsShop", "NextSkin");
        Send("SkinsShop", "NextSkin");
        Assert.Equal(2, shop.previewSkin);
        Assert.Null(GameObject.Find("NextButton"));
        Assert.Equal("BUY FOR 20000", Label("Price"));
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(shop.targets[0].skins, s => s.activeSelf));

        // Skin 2 costs 20000 against 8500 eggs, so nothing is spent, bought or selected.
        Send("SkinsShop", "BuySkin");
        Assert.Equal(8500, GameController.Instance.eggAmountMax);
        Assert.False(shop.skins[2].bought);
        Assert.Equal(0, shop.selectedSkin);

        Send("SkinsShop", "PrevSkin");
        // Skin 1 costs 1000 (8500 - 1000 = 7500), and buying it also selects it and logs one
        // analytics event.
        Send("SkinsShop", "BuySkin");
        Assert.Equal(7500, GameController.Instance.eggAmountMax);
        Assert.Equal(1, shop.selectedSkin);
        Assert.Equal("Selected", Label("SelectText"));
        Assert.Equal(("Skin bought", "1"), (Analytics.AnalyticsAgent.Events[0].name, Analytics.AnalyticsAgent.Events[0].parameters["Skin bought"]));
        Assert.Equal(new[] { "show buyitem", "hide buyitem" }, interstitials);

        // These changes are only in memory, so Reset overwrites them with the saved purchase and
        // selection.
        shop.skins[1].bought = false;
        shop.selectedSkin = 0;
        shop.Reset();
        Assert.True(shop.skins[1].bought);
        Assert.Equal(1, shop.selectedSkin);

        Host.Run(2f);
        Near(shop.skinsObjects[1].Find("#MenuCamTarget").position, Camera.main.transform.position);
    }

    [Fact]
    public void OwnedSkinIsSelectedWithoutSpending()
    {
        // With skin 2 already owned in prefs, the button reads Select and saves the choice without
        // spending eggs.
        PlayerPrefs.SetInt("skin_2bought", 1);
        Host.Load("menu");
        Host.Frame();
        Send("SkinsShop", "NextSkin");
        Send("SkinsShop", "NextSkin");
        Assert.Equal("Select", Label("SelectText"));
        Send("SkinsShop", "BuySkin");
        Assert.Equal(2, PlayerPrefs.GetInt("selectedSkin"));
        Assert.Equal(8500, GameController.Instance.eggAmountMax);
    }

    [Fact]
    public void UpgradesSpendEggsUpToLevelTen()
    {
        // Shield is already at level 10, so upgrade 1 below is refused and costs nothing.
        PlayerPrefs.SetInt("lvlShield", 10);
        Host.Load("menu");
        Host.Frame();
        // Glass goes from level 0 to 1 for 500 eggs (8500 to 8000), the next price becomes 600 and
        // the bar fills to 1/10.
        Send("Upgrades", "_UpgradeBonuses", 0);
        Assert.Equal("8000", Label("Eggs"));
        Assert.Equal("600", Label("GlassPrice"));
        Assert.Equal(0.1f, Find<UnityEngine.UI.Image>("GlassLevel").fillAmount);
        Assert.Equal((8000, 1), (PlayerPrefs.GetInt("eggs"), PlayerPrefs.GetInt("lvlGlass")));

        Send("Upgrades", "_UpgradeBonuses", 1);
        Assert.Equal("8000", Label("Eggs"));

        // One egg short of the 800 magnet price, so the upgrade is refused.
        Find<menuControler>("Upgrades").eggAmountMax = 799;
        Send("Upgrades", "_UpgradeBonuses", 2);
        Assert.Equal("799", Label("Eggs"));
        Assert.Equal("800", Label("MagnetPrice"));

        Send("Upgrades", "_ToGame");
        Assert.NotNull(PlayerControl.Instance);
    }

    [Fact]
    public void EggTotalLabelFollowsTheGameController()
    {
        Host.Load("menu");
        Host.Frame();
        Assert.Equal("8500", Label("EggTotalLabel"));
        // The label reads the controller on a frame, so it changes only after the next one.
        GameController.Instance.eggAmountMax = 42;
        Host.Frame();
        Assert.Equal("42", Label("EggTotalLabel"));
        // The egg icon follows the ShopController's enabled state at once, without a frame.
        Find<ShopController>("EggTotal").enabled = false;
        Assert.Null(GameObject.Find("EggIcon"));
        Find<ShopController>("EggTotal").enabled = true;
        Assert.NotNull(GameObject.Find("EggIcon"));
    }

    [Fact]
    public void DebugMoneyToolAddsEggsAndClearsPrefs()
    {
        Host.Load("game");
        NotFinalVersionAddMoney tool = null;
        Host.Build(() => tool = Scenes.Make("Money").AddComponent<NotFinalVersionAddMoney>());
        tool.AddMoney(500);
        Assert.Equal(9000, GameController.Instance.eggAmountMax);
        Host.Frame();
        // Unity's == reports the destroyed tool as null, yet the C# reference can still call
        // ClearPlayerPrefs below.
        Assert.True(tool == null);

        PlayerPrefs.SetInt("eggs", 1);
        tool.ClearPlayerPrefs();
        Host.Frame();
        Assert.Equal(8500, GameController.Instance.eggAmountMax);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void GameControllerBuysOnlyWithEnoughEggs()
    {
        Host.Load("game");
        var controller = GameController.Instance;
        Assert.False(controller.Buy(8501));
        Assert.True(controller.Buy(8500));
        // The -1 default shows the key was written as 0 rather than left missing.
        Assert.Equal(0, PlayerPrefs.GetInt("eggs", -1));
        controller.Reward();
        Assert.Equal(100, PlayerPrefs.GetInt("eggs"));
    }
}
