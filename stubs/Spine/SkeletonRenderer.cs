// Stand-in for spine-unity's SkeletonRenderer, SkeletonAnimation and SkeletonUtilityBone (older layout: global namespace).
// Nothing is drawn; SkeletonAnimation advances its AnimationState on the frame loop.
using System;
using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
    // Puts the skeleton back to its start.
    public virtual void Reset()
    {
    }
}

public class SkeletonAnimation : SkeletonRenderer
{
    [NonSerialized]
    private Spine.AnimationState _state;

    public Spine.AnimationState state
    {
        get
        {
            if (_state == null) _state = new Spine.AnimationState();
            return _state;
        }
    }

    // Clears what the tracks play; handlers subscribed to state.Complete stay.
    public override void Reset()
    {
        base.Reset();
        state.ClearTracks();
    }

    private void Update()
    {
        state.Update(Time.deltaTime);
    }
}

public class SkeletonUtilityBone : MonoBehaviour
{
    public string boneName;
}
