/*
 * Tests single behaviours in small scenes built in code. Host.Build runs the setup, Host.Frame and
 * Host.Run move frames and seconds forward, and the asserts check the state afterwards. Objects
 * come from Make and the Bones helper, and time is stepped to trace timers, coroutines and
 * messages. Receiver counts the Hit and Click messages that behaviours send by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineTests : World
{
    /// <summary>
    /// Its methods are private, so they are reached only by name through message calls.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public int hits;
        void Hit() => hits++;
        void Click() => hits++;
    }

    static GameObject Make(string name, Transform parent = null, Vector3 position = default) => Scenes.Make(name, parent, position);

    [Fact]
    public void AudioPlaysTheClipOfEachTypeAndValidatesEntries()
    {
        AudioController audio = null;
        var clips = new[] { new AudioClip(), new AudioClip() };
        Host.Build(() =>
        {
            audio = Make("Audio").AddComponent<AudioController>();
            audio.musicSource = audio.gameObject.AddComponent<AudioSource>();
            audio.soundsSource = audio.gameObject.AddComponent<AudioSource>();
            (audio.music, audio.sounds) = (new List<Music>(), new List<Sound>());
        });
        audio.SendMessage("OnValidate");
        Assert.Equal(new[] { MusicType.Menu, MusicType.Game }, audio.music.Select(m => m.type));
        Assert.Equal(System.Enum.GetNames(typeof(SoundType)), audio.sounds.Select(s => s.name));

        (audio.music[1].clip, audio.sounds[1].clip) = (clips[0], clips[1]);
        AudioController.PlayMusic(MusicType.Game);
        AudioController.PlaySound(SoundType.Jump);
        Assert.True(audio.musicSource.clip == clips[0] && audio.musicSource.isPlaying && audio.currentMusic == MusicType.Game);
        Assert.True(audio.soundsSource.lastOneShot == clips[1] && audio.lastSound == SoundType.Jump);
    }

    [Fact]
    public void MecanimHelperSetsBoolsBackAndSendsEventsLater()
    {
        Animator animator = null;
        Receiver receiver = null;
        Host.Build(() => receiver = (animator = Make("Body").AddComponent<Animator>()).gameObject.AddComponent<Receiver>());
        // A bool set for 0.5 s is still true at 0.4 s and false by 0.55 s. With no duration, jump
        // resets within 0.15 s.
        MecanimHelper.SetFinitAnimation(animator, "slide", true, 0.5f);
        Host.Run(0.4f);
        Assert.True(animator.GetBool("slide"));
        Host.Run(0.15f);
        Assert.False(animator.GetBool("slide"));

        MecanimHelper.SetFinitAnimation(animator, "jump");
        Assert.True(animator.GetBool("jump"));
        Host.Run(0.15f);
        Assert.False(animator.GetBool("jump"));

        // With a 0.3 s delay there is no hit at 0.25 s and one hit by 0.35 s.
        MecanimHelper.SetAnimationEvent(new CharacterAction.AnimationEvent { go = animator.gameObject, functionName = "Hit", delay = 0.3f });
        Host.Run(0.25f);
        Assert.Equal(0, receiver.hits);
        Host.Run(0.1f);
        Assert.Equal(1, receiver.hits);
    }

    [Fact]
    public void AnimationsHelperUsesTheAnimatorOrPlaysAndQueuesLegacyClips()
    {
        AnimationsHelper mecanim = null, legacy = null;
        Animation animation = null;
        Receiver receiver = null;
        Host.Build(() =>
        {
            mecanim = Make("Mecanim").AddComponent<AnimationsHelper>();
            Make("Rig", mecanim.transform).AddComponent<Animator>();
            legacy = Make("Legacy").AddComponent<AnimationsHelper>();
            animation = Make("Model", legacy.transform).AddComponent<Animation>();
            receiver = animation.gameObject.AddComponent<Receiver>();
            foreach (string clip in new[] { "run", "jump", "fall" }) animation.AddClip(new AnimationClip { name = clip, length = 0.5f }, clip);
            animation.clip = new AnimationClip { name = "run" };
            var hit = new CharacterAction.AnimationEvent { go = animation.gameObject, functionName = "Hit" };
            legacy.actions = new[]
            {
                new CharacterAction { name = "run", animationName = "run", interrupt = true, events = new CharacterAction.AnimationEvent[0] },
                new CharacterAction { name = "jump", animationName = "jump", interrupt = true, mustEnd = true, events = new[] { hit, new CharacterAction.AnimationEvent { functionName = "Hit" } } },
                new CharacterAction { name = "fall", animationName = "fall", interrupt = true, events = new CharacterAction.AnimationEvent[0] },
            };
            legacy.currentAction = legacy.actions[0];
        });
        // The Animator sits on the child Rig, yet SetTrigger on the helper still sets its bool.
        mecanim.SetTrigger("jump");
        Assert.True(mecanim.animator.GetBool("jump"));

        legacy.SetTrigger("jump");
        Assert.True(animation.IsPlaying("jump") && legacy.currentAction.name == "jump" && receiver.hits == 2);
        // Fall is asked for mid-jump, so jump keeps playing. Once its 0.5 s clip ends, fall plays
        // while the current action returns to run.
        legacy.SetBool("fall", true);
        Assert.True(animation.IsPlaying("jump") && legacy.currentAction.name == "jump");
        Host.Run(0.6f);
        Assert.True(animation.IsPlaying("fall") && legacy.currentAction.name == "run");
    }

    /// <summary>
    /// Builds root, Hips and Leg, with Leg one unit below Hips.
    /// </summary>
    static GameObject Bones(string name)
    {
        var root = Make(name);
        Make("Leg", Make("Hips", root.transform).transform, new Vector3(0, -1, 0));
        return root;
    }

    [Fact]
    public void RagdollCopiesThePoseAndLaunchesTheCopy()
    {
        RagdollLoader loader = null;
        Host.Build(() =>
        {
            loader = Bones("Model").AddComponent<RagdollLoader>();
            loader.ragdoll = Host.Prefab(Bones("Ragdoll"));
            foreach (var bone in loader.ragdoll.GetComponentsInChildren<Transform>()) bone.gameObject.AddComponent<Rigidbody>();
        });
        // The model at (1, 0, 0) with Leg at local (0, -2, 1) puts the copied leg at world (1, -2,
        // 1), which shows that the pose is copied.
        loader.transform.position = new Vector3(1, 0, 0);
        loader.transform.GetChild(0).GetChild(0).localPosition = new Vector3(0, -2, 1);
        Transform hips = loader.Load();
        Assert.True(hips.name == "Hips" && hips.parent == loader.newModel.transform);
        Near(new Vector3(1, -2, 1), hips.GetChild(0).position);
        // Load hides the model, so each later load first switches it back on.
        Assert.False(loader.gameObject.activeSelf);

        loader.gameObject.SetActive(true);
        loader.PunchLoad(Vector3.zero, 10f);
        Near(new Vector3(10, 0, 0), loader.newModel.transform.GetChild(0).GetComponent<Rigidbody>().velocity);
        loader.gameObject.SetActive(true);
        loader.ExplosionLoad(Vector3.zero, 10f);
        // After ExplosionLoad every body is still kinematic and frozen, yet already moving along
        // +x. TurnOn then frees them with gravity and leaves an x speed between 0 and 10.
        var ragdoll = new RagdollHelper(loader.newModel);
        Assert.All(ragdoll.rbs, rb => Assert.True(rb.isKinematic && rb.constraints == RigidbodyConstraints.FreezeAll && rb.velocity.x > 0f));

        ragdoll.TurnOn(Vector3.zero, 10f);
        Assert.All(ragdoll.rbs, rb => Assert.True(!rb.isKinematic && rb.useGravity && rb.velocity.x > 0f && rb.velocity.x < 10f));
    }

    [Fact]
    public void PerformanceGradeRisesUnderTwoHundredNinetyFramesInTenSeconds()
    {
        // ToString only forces the singleton into being.
        PerfomanceChecker.Instance.ToString();
        // At Run's default pace, 14 s leaves grade 0 with a target of 200 fps and a 0.02 s physics
        // step.
        Host.Run(14f);
        Assert.Equal((200, 0, 0.02f), (Application.targetFrameRate, PerfomanceChecker.PerfomanceGrade, Time.fixedDeltaTime));
        // Frames 0.05 s apart give 200 frames in 10 s, under the 290 mark. The grade therefore
        // rises to 1, is stored in PlayerPrefs, and the physics step grows to 0.03 s.
        Host.Run(10f, 0.05f);
        Assert.Equal((1, 1, 0.03f), (PerfomanceChecker.PerfomanceGrade, PlayerPrefs.GetInt("PerfomanceGrade"), Time.fixedDeltaTime));
    }

    [Fact]
    public void WorldInitSpawnsPersistentPrefabsOnce()
    {
        var prefabs = new[] { "Persistent", "Level", "Random" }.Select(n => Host.Prefab(Make(n))).ToArray();
        Host.Scene("world", () =>
        {
            var init = Make("Init").AddComponent<WorldInit>();
            (init.dontDestroyOnLoadPrefabs, init.prefabs, init.randomSpawn) = (new[] { prefabs[0] }, new[] { prefabs[1], null }, new[] { prefabs[2] });
        });
        Host.Load("world");
        Host.Frame();
        // A second load must not spawn the persistent prefab again, while the level and random
        // ones come back with each load. Each clone name therefore appears once, and WorldInit
        // itself is gone.
        Host.Load("world");
        Host.Frame();
        Assert.Equal(new[] { "Level(Clone)", "Persistent(Clone)", "Random(Clone)" }, Object.FindObjectsOfType<Transform>().Select(t => t.name).Where(n => n.EndsWith("(Clone)")).OrderBy(n => n));
        Assert.Null(Object.FindObjectOfType<WorldInit>());
    }

    [Fact]
    public void CooldownButtonIsLockedAndFilledForItsDuration()
    {
        btnCd cooldown = null;
        Host.Build(() =>
        {
            cooldown = Make("Cooldown", Make("Button").AddComponent<Button>().transform).AddComponent<btnCd>();
            cooldown.image = cooldown.gameObject.AddComponent<Image>();
            // With multiplier 1.5, SetTimer(2) lasts 3 s. After 1.5 s the fill is 0.5, a second
            // SetTimer(10) while it runs leaves the duration at 3, and by 3.1 s the button is
            // usable and empty.
            cooldown.CD_multiplier = 1.5f;
        });
        Host.Frame();
        cooldown.SetTimer(2f);
        Host.Frame();
        Assert.False(cooldown.button.interactable);
        Host.Run(1.5f);
        Assert.Equal(0.5f, cooldown.image.fillAmount, 1);
        cooldown.SetTimer(10f);
        Assert.Equal(3f, cooldown.duration);
        Host.Run(1.6f);
        Assert.True(cooldown.button.interactable);
        Assert.Equal(0f, cooldown.image.fillAmount);
    }

    [Fact]
    public void VisualBehavioursDoWhatTheirCommentsSay()
    {
        Billboard board = null;
        Tweener tweener = null;
        lightTramsform light = null;
        shieldScaler shield = null;
        RandomTexture texture = null;
        AwakeBatch batch = null;
        GameObject ad = null;
        var materials = new[] { new Material(), new Material() };
        Host.Build(() =>
        {
            Make("Main Camera").AddComponent<Camera>().tag = "MainCamera";
            board = Make("Board", null, new Vector3(0, 0, 10)).AddComponent<Billboard>();
            tweener = Make("Tweener").AddComponent<Tweener>();
            (tweener.amplitude, tweener.sizeDelta) = (0.5f, Vector2.one);
            light = Make("Light").AddComponent<lightTramsform>();
            shield = Make("Shield").AddComponent<shieldScaler>();
            (texture = Make("Texture").AddComponent<RandomTexture>()).materials = materials;
            batch = Make("Batch").AddComponent<AwakeBatch>();
            (ad = Make("Ad")).SetActive(false);
            // The null entry is skipped and the inactive ad is switched on.
            Make("Ads").AddComponent<AdsActivator>().ads = new[] { null, ad };
        });
        Assert.Contains(texture.GetComponent<Renderer>().material, materials);
        Assert.Contains(batch.gameObject, StaticBatchingUtility.combined);
        Assert.True(ad.activeSelf);

        // Time is paused, yet the tweener still moves: 0.5 s in, its scale is 1 + 0.5 × cos 0.5,
        // about 1.439.
        Time.timeScale = 0f;
        Host.Run(0.5f);
        Assert.Equal(1f + 0.5f * Mathf.Cos(0.5f), tweener.transform.localScale.x, 3);
        Time.timeScale = 1f;
        Host.Run(0.5f);
        // The camera sits at the origin, so the board at z 10 turns to face -z.
        Near(new Vector3(0, 0, -1), board.transform.forward);
        // The expected scale is 10 / (2202.9 × 1.732) × 100, about 0.262, from a distance of 10, a
        // 1920 by 1080 diagonal and tan 60°.
        Assert.Equal(10f / (Mathf.Sqrt(1920f * 1920f + 1080f * 1080f) * Mathf.Tan(60f * Mathf.Deg2Rad)) * 100f, board.transform.localScale.x, 4);
        Assert.Equal((0.012f, 1.8f), (light.transform.localScale.x, shield.transform.localScale.x), (a, b) => System.Math.Abs(a.Item1 - b.Item1) < 1e-3 && System.Math.Abs(a.Item2 - b.Item2) < 1e-3);
    }

    [Fact]
    public void ClickIsBroadcastToTheObjectAndItsChildren()
    {
        ClickBehaviour click = null;
        Receiver target = null, child = null;
        Host.Build(() =>
        {
            target = Make("Target").AddComponent<Receiver>();
            child = Make("Child", target.transform).AddComponent<Receiver>();
            (click = Make("Clicker").AddComponent<ClickBehaviour>()).clickObject = target.gameObject;
        });
        click.PerformClick();
        Assert.Equal((1, 1), (target.hits, child.hits));
    }

    [Fact]
    public void ArrayAndRotationHelpers()
    {
        int[] items = { 1, 2, 3, 4 };
        Assert.Equal(4, items.LastItem());
        // A null array gives null rather than throwing.
        Assert.Null(((string[])null).LastItem());
        Assert.Equal(items, Enumerable.Range(0, 200).Select(i => items.RandomItem()).Distinct().OrderBy(i => i));
        // By default and with false, three picks from four items are all different; with true,
        // repeats appear in some of 50 tries.
        Assert.Equal(3, items.RandomArray(3).Distinct().Count());
        Assert.Equal(3, items.RandomArray(3, false).Distinct().Count());
        Assert.Contains(Enumerable.Range(0, 50), i => items.RandomArray(3, true).Distinct().Count() < 3);
        // Asking for 6 from 4 items still gives 6, so repeats are allowed then.
        Assert.Equal(6, items.RandomArray(6).Length);
        Assert.Contains(Enumerable.Range(0, 50), i => new[] { 0, 1, 2 }.RandomArray(1)[0] == 0);
        // Equal values must not stall a no-repeat pick: choosing two from {7, 7, 7} has to finish
        // within a second.
        Assert.True(System.Threading.Tasks.Task.Run(() => new[] { 7, 7, 7 }.RandomArray(2, false)).Wait(1000));
        // This Contains treats null as absent: the array holds null, yet searching for null gives
        // false.
        Assert.True(new[] { null, "a" }.Contains("a") && !new[] { null, "a" }.Contains(null));

        var parent = Make("Parent");
        Make("First", parent.transform);
        Make("Second", parent.transform);
        Assert.Equal(new[] { "First", "Second" }, parent.transform.Childs().Select(t => t.name));
        Vector3 euler = QuaternionExtensions.RandomYRotation().eulerAngles;
        // eulerAngles runs from 0 to 360, so x and z near zero mean no tilt and no roll.
        Assert.True(euler.x < 1e-3f && euler.z < 1e-3f);
    }
}
