/*
 * A popup that shows one mail and its rewards and lets the player claim them. On open it takes
 * MailBoxManager's BeingReadingMail, and RefreshOpenMailWindowUI fills the labels, then creates
 * one reward icon per reward under ItemParent, picking the prefab by reward type. The icons are
 * kept in MailItemObjectList and destroyed at the next refresh, so they do not pile up over
 * several openings. The receive button hands the mail to TryReceiveAMail and closes the popup,
 * unless the mail was already received.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IxdeZo.UI {
	public class OpenMailUI : MMUIBaseWindow {

		GameObject TitleLabel;
		GameObject MainTextLabel;
		GameObject DateLabel;
		GameObject SenderNameLabel;
		GameObject RecieveButton;
		GameObject CloseButton;
		GameObject ItemParent;
		List<GameObject> MailItemObjectList = new List<GameObject>();

		/// <summary>
		/// Reward icon prefabs, set outside this code as they are not assigned here: currencies,
		/// equipment and fashion, genius, items, pets and jewels each have their own prefab.
		/// </summary>
		public GameObject MailItemC;
		public GameObject MailItemE;
		public GameObject MailItemG;
		public GameObject MailItemI;
		public GameObject MailItemP;
		public GameObject MailItemJ;

		/// <summary>
		/// Set by RefreshOpenMailWindowUI; the receive button acts on this mail.
		/// </summary>
		public MailData CurrentMailData;

		public void Register(string type) {
			Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(EventHandler), type);
		}

		public void Obsolete() {
		}

		public void EventHandler(string key, Hashtable hash) {

		}

		public override void LoadContent() {
			TitleLabel = MMUIHelper.FindDeepChild(gameObject, "TitleLabel").gameObject;
			DateLabel = MMUIHelper.FindDeepChild(gameObject, "DateLabel").gameObject;
			MainTextLabel = MMUIHelper.FindDeepChild(gameObject, "MainLabel").gameObject;
			RecieveButton = MMUIHelper.FindDeepChild(gameObject, "ReceiveButton").gameObject;
			CloseButton = MMUIHelper.FindDeepChild(gameObject, "CloseButton").gameObject;
			SenderNameLabel = MMUIHelper.FindDeepChild(gameObject, "SenderLabel").gameObject;
			ItemParent = MMUIHelper.FindDeepChild(gameObject, "ItemParent").gameObject;
		}

		public override void OnInitialize() {
			base.OnInitialize();
			UIEventListener.Get(CloseButton).onClick = OnCloseButtonClick;
			UIEventListener.Get(RecieveButton).onClick = OnRecieveButtonClick;
		}

		void OnCloseButtonClick(GameObject button) {
			Singleton<MMUIManager>.Instance.CloseWindow("OpenMailPopup");
		}

		void OnRecieveButtonClick(GameObject button) {
            // A mail already received closes nothing and sends nothing; the popup stays open.
            if (CurrentMailData.IsReceived)
                return;

			// The claim request is sent before the popup is closed.
			Singleton<MailBoxManager>.Instance.TryReceiveAMail(CurrentMailData);
			Singleton<MMUIManager>.Instance.CloseWindow("OpenMailPopup");
		}

		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData) {
			base.OnWindowOpen(hash, windowInfoData);
			RefreshOpenMailWindowUI(Singleton<MailBoxManager>.Instance.BeingReadingMail);
		}

		public void RefreshOpenMailWindowUI(MailData thisMail) {
			// Removes the icons from the previous mail before CurrentMailData is replaced.
			for (int i = 0; i < MailItemObjectList.Count; i++) {
				Destroy(MailItemObjectList[i]);
			}
			MailItemObjectList.Clear();
			CurrentMailData = thisMail;
			TitleLabel.GetComponent<UILabel>().text = thisMail.MailTitle;
			MainTextLabel.GetComponent<UILabel>().text = thisMail.MailText;
			DateLabel.GetComponent<UILabel>().text = thisMail.SendTime;
			SenderNameLabel.GetComponent<UILabel>().text = thisMail.SenderName;

			// x = -196 + 111*i uses the index in the full reward list, so icon 0 sits at -196 and
			// icon 3 at 137; a reward type matching no branch makes no icon but still leaves its
			// gap.
			for (int i = 0; i < thisMail.RewardInMailList.Count; i++) {
				if (thisMail.RewardInMailList[i].RewardType == CommonRewardType.Gold ||
					thisMail.RewardInMailList[i].RewardType == CommonRewardType.Diamond ||
					thisMail.RewardInMailList[i].RewardType == CommonRewardType.Melten ||
					thisMail.RewardInMailList[i].RewardType == CommonRewardType.Honour ||
					thisMail.RewardInMailList[i].RewardType == CommonRewardType.CourageEssence) {
					GameObject thisInstance = Instantiate(MailItemC) as GameObject;
					// Setting transform.parent keeps world scale, so localScale is reset to 1
					// right after, making the icon take the parent's scale.
					thisInstance.transform.parent = ItemParent.transform;
					thisInstance.transform.localPosition = new Vector3(-196 + 111 * i, -69, 0);
					thisInstance.transform.localScale = new Vector3(1, 1, 1);
					MailItemUI thisItem = thisInstance.GetComponent<MailItemUI>();
					thisItem.InitialMailItem(thisMail.RewardInMailList[i]);
					thisItem.UpdateDepth(5);
					MailItemObjectList.Add(thisInstance);
				} else if (thisMail.RewardInMailList[i].RewardType == CommonRewardType.Genius ||
							thisMail.RewardInMailList[i].RewardType == CommonRewardType.GeniusFrag) {
					// Genius and genius fragments share one prefab.
					GameObject thisInstance = Instantiate(MailItemG) as GameObject;
					thisInstance.transform.parent = ItemParent.transform;
					thisInstance.transform.localPosition = new Vector3(-196 + 111 * i, -69, 0);
					thisInstance.transform.localScale = new Vector3(1, 1, 1);
					MailItemUI thisItem = thisInstance.GetComponent<MailItemUI>();
					thisItem.InitialMailItem(thisMail.RewardInMailList[i]);
					thisItem.UpdateDepth(5);
					MailItemObjectList.Add(thisInstance);
				} else if (thisMail.RewardInMailList[i].RewardType == CommonRewardType.Equip ||
							thisMail.RewardInMailList[i].RewardType == CommonRewardType.Fashion) {
					// Equipment and fashion share one prefab.
					GameObject thisInstance = Instantiate(MailItemE) as GameObject;
					thisInstance.transform.parent = ItemParent.transform;
					thisInstance.transform.localPosition = new Vector3(-196 + 111 * i, -69, 0);
					thisInstance.transform.localScale = new Vector3(1, 1, 1);
					MailItemUI thisItem = thisInstance.GetComponent<MailItemUI>();
					thisItem.InitialMailItem(thisMail.RewardInMailList[i]);
					thisItem.UpdateDepth(5);
					MailItemObjectList.Add(thisInstance);
				} else if (thisMail.RewardInMailList[i].RewardType == CommonRewardType.Item) {
					GameObject thisInstance = Instantiate(MailItemI) as GameObject;
					thisInstance.transform.parent = ItemParent.transform;
					thisInstance.transform.localPosition = new Vector3(-196 + 111 * i, -69, 0);
					thisInstance.transform.localScale = new Vector3(1, 1, 1);
					MailItemUI thisItem = thisInstance.GetComponent<MailItemUI>();
					thisItem.InitialMailItem(thisMail.RewardInMailList[i]);
					thisItem.UpdateDepth(5);
					MailItemObjectList.Add(thisInstance);
				} else if (thisMail.RewardInMailList[i].RewardType == CommonRewardType.Pet ||
							thisMail.RewardInMailList[i].RewardType == CommonRewardType.PetFrag) {
					// Pets and pet fragments share one prefab.
					GameObject thisInstance = Instantiate(MailItemP) as GameObject;
					thisInstance.transform.parent = ItemParent.transform;
					thisInstance.transform.localPosition = new Vector3(-196 + 111 * i, -69, 0);
					thisInstance.transform.localScale = new Vector3(1, 1, 1);
					MailItemUI thisItem = thisInstance.GetComponent<MailItemUI>();
					thisItem.InitialMailItem(thisMail.RewardInMailList[i]);
					thisItem.UpdateDepth(5);
					MailItemObjectList.Add(thisInstance);
				} else if (thisMail.RewardInMailList[i].RewardType == CommonRewardType.Jewel) {
					GameObject thisInstance = Instantiate(MailItemJ) as GameObject;
					thisInstance.transform.parent = ItemParent.transform;
					thisInstance.transform.localPosition = new Vector3(-196 + 111 * i, -69, 0);
					thisInstance.transform.localScale = new Vector3(1, 1, 1);
					MailItemUI thisItem = thisInstance.GetComponent<MailItemUI>();
					thisItem.InitialMailItem(thisMail.RewardInMailList[i]);
					thisItem.UpdateDepth(5);
					MailItemObjectList.Add(thisInstance);
				}
			}
		}



	}
}
