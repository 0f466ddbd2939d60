/*
 * Builds the three scenes in code and registers them under the names menu, game and cloud, whose
 * order gives them the indices 0, 1 and 2. Host.Load runs each builder through Host.Build, so
 * Awake and OnEnable run only after every field set here is in place. Each builder creates its
 * objects through Make, adds the game's components and fills their fields by hand. Text labels sit
 * on objects with their own names because the example prints each change under the object's name.
 * Objects passed to Host.Prefab leave the world and serve only as sources for Instantiate.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scenes that the engine would load, built from the real classes: the editor's part.
// Art is missing: meshes, clips and materials are blank placeholders.
public static class Scenes
{
    public static void Register()
    {
        // Registration order sets the index: Host.Load(0), which Program uses when given no
        // argument, builds the menu.
        Host.Scene("menu", Menu);
        Host.Scene("game", Game);
        Host.Scene("cloud", Cloud);
    }

    public static GameObject Make(string name, Transform parent = null, Vector3 position = default)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        // The position is local: under a parent it is an offset from that parent, and without one
        // it is the world position.
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// Program prints a change to this label as the object's name, a colon and the text, e.g.
    /// "Price: " followed by the label's text.
    /// </summary>
    static Text Label(string name, Transform parent = null) => Make(name, parent).AddComponent<Text>();

    static Image Bar(string name) => Make(name).AddComponent<Image>();

    // A private [SerializeField], as the scene file would set it.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    public static void Menu()
    {
        Make("GameController").AddComponent<GameController>();
        // The tag lets Camera.main find this camera, since Camera.main looks for the first active
        // object tagged MainCamera.
        Make("Main Camera").AddComponent<Camera>().tag = "MainCamera";
        var ads = Make("Ads");
        ads.AddComponent<GBNHZinit>().publisherId = "example";
        ads.AddComponent<GBNHZshow>();
        ads.AddComponent<LANRIDORFlurry>();

        var model = Make("RunnerModel").AddComponent<Customizer>();
        var shop = Make("SkinsShop").AddComponent<SkinsShop>();
        // These are prices in eggs. On a first run GameController reads 8500 eggs from
        // PlayerPrefs, so GameController.Buy(1000) succeeds and leaves 7500, while Buy(20000)
        // returns false and spends nothing.
        int[] prices = { 0, 1000, 20000 };
        shop.skins = new Skin[prices.Length];
        shop.skinsObjects = new Transform[prices.Length];
        model.skins = new GameObject[prices.Length];
        // The three arrays are filled index for index, so shop entry i, stand i and look i all
        // describe the same skin; Customizer.SetSkin(i) shows Look i and hides the others.
        for (int i = 0; i < prices.Length; i++)
        {
            shop.skins[i] = new Skin { price = prices[i] };
            shop.skinsObjects[i] = Make("Skin" + i, null, new Vector3(i * 10, 0, 0)).transform;
            Make("#MenuCamTarget", shop.skinsObjects[i], new Vector3(0, 1, -5));
            model.skins[i] = Make("Look" + i, model.transform);
        }
        shop.targets = new[] { model };
        var buy = Make("BuyButton");
        var select = Make("SelectButton");
        shop.shopUI = new ShopUI
        {
            buyButton = buy,
            priceText = Label("Price", buy.transform),
            selectButton = select,
            selectText = Label("SelectText", select.transform),
            nextButton = Make("NextButton"),
            prevButton = Make("PrevButton"),
        };

        var upgrades = Make("Upgrades").AddComponent<menuControler>();
        upgrades.eggsAmount = Label("Eggs");
        upgrades.lvlGlassPrice = Label("GlassPrice");
        upgrades.lvlShieldPrice = Label("ShieldPrice");
        upgrades.lvlMagnetPrice = Label("MagnetPrice");
        upgrades.lvlGlassFilled = Bar("GlassLevel");
        upgrades.lvlShieldFilled = Bar("ShieldLevel");
        upgrades.lvlMagnetFilled = Bar("MagnetLevel");

        var eggTotal = Make("EggTotal").AddComponent<ShopController>();
        eggTotal.moneyCount = Label("EggTotalLabel");
        eggTotal.objectToShow = Make("EggIcon");

        var stats = Make("RaceStats").AddComponent<RaceStatsWindow>();
        stats.bestRaceText = Label("BestRace");
        stats.totalTries = Label("TotalTries");
        stats.gainedText = Label("Gained");

        var reward = Make("RewardButton").AddComponent<GBNHZbtnReward>();
        reward.loading = Make("RewardLoading", reward.transform);
        // The loading object starts hidden; GBNHZbtnReward.Click shows it and EndLoading hides it
        // again.
        reward.loading.SetActive(false);
    }

    public static void Game()
    {
        var controller = Make("GameController").AddComponent<GameController>();
        controller.coinSpawnPossibility = 1f;
        var prefabs = Make("GamePrefabs").AddComponent<GamePrefabs>();
        // Prefab removes Coin and Champagne from the world, so the frame loop never updates them
        // and only their Instantiate copies take part.
        prefabs.coin = Host.Prefab(Make("Coin"));
        prefabs.champagne = Host.Prefab(Make("Champagne"));

        // The runner starts at the origin, and PlayerControl moves it toward -x each frame.
        var runner = Make("Runner");
        runner.AddComponent<PlayerControl>();
        runner.AddComponent<obser>();
        runner.AddComponent<Collider>();
        var magnet = Make("Magnet", runner.transform);
        magnet.tag = "magnetSphere";
        magnet.AddComponent<Collider>();

        var obstacles = new[] { Host.Prefab(Make("Fence")), Host.Prefab(Make("Rock")) };
        // The Colliders are added after Prefab. Instantiate copies every component, so each
        // instantiated obstacle gets its own Collider.
        foreach (var obstacle in obstacles) obstacle.AddComponent<Collider>();
        for (int p = 1; p <= 3; p++)
        {
            // The presets sit at x = -30, -60 and -90, which puts them ahead of the runner as it
            // moves toward -x.
            var preset = Make("Preset" + p, null, new Vector3(-30 * p, 0, 0)).AddComponent<ObstaclesPreset>();
            preset.availableObstacles = obstacles;
            preset.obstaclesPoses = new[] { Make("Slot1", preset.transform, new Vector3(-5, 0, -1)).transform, Make("Slot2", preset.transform, new Vector3(5, 0, 1)).transform };
            preset.coinsPoses = new[] { Make("CoinSlot1", preset.transform, new Vector3(-4, 0, 0)).transform, Make("CoinSlot2", preset.transform, new Vector3(4, 0, 0)).transform };
        }

        var eggs = Make("Eggs");
        var bonus = Host.Prefab(Make("ShieldBonus"));
        for (int i = 1; i <= 3; i++)
        {
            // Egg i sits at local x = -10i inside its own row, so Egg1 to Egg3 are at -10, -20 and
            // -30.
            var egg = Make("Egg" + i, Make("EggRow" + i, eggs.transform).transform, new Vector3(-10 * i, 1, 0));
            egg.AddComponent<MeshFilter>();
            egg.AddComponent<Collider>();
            var mover = egg.AddComponent<eggMover>();
            // These are blank meshes, and their names are all that tells them apart.
            mover.eggsMeshs = new[] { new Mesh { name = "WhiteEgg" }, new Mesh { name = "GoldEgg" } };
            // Every egg shares the one ShieldBonus prefab.
            mover.bonuses = new[] { bonus };
        }

        // At x = -15 the crate lies between Egg1 (-10) and Egg2 (-20).
        var crate = Make("Crate", null, new Vector3(-15, 0, 0));
        crate.AddComponent<Collider>();
        var breakable = crate.AddComponent<Breakable>();
        breakable.audio = crate.AddComponent<AudioSource>();
        breakable.innerObjects = new[] { Make("Plank1", crate.transform).AddComponent<Collider>(), Make("Plank2", crate.transform).AddComponent<Collider>() };
    }

    public static void Cloud()
    {
        Make("Ads").AddComponent<GBNHZinit>().publisherId = "example";
        var screen = Make("CloudScreen").AddComponent<TestAds>();
        // Set finds private fields by name. If a name is misspelt, GetField returns null and
        // SetValue then throws a NullReferenceException.
        Set(screen, "loadingPanel", Make("CloudLoading"));
        Set(screen, "statusText", Label("Status"));
        Set(screen, "charText", Label("Characters"));
        Set(screen, "bookId", "example");
    }
}
