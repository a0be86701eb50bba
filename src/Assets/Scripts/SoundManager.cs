/*
 * Keeps one sound object that persists across scenes, with two looping BGM sources and one effect
 * source. Each play call finds its clip among those loaded from Resources by matching the enum
 * member's name.
 */
using System;
using UnityEngine;

/// <summary>
/// BGM(2チャンネル)と効果音の再生
/// シーンをまたいで1つだけ存在する
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;

    private AudioSource[] bgmAS = new AudioSource[2]; //BGMチャンネル
    private AudioSource seAS;                         //効果音

    private AudioClip[] bgmClip; //Enum.BGMと同じ名前のクリップ
    private AudioClip[] seClip;  //Enum.SEと同じ名前のクリップ

    void Awake()
    {
        // A duplicate, such as one in a reloaded scene, is removed before it can add sources or
        // replace instance.
        if (instance != null && instance != this) { //2つ目は即座に消す
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        for (int i = 0; i < bgmAS.Length; i++) {
            bgmAS[i] = gameObject.AddComponent<AudioSource>();
            bgmAS[i].loop = true;
        }
        seAS = gameObject.AddComponent<AudioSource>();
        bgmClip = Resources.LoadAll<AudioClip>("Sounds/bgm");
        seClip = Resources.LoadAll<AudioClip>("Sounds/se");
    }

    /// <summary>
    /// BGMを再生 (同じチャンネルの曲は差し替え)
    /// </summary>
    public void bgmPlay(int channel, Enum.BGM bgm, float volume)
    {
        if (bgm == Enum.BGM.None) {
            bgmStop(channel);
            return;
        }
        // The clip array is searched linearly by name on every call, and a member with no matching
        // clip leaves the channel's clip null.
        bgmAS[channel].clip = Array.Find(bgmClip, (AudioClip clip) => clip.name == bgm.ToString());
        // Volume is capped at 1, and channel must be 0 or 1.
        bgmAS[channel].volume = Mathf.Min(volume, 1f);
        bgmAS[channel].Play();
    }

    public void bgmStop(int channel)
    {
        bgmAS[channel].Stop();
    }

    /// <summary>
    /// チャンネルが再生中か
    /// </summary>
    public bool bgmCheck(int channel)
    {
        return bgmAS[channel].isPlaying;
    }

    /// <summary>
    /// 効果音を再生
    /// </summary>
    public void sePlay(Enum.SE se, float volume, float pitch = 1f)
    {
        if (se == Enum.SE.None)
            return;
        AudioClip clip = Array.Find(seClip, (AudioClip c) => c.name == se.ToString());
        if (clip == null)
            return;
        // The pitch stays set on the shared source until the next call changes it.
        seAS.pitch = pitch;
        seAS.PlayOneShot(clip, Mathf.Min(volume, 1f));
    }
}
