using UnityEngine;

/// <summary>
/// Plays the scene's sounds: effects on efxSource, and the music or tape audio on musicSource.
/// Sits on the object tagged AudioManager beside that scene's clip list.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource musicSource;
    public AudioSource efxSource;

    /// <summary>
    /// Plays a clip on the effects source. A looping clip keeps playing until efxSource is stopped
    /// or another clip takes its place.
    /// </summary>
    public void PlaySingle(AudioClip clip, bool loop = false, float volume = 1f)
    {
        efxSource.clip = clip;
        efxSource.loop = loop;
        efxSource.volume = volume;
        efxSource.Play();
    }

    /// <summary>
    /// Plays a clip on the music source from a start point further into the clip for each step:
    /// step n starts at n * fraction of its length, so with 0.05 step 9 starts 45% of the way in.
    /// </summary>
    public void PlayAudioFromPoint(AudioClip clip, int numberInSequence, float fraction)
    {
        musicSource.clip = clip;
        musicSource.loop = false;
        musicSource.Play();
        // The start point is set after Play, so it holds whatever Play does to the position.
        musicSource.time = numberInSequence * fraction * clip.length;
    }
}
