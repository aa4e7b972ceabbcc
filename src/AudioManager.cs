/*
 * Two AudioSources on one persistent "[Audio]" object carry all sound: a looping music channel and
 * an effect channel, with starting volumes read from GameSet. Every method but StopBGM calls
 * Create first, so StopBGM before any other call does nothing. PlayEffectAudio loads the clip from
 * Resources/Audio and reapplies GameSet's stored volume, which replaces an unsaved SetBGMVolume or
 * SetEffectVolum value.
 */
using UnityEngine;

public static class AudioManager
{
    private static AudioSource m_Music;
    private static AudioSource m_Effect;

    private static void Create()
    {
        if (m_Music != null && m_Effect != null)
        {
            return;
        }
        GameObject go = new GameObject("[Audio]");
        Object.DontDestroyOnLoad(go);
        m_Music = go.AddComponent<AudioSource>();
        m_Music.loop = true;
        m_Music.volume = GameSet.m_gameMusicVolume;
        m_Effect = go.AddComponent<AudioSource>();
        m_Effect.volume = GameSet.m_toggleMusicEffect;
    }

    public static void PlayEffectAudio(string name, bool isLoop, bool isBgm)
    {
        Create();
        AudioSource source = isBgm ? m_Music : m_Effect;
        source.clip = Resources.Load<AudioClip>("Audio/" + name);
        source.loop = isLoop;
        source.volume = isBgm ? GameSet.m_gameMusicVolume : GameSet.m_toggleMusicEffect;
        source.Play();
    }

    public static void SetBGMVolume(float volume)
    {
        Create();
        m_Music.volume = volume;
    }

    public static void SetEffectVolum(float volume)
    {
        Create();
        m_Effect.volume = volume;
    }

    public static void StopBGM()
    {
        if (m_Music != null)
        {
            m_Music.Stop();
        }
    }
}
