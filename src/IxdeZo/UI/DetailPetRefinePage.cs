/*
 * Drives the refine page for a pet. Four attribute items, keyed 1 to 4 in AttriDic, are filled
 * from the pet's assist-attribute slots on refresh, and a refine result arriving on the "Data"
 * message channel makes each affected item play its effect. When any result refined more than
 * once, a crit effect prefab is instantiated under the page showing the highest refine count. The
 * listener is added in Awake and removed in OnDestroy, and spawned effects are destroyed whenever
 * the page is enabled or disabled. The static TempAssistAttri list is shared by every instance and
 * is cleared on pet change, enable and disable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.alriro.lib.core;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class DetailPetRefinePage : BasePetDetailPage
    {
        private GameObject PetAttri1;
        private GameObject PetAttri2;
        private GameObject PetAttri3;
        private GameObject PetAttri4;

        public static List<int> TempAssistAttri = new List<int>();

        private Transform EffectTrans;
        public GameObject PetRefineCritEffect;
        /// <summary>
        /// Holds the crit effects spawned by GenerateEffect so that OnEnable and OnDisable can
        /// destroy them.
        /// </summary>
        private List<GameObject> ShowEffectList = new List<GameObject>();

        private Dictionary<int, GameObject> AttriDic = new Dictionary<int, GameObject>();

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);

        }

        public void Obsolete()
        {

        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Events are ignored while the page object is inactive, so a hidden page plays no
            // effects.
            if (this.gameObject.activeSelf == true)
            {
                if (key == "RefinePetAttribute")
                {
                    // The payload under "newValue" must be a List<PetAttributeResult>; any other
                    // type yields null and nothing happens. Each result's SlotID must be a key of
                    // AttriDic (1 to 4).
                    List<PetAttributeResult> theList = hash["newValue"] as List<PetAttributeResult>;
                    if (theList != null && theList.Count != 0)
                    {
                        for (int i = 0; i < theList.Count; i++)
                        {
                            AttriDic[theList[i].SlotID].GetComponent<PetAttriItemUI>().ShowEffect(theList[i]);
                        }
                        ShowRefineCrit(theList);
                    }
                }
            }
        }

        protected override void Awake()
        {
            base.Awake();
            EffectTrans = transform;
            Register("Data");
        }

        public override void SetPet(PetInfo pet)
        {
            TempAssistAttri.Clear();
            base.SetPet(pet);
        }

        void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        void OnEnable()
        {
            TempAssistAttri.Clear();
            for (int i = 0; i < ShowEffectList.Count; i++)
            {
                Destroy(ShowEffectList[i]);
            }
            ShowEffectList.Clear();
        }

        void OnDisable()
        {
            TempAssistAttri.Clear();
            for (int i = 0; i < ShowEffectList.Count; i++)
            {
                Destroy(ShowEffectList[i]);
            }
            ShowEffectList.Clear();
        }

        public override void LoadContent()
        {
            PetAttri1 = MMUIHelper.FindDeepChild(gameObject, "PetAttri1").gameObject;
            PetAttri2 = MMUIHelper.FindDeepChild(gameObject, "PetAttri2").gameObject;
            PetAttri3 = MMUIHelper.FindDeepChild(gameObject, "PetAttri3").gameObject;
            PetAttri4 = MMUIHelper.FindDeepChild(gameObject, "PetAttri4").gameObject;
            // Add throws on a duplicate key, so LoadContent is expected to run once per instance.
            AttriDic.Add(1, PetAttri1);
            AttriDic.Add(2, PetAttri2);
            AttriDic.Add(3, PetAttri3);
            AttriDic.Add(4, PetAttri4);
        }

        public override void RefreshUI()
        {
            for (int i = 1; i <= AttriDic.Count; i++)
            {
                AttriDic[i].GetComponent<PetAttriItemUI>().SetAttri(ThisPetInfo.AssistAttriInfoSlot[i], PageType.Refine);
            }
        }

        public void ShowRefineCrit(List<PetAttributeResult> theList)
        {
            // Starting at 1 means only a refine count above 1 counts as a crit. Counts 1, 3 and 2
            // give 3 and one effect showing 3; all 1s give no effect.
            int maxRefineNum = 1;
            foreach (PetAttributeResult item in theList)
            {
                if (item.RefineNum > maxRefineNum)
                {
                    maxRefineNum = item.RefineNum;
                }
            }
            if (maxRefineNum > 1)
            {
                StartCoroutine(GenerateEffect(maxRefineNum, true,1));
            }
        }

        [Button]
        public void TestShowRefineCrit()
        {
            // The loop runs once with i = 1, spawning a single effect with no delay, marked as
            // last.
            for (int i = 1; i <= 1; i++)
            {
                StartCoroutine(GenerateEffect(i, i == 1,i));
            }
        }

        private IEnumerator GenerateEffect(int num, bool isLast, int index)
        {
            
            // The delay grows by 0.4 s per index: index 1 waits 0 s and index 3 waits 0.8 s.
            yield return new WaitForSeconds(0.4f * (index - 1));
            GameObject item = (GameObject)Instantiate(PetRefineCritEffect);
            // EffectTrans is this page's transform, so the effect sits inside the page hierarchy.
            item.transform.parent = EffectTrans;
            item.transform.localScale = Vector3.one;
            // The finish callback is attached before Show starts the entry tween, so the follow-up
            // fires when that tween ends.
            item.GetComponent<PetRefineCritEffectUI>().AddWhenShowEnd(isLast);
            item.GetComponent<PetRefineCritEffectUI>().Show(num);
            ShowEffectList.Add(item);
        }
    }
}
