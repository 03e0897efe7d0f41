namespace IxdeZo.UI
{
	using IxdeZo.Data;
	using FensaVel.UI;
	using System;
	using System.Collections;
	using UnityEngine;

	/// <summary>
	/// Class LoadingPopupUI.
	/// </summary>
	public class LoadingPopupUI : MMUIBaseWindow
	{
		/// <summary>
		/// The hint list.
		/// </summary>
		private string[] hintList = new string[]
		{
			"勇士们会永不休止的进行战斗，在你离线时也为你赚取奖励",
			"怪物的有些技能需要持续施法，试着施放技能打断它",
			"不同的符文搭配会有意想不到的效果，多多尝试吧",
			"无尽的征程怎么能少了好友的帮助呢？快去添加好友吧~",
			"战斗设置可以选择自动卖掉不需要的装备",
			"使用快速战斗可以飞一般地提升战斗力~",
			"不同的属性加点会赋予勇士不同的能力",
			"挑战魔塔可以获得传说中的圣器~",
			"战胜怪物首领后会自动进入下一关战斗"
		};

		/// <summary>
		/// The cur progress.
		/// </summary>
		private UITexture curProgress;

		/// <summary>
		/// The loading bar effect.
		/// </summary>
		private Transform loadingBarEffect;

		/// <summary>
		/// The label_progress.
		/// </summary>
		private UILabel label_progress;

		/// <summary>
		/// The label_hint.
		/// </summary>
		private UILabel label_hint;

		/// <summary>
		/// Loads the content.
		/// </summary>
		public override void LoadContent()
		{
			// Every other lookup hangs off curProgress, so it must exist in the prefab.
			this.curProgress = MMUIHelper.FindDeepChild<UITexture>(this.gameObject, "curProgress");
			this.loadingBarEffect = MMUIHelper.FindDeepChild(this.curProgress.gameObject, "UI_denglu");
			this.label_progress = MMUIHelper.FindDeepChild<UILabel>(this.curProgress.gameObject, "label_progress");
			this.label_hint = MMUIHelper.FindDeepChild<UILabel>(this.curProgress.gameObject, "label_hint");
		}

		/// <summary>
		/// Handles the event of initialize.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// This subscription is paired with the removal in OnDestroy, so a destroyed window
			// stops receiving progress events.
			Singleton<LoadProgressEvent>.Instance.OnLoadProgress += new LoadProgressEvent.LoadProgressDelegate(this.HandleOnLoadProgress);
		}

		/// <summary>
		/// Handles the event of destroy.
		/// </summary>
		public override void OnDestroy()
		{
			base.OnDestroy();
			// Removing a fresh delegate works because delegate equality compares target and
			// method.
			Singleton<LoadProgressEvent>.Instance.OnLoadProgress -= new LoadProgressEvent.LoadProgressDelegate(this.HandleOnLoadProgress);
		}

		/// <summary>
		/// Handles the on load progress.
		/// </summary>
		/// <param name="progress">The progress.</param>
		/// <param name="loadName">Name of the load.</param>
		private void HandleOnLoadProgress(float progress, string loadName)
		{
			// The bar is mapped into 0.10–0.95, so it never looks empty or full. For example,
			// progress 0.5 gives a fill of 0.525.
			float num = 0.1f + 0.85f * progress;
			this.curProgress.fillAmount = num;
			// The effect follows the bar's filled edge across a 604-unit width starting at -302. A
			// fill of 0.525 puts it at x = 15.1.
			this.loadingBarEffect.localPosition = new Vector3(-302f + 604f * num, 6.5f, 0f);
			// The label shows raw progress, not the bar's fill. At 0.5 the bar is 52.5% full while
			// the text reads "50%".
			this.label_progress.text = string.Format("{0:0%}", progress);
		}

		/// <summary>
		/// Called when [window open].
		/// </summary>
		/// <param name="hash">The hash.</param>
		/// <param name="windowInfoData">The window info data.</param>
		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);
			// The fill is reset on every open, so the bar starts empty until the first progress
			// event arrives.
			this.curProgress.fillAmount = 0f;
			// loginCount counts opens of this window, stored in PlayerPrefs. The first open stores
			// 1, and each later open adds 1.
			if (PlayerPrefs.HasKey("loginCount"))
			{
				int loginCount = PlayerPrefs.GetInt("loginCount");
				loginCount++;
				PlayerPrefs.SetInt("loginCount", loginCount);
			}
			else
			{
				PlayerPrefs.SetInt("loginCount", 1);
			}
			// The first two opens always show the first hint. From the third open on, the first
			// hint is random.
			if (PlayerPrefs.HasKey("loginCount") && PlayerPrefs.GetInt("loginCount") > 2)
			{
				this.SetRandomHint();
			}
			else
			{
				this.SetFirstHint();
			}
			// Random hints then rotate every 4.5 seconds, starting at once. This immediately
			// overrides the first hint chosen above. The method is invoked by name, so renaming
			// SetRandomHint breaks the rotation silently.
			base.InvokeRepeating("SetRandomHint", 0f, 4.5f);
		}

		/// <summary>
		/// Sets the first hint.
		/// </summary>
		private void SetFirstHint()
		{
			int num = 0;
			string text = this.hintList[num];
			this.label_hint.text = text;
		}

		/// <summary>
		/// Sets the random hint.
		/// </summary>
		private void SetRandomHint()
		{
			// Range with int arguments excludes the upper bound, so every index stays valid, and
			// the same hint can repeat back to back.
			int num = UnityEngine.Random.Range(0, this.hintList.Length);
			string text = this.hintList[num];
			this.label_hint.text = text;
		}
	}
}
