/*
 * Drives the game scene by pushing triggers with SendMessage and advancing time with Host.Run,
 * then checks positions, PlayerPrefs counters and which objects still exist. It covers runner
 * movement and death bookkeeping, obstacle touch rules, how presets place obstacles and coins,
 * breakable crates and egg pickups.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : World
{
    [Fact]
    public void RunEndsOnAnObstacleAndFeedsTheRaceStats()
    {
        Host.Load("game");
        Host.Run(2.05f);
        // The runner reaches x = -20.5 after 2.05 seconds; the last argument compares to one
        // decimal place.
        Assert.Equal(-20.5f, PlayerControl.Instance.transform.position.x, 1);
        var fence = Find<Collider>("Fence(Clone)");
        // Hitting the fence destroys it and stops the runner, so its x holds for the next second.
        Send("Runner", "OnTriggerEnter", fence);
        Host.Run(1f);
        Assert.True(fence == null);
        Assert.Equal(-20.5f, PlayerControl.Instance.transform.position.x, 1);
        PlayerControl.Instance.Die();
        // Death counts one try and saves a best race of 20, which the menu then shows.
        Assert.Equal((1, 20), (PlayerPrefs.GetInt("totalTries"), PlayerPrefs.GetInt("bestRace")));

        Host.Load("menu");
        Assert.Equal(("20", "1"), (Label("BestRace"), Label("TotalTries")));
    }

    [Fact]
    public void ObstacleTouchRules()
    {
        Host.Load("game");
        var runner = Find<obser>("Runner");
        var hand = Scenes.Make("Hand").AddComponent<Collider>();
        hand.tag = "hand";
        // A one-second cooldown from the start makes this early rock touch count for nothing: the
        // rock stays and no try is recorded.
        runner.coolDownTime = 1f;
        Send("Runner", "OnTriggerEnter", Find<Collider>("Rock(Clone)"));
        Assert.NotNull(GameObject.Find("Rock(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("totalTries"));

        Host.Run(6f);
        // A hand touch after the cooldown counts a try but leaves the hand in place.
        Send("Runner", "OnTriggerEnter", hand);
        Assert.NotNull(GameObject.Find("Hand"));
        Assert.Equal(1, PlayerPrefs.GetInt("totalTries"));
        float handTime = runner.lastHandFail;
        Host.Run(4f);
        // A second hand touch four seconds later leaves lastHandFail unchanged.
        Send("Runner", "OnTriggerEnter", hand);
        Assert.Equal(handTime, runner.lastHandFail);
    }

    [Fact]
    public void PresetsFillEverySlotAndSpaceCoinsBySpeed()
    {
        Host.Load("game");
        var presets = Object.FindObjectsOfType<ObstaclesPreset>();
        // Coins sit at 1.5 times their slot's offset at the start speed; the 20-unit rule is on the slots.
        var champagneSlots = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Champagne(Clone)")
            .Select(t => t.parent.position.x + (t.position.x - t.parent.position.x) / 1.5f).ToList();
        Assert.NotEmpty(champagneSlots);
        // Consecutive slots, in the order they were found, must lie more than 20 units apart.
        Assert.All(champagneSlots.Zip(champagneSlots.Skip(1)), pair => Assert.True(pair.First - pair.Second > 20f));
        foreach (var preset in presets)
        {
            var children = preset.transform.Childs();
            // Each obstacle slot holds exactly one spawned obstacle at its position, not counting
            // coins and champagne.
            Assert.All(preset.obstaclesPoses, slot => Assert.Single(children, c => c.name.EndsWith("(Clone)") && c.name != "Coin(Clone)" &&
                !c.name.StartsWith("Champagne") && Vector3.Distance(c.position, slot.position) < 0.01f));
            // The spawned children without a collider sit at local x -6 and 6.
            Assert.Equal(new[] { -6f, 6f }, children.Where(c => c.name.EndsWith("(Clone)") && c.GetComponent<Collider>() == null)
                .Select(c => c.localPosition.x).OrderBy(x => x));
        }

        // Coin offsets scale with the player's speed when a preset is created: 12 at speed 20 and
        // 4.8 at speed 1.
        PlayerControl.Instance.speed = 20f;
        var faster = Object.Instantiate(presets[0]);
        Assert.Contains(faster.transform.Childs(), c => c.name == "Coin(Clone)" && System.Math.Abs(c.localPosition.x) == 12f);
        PlayerControl.Instance.speed = 1f;
        var slower = Object.Instantiate(presets[0]);
        Assert.Contains(slower.transform.Childs(), c => c.name == "Coin(Clone)" && System.Math.Abs(c.localPosition.x) == 4.8f);
    }

    [Fact]
    public void BreakableBreaksAfterThreeHits()
    {
        Host.Load("game");
        var crate = Find<Breakable>("Crate");
        var planks = crate.innerObjects;
        Host.Run(0.3f);
        // Health starts at 3, and two touches in consecutive frames remove only one point, so the
        // later hits are spaced 0.3 s apart.
        Send("Crate", "OnTriggerEnter", Find<Collider>("Runner"));
        Send("Crate", "OnTriggerEnter", Find<Collider>("Runner"));
        Assert.Equal(2, crate.Health);
        Host.Run(0.3f);
        Send("Crate", "OnTriggerEnter", Find<Collider>("Runner"));
        Host.Run(0.3f);
        Send("Crate", "OnTriggerEnter", Find<Collider>("Runner"));
        // At zero health the crate plays its sound, turns off its collider and frees its planks,
        // which fly towards negative x as coin pickups.
        Assert.Equal(0, crate.Health);
        Assert.True(crate.audio.isPlaying);
        Assert.False(crate.GetComponent<Collider>().enabled);
        Assert.All(planks, p => Assert.True(p.transform.parent == null && p.GetComponent<Rigidbody>().velocity.x < 0f && p.GetComponent<Coin>() != null));

        // After the break, planks are removed between 2.8 and 2.95 s and the crate between 2.95
        // and 3.05 s.
        Host.Run(2.8f);
        Assert.All(planks, p => Assert.True(p != null && p.transform.position.y > 1f));
        Host.Run(0.15f);
        Assert.All(planks, p => Assert.True(p == null));
        Assert.NotNull(GameObject.Find("Crate"));
        Host.Run(0.1f);
        Assert.Null(GameObject.Find("Crate"));

        Breakable barrel = null;
        Host.Build(() => (barrel = Scenes.Make("Barrel").AddComponent<Breakable>()).gameObject.AddComponent<Collider>());
        (barrel.audio, barrel.destroyMainObject) = (barrel.gameObject.AddComponent<AudioSource>(), false);
        barrel.Health = 0;
        Host.Run(3.5f);
        Assert.NotNull(GameObject.Find("Barrel"));
    }

    [Fact]
    public void EggsTakeAMeshAndFlyToTheMagnet()
    {
        Host.Load("game");
        Host.Frame();
        var egg = GameObject.Find("Egg1");
        // On start each egg takes one of its eggMover meshes and is parented under Eggs.
        Assert.Contains(egg.GetComponent<MeshFilter>().mesh, egg.GetComponent<eggMover>().eggsMeshs);
        Assert.Equal("Eggs", egg.transform.parent.name);
        // Touching the magnet pulls the egg to within 0.1 of the player in three seconds.
        Send("Egg1", "OnTriggerEnter", Find<Collider>("Magnet"));
        Host.Run(3f);
        Assert.True(Vector3.Distance(egg.transform.position, PlayerControl.Instance.transform.position) < 0.1f);

        // Rebuilds the world with successive seeds until one spawns a shield bonus, failing after
        // 1000 tries; each pass repeats the constructor's reset.
        for (int seed = 0; GameObject.Find("ShieldBonus(Clone)") == null; seed++)
        {
            Assert.True(seed < 1000);
            Host.Reset();
            Scenes.Register();
            Random.InitState(seed);
            Host.Load("game");
            Host.Frame();
        }
        var bonus = GameObject.Find("ShieldBonus(Clone)");
        // The bonus sits inside an egg row, and that world holds exactly two eggMover objects.
        Assert.StartsWith("EggRow", bonus.transform.parent.name);
        Assert.Equal(2, GameObject.FindObjectsOfType<eggMover>().Length);
    }
}
