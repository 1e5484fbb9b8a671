using UnityEngine;
/// <summary>
/// Keys for PlaySound. Attack also plays for power strikes.
/// </summary>
public enum AudioSound { Attack , Bomb , enemy_dead , hurt3 , pause , wingame , jump}
public enum AudioMusic { music }

/// <summary>
/// Plays the keyed sounds on soundSource and loops the music on musicSource. The volumes that the
/// menu sets are kept in PlayerPrefs, so the AudioManager of every scene starts with them.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioSource soundSource;
    public AudioSource musicSource;
    // One clip for each key, in the order of AudioSound and AudioMusic.
    public AudioClip[] sounds;
    public AudioClip[] musics;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        soundSource.volume = PlayerPrefs.GetFloat("sound", 1);
        musicSource.volume = PlayerPrefs.GetFloat("music", 1);
        musicSource.clip = musics[(int)AudioMusic.music];
        musicSource.loop = true;
        musicSource.Play();
    }
    public void PlaySound(AudioSound sound)
    {
        soundSource.PlayOneShot(sounds[(int)sound]);
    }
    public void ChangeValueMusic(float value)
    {
        musicSource.volume = value;
        PlayerPrefs.SetFloat("music", value);
    }
    public void ChangeValueSound(float value)
    {
        soundSource.volume = value;
        PlayerPrefs.SetFloat("sound", value);
    }
}
