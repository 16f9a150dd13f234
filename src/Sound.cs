/*
 * Serializable description of one sound: clip, volume 0-1, pitch 0.1-3 (default 1), loop flag and
 * mixer group, with an AudioSource field hidden from the Inspector.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(.1f, 3f)]
    public float pitch = 1;

    public bool loop;
    
    public AudioMixerGroup mixerGroup;

    [HideInInspector]
    public AudioSource source;
}
