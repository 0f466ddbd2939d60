// Stand-in for the Unity engine: the built-in components and assets that the scripts use.
// Nothing is drawn, heard or simulated; each keeps the state that the scripts set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// These sizes are fixed at 1920 by 1080 here, whereas in Unity they follow the camera's
        /// area of the screen.
        /// </summary>
        public int pixelWidth = 1920, pixelHeight = 1080;
        public float fieldOfView = 60f;

        // The first active camera tagged "MainCamera".
        public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetTrigger(string name) => bools[name] = true;
    }

    // Legacy animation: one clip plays for its length (times speed), then the next queued one.
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        Queue<string> queued = new Queue<string>();
        string playing;
        float playedTime;

        public AnimationState this[string name] => states[name];
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };
        public bool IsPlaying(string name) => playing == name;

        /// <summary>
        /// The fade length is ignored here and the clip switches at once, whereas Unity blends
        /// between clips over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            playing = animation;
            playedTime = 0f;
        }

        public void CrossFadeQueued(string animation, float fadeLength)
        {
            if (playing == null) CrossFade(animation, fadeLength);
            else queued.Enqueue(animation);
        }

        void Update()
        {
            if (playing == null || (playedTime += Time.deltaTime * states[playing].speed) < states[playing].clip.length) return;
            playing = null;
            if (queued.Count > 0) CrossFade(queued.Dequeue(), 0f);
        }
    }

    public class AnimationState
    {
        public float speed = 1f;
        internal AnimationClip clip;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public AudioClip lastOneShot; // stand-in only: what PlayOneShot last played
        /// <summary>
        /// Nothing here clears isPlaying, whereas Unity sets it back to false when a clip that does
        /// not loop finishes.
        /// </summary>
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;

        // No simulation: the push sets the velocity away from the centre, less with distance.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            if (isKinematic || away.magnitude > explosionRadius) return;
            velocity += away.normalized * explosionForce * (1f - away.magnitude / explosionRadius);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CharacterJoint : Component { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Material : Object { }
    public class Mesh : Object { }
    public class AudioClip : Object { }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public static class StaticBatchingUtility
    {
        public static List<GameObject> combined = new List<GameObject>(); // stand-in only: the roots combined
        public static void Combine(GameObject staticBatchRoot) => combined.Add(staticBatchRoot);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
}
