/*
 * Drives the wash page for a pet. Four attribute items, keyed 1 to 4 in AttriDic, are filled from
 * the pet's assist-attribute slots in Wash mode. A wash result on the "Data" message channel makes
 * each listed slot play its wash effect. The listener is added in Awake and removed in OnDestroy.
 * The static TempAssistAttri list is shared by all instances and is cleared on pet change, enable
 * and disable.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class DetailPetWashPage : BasePetDetailPage
    {
        private GameObject PetAttri1;
        private GameObject PetAttri2;
        private GameObject PetAttri3;
        private GameObject PetAttri4;

        public static List<int> TempAssistAttri = new List<int>();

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
            // Inactive pages ignore the event, so no wash effect plays while hidden.
            if (this.gameObject.activeSelf == true)
            {
                if (key == "WashPetAttribute")
                {
                    // Here the payload is a plain list of slot numbers, and each must be an
                    // AttriDic key (1 to 4). A payload of another type yields null and is skipped.
                    List<int> theList = hash["newValue"] as List<int>;
                    if (theList != null && theList.Count != 0)
                    {
                        for (int i = 0; i < theList.Count; i++)
                        {
                            AttriDic[theList[i]].GetComponent<PetAttriItemUI>().ShowWashEffect();
                        }
                    }
                }
            }
        }

        protected override void Awake()
        {
            base.Awake();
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
        }

        void OnDisable()
        {
            TempAssistAttri.Clear();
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
                // Slot numbers 1 to 4 from AttriDic index the pet's slot dictionary directly, so
                // the pet must carry each of those keys.
                AttriDic[i].GetComponent<PetAttriItemUI>().SetAttri(ThisPetInfo.AssistAttriInfoSlot[i], PageType.Wash);
            }
        }
    }
}
