/*
 * Plays the store opening Spine effect under the UI root and runs a callback when it finishes, and
 * reports whether the genius chest or pet egg popup is showing. The effect object is created from
 * Resources on first use and reused afterwards. OpenSpineQueue is a public queue that callers fill
 * through AddSpineQueue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
	public class SpineManager : Singleton<SpineManager>
	{
		private GameObject StoreGeniusSpine;
		public Queue<Action> OpenSpineQueue = new Queue<Action>();
		
		public bool IsSpineOpen
		{
			get
			{
				return MMUIManager.Instance.GetWindow("GeniusChestPopup").IsActived || MMUIManager.Instance.GetWindow("PetEggPopup").IsActived;
			}
		}
		
		public void OpenStoreGeniusSpine (Action CallBack)
		{
			if (this.StoreGeniusSpine == null) {
				this.StoreGeniusSpine = (UnityEngine.Object.Instantiate (Resources.Load ("NewResource/Spine/openEffect")) as GameObject);
			}
			this.StoreGeniusSpine.transform.parent = SpineManager.UIRoot;
			this.StoreGeniusSpine.transform.localScale = Vector3.one;
			this.StoreGeniusSpine.transform.localPosition = Vector3.zero;
			// Declared with an empty body first so the real handler below can refer to itself and
			// unsubscribe after one completion. Each call therefore runs CallBack once and hides
			// the effect.
			Spine.AnimationState.CompleteDelegate theCallback = delegate(Spine.AnimationState state, int trackIndex, int loopCount) {
			};
			this.StoreGeniusSpine.gameObject.SetActive (true);
			SkeletonAnimation OpenEffect = this.StoreGeniusSpine.FindDeepChild<SkeletonAnimation> ("openEffectSpine");
			OpenEffect.Reset ();
			OpenEffect.state.SetAnimation (0, "open", false);
			theCallback = delegate(Spine.AnimationState state, int trackIndex, int loopCount) {
				CallBack ();
				this.StoreGeniusSpine.gameObject.SetActive (false);
				OpenEffect.state.Complete -= theCallback;
			};
			OpenEffect.state.Complete += theCallback;
		}
		
		public void AddSpineQueue (Action openShow)
		{
			OpenSpineQueue.Enqueue(openShow);
		}
		
		private static Transform uiRoot;

		public static Transform UIRoot {
			get {
				// Unity's null check also catches a destroyed transform, so the root is looked up
				// again by name if it goes away.
				if (uiRoot == null) {
					uiRoot = GameObject.Find ("UIRoot").transform;
				}
				return uiRoot;	
			}
		}
	}
}
