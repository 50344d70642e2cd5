/*
 * Singleton audio hub. On first Awake it fills static dictionaries from the inspector arrays,
 * mapping names to clips and group names to lists of clip names. It also migrates and loads the
 * saved volume levels and picks a starting music track. Static helpers then look clips up by name
 * to play one-shots, loops, random picks from a group, and a music playlist on the shared music
 * source.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public SoundAsset[] sounds;
    public SoundGroup[] soundGroups;

    //Dictionaries
    //====================
    public static Dictionary<string, AudioClip> soundClip = new Dictionary<string, AudioClip>();
    public static Dictionary<string, string[]> soundGroup = new Dictionary<string, string[]>();


    //variables
    //================================
    public AudioSource musicSource;

    protected static AudioSource MusicSource;

    protected static int CurrentMusicTrack;

    public float SoundEffectLevel;

    //==========================
    void Awake()
    {
        // A later instance is disabled and destroyed, leaving the first one and the statics in
        // place.
        if (Instance)
        {
            enabled = false;
            Destroy(gameObject);
            return;
        }
        Instance = this;

        MusicSource = musicSource;

        // The dictionaries are static and survive scene loads, so they are filled only while
        // empty; a repeated name in sounds or soundGroups would make Add throw.
        if (soundClip.Count < 1)
        {
            // Add all of the sounds to the dictionary on first load
            foreach (var c in sounds)
            {
                soundClip.Add(c.name, c.sound);
            }
            foreach (var c in soundGroups)
            {
                soundGroup.Add(c.groupName, c.soundName);
            }
        }

        // Migrates an older single AudioLevel key: its integer becomes the effect level, music
        // gets 0.25 when it is above zero and 0 otherwise, and then the old key is deleted.
        if (PlayerPrefs.HasKey("AudioLevel"))
        {
            PlayerPrefs.SetFloat("SoundEffectLevel", PlayerPrefs.GetInt("AudioLevel"));
            PlayerPrefs.SetFloat("MusicLevel", PlayerPrefs.GetInt("AudioLevel") > 0 ? 0.25f : 0.0f);
            PlayerPrefs.DeleteKey("AudioLevel");
        }

        if (!PlayerPrefs.HasKey("MusicLevel"))
        {
            PlayerPrefs.SetFloat("MusicLevel", 0.25f);
        }

        // Needs a LevelMusic group; Random.Range with integers excludes the upper bound, so the
        // index stays inside the list.
        CurrentMusicTrack = Random.Range(0, soundGroup["LevelMusic"].Length);
        musicSource.volume = Mathf.Clamp(PlayerPrefs.GetFloat("MusicLevel", 1.0f), 0.0f, 1.0f);
        SoundEffectLevel = Mathf.Clamp(PlayerPrefs.GetFloat("SoundEffectLevel", 1.0f), 0.0f, 1.0f);
    }

    void Start()
    {
    }

    public void SetMusicLevel(float volume, bool save)
    {
        musicSource.volume = Mathf.Clamp(volume, 0.0f, 1.0f);
        // The unclamped value is saved, but Awake clamps it again when it loads.
        if (save)
        {
            PlayerPrefs.SetFloat("MusicLevel", volume);
        }
    }

    public void SetEffectLevel(float volume, bool save)
    {
        SoundEffectLevel = Mathf.Clamp(volume, 0.0f, 1.0f);
        if (save)
        {
            PlayerPrefs.SetFloat("SoundEffectLevel", volume);
        }
    }



    // All non static due to inspector setup, gotta watch this
    [System.Serializable]
    public struct SoundAsset
    {
        public string name;
        public AudioClip sound;
    }
    [System.Serializable]
    public struct SoundGroup
    {
        public string groupName;
        public string[] soundName;
    }

    /// <summary>
    /// Static functions for playing the sounds all should re-use the string which is already 
    /// stored in the dictionary called 'soundClip', the public struct is just how this gets setup
    /// can definitely change the names. W/e makes sense. on we 'Awake' we ref them to a dictionary and play them 
    /// from there
    /// </summary>

    public static void PlayOnce(AudioSource source, string clipName)
    {
        // An unknown clip name throws KeyNotFoundException from the dictionary lookup, and the
        // same holds for every helper below.
        source.PlayOneShot(soundClip[clipName]);
    }
    public static void PlayRandomOnce(AudioSource source, string groupName)
    {
        source.PlayOneShot(soundClip[soundGroup[groupName][Random.Range(0, soundGroup[groupName].Length)]]);
    }

    public static void PlayLoop(AudioSource source, string clipName)
    {
        source.loop = true;
        source.clip = soundClip[clipName];
        source.Play();
    }
    public static void PlayRandomLoop(AudioSource source, string groupName)
    {
        source.loop = true;
        source.clip = soundClip[soundGroup[groupName][Random.Range(0, soundGroup[groupName].Length)]];
        source.Play();
    }
    public static void StopLoop(AudioSource source)
    {
        // Clearing loop before Stop keeps the setting off if the source is later started with
        // Play.
        source.loop = false;
        source.Stop();
    }

    // PLAY MUSIC!!!
    public static void PlayMusicLoop(string clipName)
    {
        // Prevent spamming the play button 
        if (MusicSource.clip == soundClip[clipName] && MusicSource.isPlaying)
            return;
        MusicSource.loop = true;
        MusicSource.clip = soundClip[clipName];
        MusicSource.Play();
    }
    public static void StopMusicLoop()
    {
        // Killing music when going back from level launch, giving it a try. 
        if (!MusicSource)
            return;
        DB.Log(DB.Sonny, "Does the global audio source ref exist:" + MusicSource);
        MusicSource.loop = false;
        MusicSource.Stop();
    }
    public static void PlayRandomMusicLoop(string groupName)
    {
        // The chosen index is stored so PlayNextTrack continues from it.
        CurrentMusicTrack = Random.Range(0, soundGroup[groupName].Length);
        MusicSource.loop = true;
        MusicSource.clip = soundClip[soundGroup[groupName][CurrentMusicTrack]];
        MusicSource.Play();
    }
    public static void PlayNextTrack(string groupName)
    {
        // Past the last track the index becomes -1 and music stops, so the next call starts at 0:
        // with three tracks, index 2 goes to 3 and stops, then the next call plays track 0.
        CurrentMusicTrack++;
        if (CurrentMusicTrack >= soundGroup[groupName].Length)
        {
            CurrentMusicTrack = -1;
            StopMusicLoop();
            return;
        }
        MusicSource.loop = true;
        MusicSource.clip = soundClip[soundGroup[groupName][CurrentMusicTrack]];
        MusicSource.Play();
    }
}
