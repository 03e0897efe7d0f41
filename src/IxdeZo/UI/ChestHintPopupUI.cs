/*
 * Shows up to three chest rewards in a row. The window-open hash must carry a
 * List<CommonRewardData> under "RewardList"; Init clears the background and lays out one widget
 * per reward, and GenerateReward picks a prefab by reward type. The four prefab fields are
 * serialized so they can be set on the window in Unity. The popup subscribes to the "Data" channel
 * on initialize and unsubscribes on destroy, though its handler does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class ChestHintPopupUI : MMUIBaseWindow
    {
        [SerializeField]
        private GameObject common;
        [SerializeField]
        private GameObject item;
        [SerializeField]
        private GameObject genius;
        [SerializeField]
        private GameObject pet;
        /// <summary>
        /// Container whose UISprite width Init sets and whose children are the reward widgets.
        /// </summary>
        GameObject bg;

        #region Override
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Unsubscribes from the same "Data" channel that OnInitialize registered.
        /// </summary>
        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public void EventHandler(string key, Hashtable hash)
        {
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
        }

        public override void OnWindowOpen(Hashtable hash,MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            List<CommonRewardData> rwdList = hash["RewardList"] as List<CommonRewardData>;
            Init(rwdList);
        }
        #endregion
        #region New_Func
        /// <summary>
        /// Finds the bg container that Init fills.
        /// </summary>
        public override void LoadContent()
        {
            bg = MMUIHelper.FindDeepChild(this.gameObject, "bg").gameObject;
        }
        #endregion



        public void Init(List<CommonRewardData> RewardDataList)
        {
            // Old reward widgets are destroyed first, so repeat opens never stack rewards. A count
            // outside 1 to 3, including 0, leaves bg empty and only logs a message.
            MMUIHelper.DestroyAllChildren(bg.transform);
            switch (RewardDataList.Count)
            {
                default:
                    {
                        Debug.Log("超出能支持的奖励数目限制");
                        break;
                    }
                // A single reward sits centred at x = 0.
                case 1:
                    {
                        bg.GetComponent<UISprite>().width = 400;
                        GameObject reward1;
                        reward1 = GenerateReward(RewardDataList[0]);
                        // Setting transform.parent keeps the clone's world transform, so scale and
                        // position are reset afterwards in bg's local space.
                        reward1.transform.parent = bg.transform;
                        reward1.transform.localScale = Vector3.one;
                        reward1.transform.localPosition = new Vector3(0, 0.0f, 0.0f);
                        break;
                    }
                // Two rewards are placed symmetrically at x = -70 and 70, 140 apart.
                case 2:
                    {
                        bg.GetComponent<UISprite>().width = 400;
                        GameObject reward1;
                        GameObject reward2;
                        reward1 = GenerateReward(RewardDataList[0]);
                        reward1.transform.parent = bg.transform;
                        reward1.transform.localScale = Vector3.one;
                        reward1.transform.localPosition = new Vector3(-70, 0.0f, 0.0f);
                        reward2 = GenerateReward(RewardDataList[1]);
                        reward2.transform.parent = bg.transform;
                        reward2.transform.localScale = Vector3.one;
                        reward2.transform.localPosition = new Vector3(70, 0.0f, 0.0f);
                        break;
                    }
                // Three rewards are spaced 120 apart at -120, 0 and 120; the background width
                // stays 400 for every count.
                case 3:
                    {
                        bg.GetComponent<UISprite>().width = 400;
                        GameObject reward1;
                        GameObject reward2;
                        GameObject reward3;
                        reward1 = GenerateReward(RewardDataList[0]);
                        reward1.transform.parent = bg.transform;
                        reward1.transform.localScale = Vector3.one;
                        reward1.transform.localPosition = new Vector3(-120, 0.0f, 0.0f);
                        reward2 = GenerateReward(RewardDataList[1]);
                        reward2.transform.parent = bg.transform;
                        reward2.transform.localScale = Vector3.one;
                        reward2.transform.localPosition = new Vector3(0, 0.0f, 0.0f);
                        reward3 = GenerateReward(RewardDataList[2]);
                        reward3.transform.parent = bg.transform;
                        reward3.transform.localScale = Vector3.one;
                        reward3.transform.localPosition = new Vector3(120, 0.0f, 0.0f);
                        break;
                    }

            }


        }

        public GameObject GenerateReward(CommonRewardData reward)
        {
            // Currencies share the common prefab and items use the item prefab. Genius rewards and
            // genius fragments use the genius prefab, and pets and pet fragments use the pet
            // prefab. Each cloned prefab must carry an ActivityRewardItemUI, which SetReward
            // fills. Any other type returns null without creating anything.
            switch (reward.RewardType)
            {
                case CommonRewardType.Gold:
                case CommonRewardType.Diamond:
                case CommonRewardType.Honour:
                case CommonRewardType.VipValue:
                    {
                        GameObject i = (GameObject)Instantiate(common);
                        i.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                        return i;
                    }
                case CommonRewardType.Item:
                    {
                        GameObject i = (GameObject)Instantiate(item);
                        i.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                        return i;
                    }
                case CommonRewardType.GeniusFrag:
                case CommonRewardType.Genius:
                    {
                        GameObject i = (GameObject)Instantiate(genius);
                        i.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                        return i;
                    }
                case CommonRewardType.PetFrag:
                case CommonRewardType.Pet:
                    {
                        GameObject i = (GameObject)Instantiate(pet);
                        i.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                        return i;
                    }
                default:
                    {
                        return null;
                    }
            }
        }
    }
}
