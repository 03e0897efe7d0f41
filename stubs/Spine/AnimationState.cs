// Stand-in for the Spine runtime's Spine.AnimationState (older spine-unity layout, Complete(state, trackIndex, loopCount)).
// Plays named animations on tracks without skeleton data: every animation lasts AnimationDuration seconds
// (the Spine data is a blank placeholder here), and Complete fires each time a track's animation reaches its end
// (once for a one-shot animation, at every loop end for a looping one).
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event CompleteDelegate Complete;

        // Length given to every animation, since no skeleton data holds the real lengths.
        internal const float AnimationDuration = 1f;

        private sealed class Track
        {
            internal string animationName;
            internal bool loop;
            internal float time;
            internal int loopCount;
            internal bool done;
        }

        private readonly SortedDictionary<int, Track> _tracks = new SortedDictionary<int, Track>();

        // Replaces what the track plays and starts the animation from its beginning.
        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            _tracks[trackIndex] = new Track { animationName = animationName, loop = loop };
        }

        // Advances every track by delta seconds, firing Complete at each animation end passed.
        public void Update(float delta)
        {
            foreach (int index in new List<int>(_tracks.Keys))
            {
                Track track;
                if (!_tracks.TryGetValue(index, out track) || track.done)
                    continue;
                track.time += delta;
                while (!track.done && track.time >= AnimationDuration * (track.loopCount + 1))
                {
                    track.loopCount++;
                    if (!track.loop)
                        track.done = true;
                    CompleteDelegate handler = Complete;
                    if (handler != null)
                        handler(this, index, track.loopCount);
                    // A handler may have set another animation on this track.
                    Track current;
                    if (!_tracks.TryGetValue(index, out current) || current != track)
                        break;
                }
            }
        }

        // Back to the setup pose: no track plays anything.
        internal void ClearTracks()
        {
            _tracks.Clear();
        }
    }
}
