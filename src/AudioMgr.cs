/*
 * One shared instance owns an "AudioMgr" GameObject with two AudioSources, one for music and one
 * for UI sounds. Each play loads the clip from Resources under "Audio/" by name (for sounds, the
 * enum value's name), assigns it and plays it.
 */
using UnityEngine;

public class AudioMgr
{
    public static readonly AudioMgr Inst = new AudioMgr();

    public AudioSource musicSource;
    public AudioSource soundSource;

    AudioMgr()
    {
        GameObject go = new GameObject("AudioMgr");
        musicSource = go.AddComponent<AudioSource>();
        soundSource = go.AddComponent<AudioSource>();
    }

    public void PlayMusic(string name, bool loop)
    {
        musicSource.clip = Resources.Load<AudioClip>("Audio/" + name);
        musicSource.loop = loop;
        musicSource.Play();
    }

    public void PlayAudio(UIAudioType type)
    {
        soundSource.clip = Resources.Load<AudioClip>("Audio/" + type);
        soundSource.Play();
    }
}
