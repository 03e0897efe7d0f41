/*
 * Spins a turntable to a random angle inside a reward's range. Each spin adds a fresh
 * TweenRotation that starts from the current z angle and copies the curve of the tween already on
 * the object. When the spin ends, the caller's callback runs, the "tips" child is shown and the
 * added tween is destroyed.
 */
using System;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

public class SceneTurntable : MonoBehaviour
{
    public GameObject background;
    private float[] mArea;
    private TweenRotation mNowTween;
    [SerializeField]
    private GameObject tips;
    private void Start()
    {
    }
    public void ClickUIButton(PlateRewardInfo reward, Action callback)
    {
        float num = UnityEngine.Random.Range(reward.min, reward.max);
        UnityEngine.Debug.Log(reward.Id);
        UnityEngine.Debug.Log(num);
        TweenRotation component = this.background.GetComponent<TweenRotation>();
        TweenRotation tweenRotation = this.background.AddComponent<TweenRotation>();
        tweenRotation.from = new Vector3(0f, 0f, component.transform.localEulerAngles.z);
        // Negative z plus five full turns (1800 degrees), then the random offset; for example, an
        // offset of 45 gives a target of -1755.
        tweenRotation.to = new Vector3(0f, 0f, -1800f + num);
        tweenRotation.duration = 5f;
        EventDelegate.Add(tweenRotation.onFinished, delegate
        {
            callback();
        });
        // This is added after the callback, so the callback runs before the tween is destroyed.
        EventDelegate.Add(tweenRotation.onFinished, new EventDelegate.Callback(this.DesTween));
        tweenRotation.animationCurve = component.animationCurve;
        tweenRotation.Play(true);
        // Stored so that DesTween destroys only this added tween and keeps the original one as the
        // template.
        this.mNowTween = tweenRotation;
    }
    private void DesTween()
    {
        MMUIHelper.FindDeepChild(base.gameObject, "tips").gameObject.SetActive(true);
        UnityEngine.Object.Destroy(this.mNowTween);
    }
}
