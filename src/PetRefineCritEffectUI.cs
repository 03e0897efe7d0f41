/*
 * Plays the refine crit number effect. Show sets the number sprite, rewinds its three tweens and
 * plays the entry tween, while AddWhenShowEnd decides what follows the entry. The refine page
 * calls AddWhenShowEnd before Show, so the follow-up is in place when the entry tween finishes.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using com.alriro.lib.core;
using UnityEngine;

public class PetRefineCritEffectUI : MonoBehaviour
{
    [SerializeField] private UISprite ShowNum;
    public TweenPosition ShowTween;
    public TweenPosition EndTween;
    public TweenAlpha EndTweenAlpha;

    public void Show(int num)
    {
        // The number is appended to a fixed prefix, so the atlas needs a sprite for each number
        // that can be shown.
        ShowNum.spriteName = "5.7_7_3_" + num;
        ShowTween.ResetToBeginning();
        EndTween.ResetToBeginning();
        EndTweenAlpha.ResetToBeginning();
        ShowTween.PlayForward();
    }

    public void AddWhenShowEnd(bool isLast)
    {
        // The last effect plays the exit move and fade when the entry finishes. Any other effect
        // is hidden 0.4 s after the entry finishes.
        EventDelegate.Callback end = delegate { TimeHelper.StartDelayAction(() => { gameObject.SetActive(false); }, 0.4f); };
        EventDelegate.Callback action = delegate
        {
            EndTween.PlayForward();
            EndTweenAlpha.PlayForward();
        };
        if (isLast)
        {
            ShowTween.AddOnFinished(action);
        }
        else
        {
            ShowTween.AddOnFinished(end);
        }
    }

    public void destruct()
    {
        gameObject.SetActive(false);
    }
}
