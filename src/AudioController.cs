/*
 * Plays background music and one-shot sound effects through two AudioSources, looking up clips by
 * enum value in two inspector lists. A single instance, found lazily, lets the static PlayMusic
 * and PlaySound be called from anywhere, and each records what it last played. In the editor,
 * OnValidate adds list entries for enum names that have none.
 */
using UnityEngine;
using System.Collections.Generic;


public class AudioController : MonoBehaviour
{
    private static AudioController instance;

    public MusicType currentMusic;
    public SoundType lastSound;

    public List<Music> music;
    public List<Sound> sounds;

    public AudioSource musicSource;
    public AudioSource soundsSource;

    /// <summary>
    /// On first access this searches the scene and caches the result. If no AudioController exists
    /// it returns null, and the search runs again on the next access.
    /// </summary>
    public static AudioController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AudioController>();
            }

            return instance;
        }
    }

    void OnValidate()
    {
        CheckMusic();
        CheckSounds();
    }

    void CheckMusic()
    {
        string[] enums = System.Enum.GetNames(typeof(MusicType));
        int enumsCount = enums.Length;

        // The per-name scan runs only when the list count differs from the number of enum names.
        // Entries are matched by their name string, not by type, and existing ones are never
        // removed or renamed. Example: with names A, B and C and one entry named B, the scan adds
        // A and C.
        if (music.Count != enumsCount)
        {
            for (int i = 0; i < enumsCount; i++)
            {
                if (!music.Exists(o => o.name.Equals(enums[i])))
                {
                    Music m = new Music();
                    m.name = enums[i];
                    m.type = (MusicType)System.Enum.Parse(typeof(MusicType), m.name);
                    music.Add(m);
                }
            }
        }
    }

    void CheckSounds()
    {
        string[] enums = System.Enum.GetNames(typeof(SoundType));
        int enumsCount = enums.Length;

        if (sounds.Count != enumsCount)
        {
            for (int i = 0; i < enumsCount; i++)
            {
                if (!sounds.Exists(o => o.name.Equals(enums[i])))
                {
                    Sound s = new Sound();
                    s.name = enums[i];
                    s.type = (SoundType)System.Enum.Parse(typeof(SoundType), s.name);
                    sounds.Add(s);
                }
            }
        }
    }


    public static void PlayMusic(MusicType music)
    {
        Instance.musicSource.clip = Instance.music.Find(o => o.type == music).clip;
        Instance.musicSource.Play();
        Instance.currentMusic = music;
    }

    public static void PlaySound(SoundType sound)
    {
        // PlayOneShot layers the clip over any sounds already playing on the same source instead
        // of replacing them.
        Instance.soundsSource.PlayOneShot(Instance.sounds.Find(o => o.type == sound).clip);
        Instance.lastSound = sound;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}

[System.Serializable]
public class Music
{
    public string name;
    public MusicType type;
    public AudioClip clip;
}

[System.Serializable]
public class Sound
{
    public string name;
    public SoundType type;
    public AudioClip clip;
}
