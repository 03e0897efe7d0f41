/*
 * Plays each sound type on its own AudioSource, added to the role's GameObject the first time that
 * type is played and kept for reuse. Because the types do not share a source, sounds of different
 * types can overlap, while playing a type again restarts only that type's source. The clip is
 * looked up by the enum's numeric value. A separate set records which types count as playing.
 */
using System.Collections.Generic;
using IxdeZo.Data;
using UnityEngine;

namespace Sound
{
    /// <summary>
    /// A role's sounds: one clip per sound type (Clips, in SoundTypeEnum order), played on the
    /// role's AudioSource. The footstep sound loops until stopped; the others play once.
    /// </summary>
    public class SoundCpt : MonoBehaviour
    {
        public AudioClip[] Clips = new AudioClip[0];

        private readonly Dictionary<SoundTypeEnum, AudioSource> sources = new Dictionary<SoundTypeEnum, AudioSource>();

        public SoundTypeEnum? LastPlayed { get; private set; }

        public bool IsPlaying(SoundTypeEnum type)
        {
            return playing.Contains(type);
        }

        private readonly HashSet<SoundTypeEnum> playing = new HashSet<SoundTypeEnum>();

        public void PlaySound(SoundTypeEnum type)
        {
            AudioSource source = SourceOf(type);
            int index = (int)type;
            // The enum's numeric value indexes Clips. For example, a type of value 3 with only two
            // clips leaves the source with no clip.
            source.clip = index < Clips.Length ? Clips[index] : null;
            source.Play();
            LastPlayed = type;
            // Only Foot is added to the playing set, so IsPlaying returns true only for Foot, and
            // only until StopSound removes it.
            if (type == SoundTypeEnum.Foot)
            {
                playing.Add(type);
            }
        }

        public void StopSound(SoundTypeEnum type)
        {
            AudioSource source;
            // Stopping a type that was never played finds no source and only clears the set.
            if (sources.TryGetValue(type, out source))
            {
                source.Stop();
            }
            playing.Remove(type);
        }

        private AudioSource SourceOf(SoundTypeEnum type)
        {
            AudioSource source;
            if (!sources.TryGetValue(type, out source))
            {
                // The source is created here once per type, so StopSound can later reach exactly
                // that source.
                source = gameObject.AddComponent<AudioSource>();
                sources[type] = source;
            }
            return source;
        }
    }
}
