using System.Collections.Generic;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.Fashion
{
    /// <summary>
    /// What a hero model wears. The model's parts are children named "&lt;slot&gt;_&lt;id&gt;"
    /// (Body_2, Helmet_3, Wing_1 ...); SetFashion shows the part of each slot's id and hides that
    /// slot's other parts (id 0: nothing in that slot). HideBody hides every part, ShowBody shows
    /// the worn ones again. The material index picks the look (0 normal, 1 a boss's).
    /// </summary>
    public class FashionCpt : MonoBehaviour
    {
        private static readonly string[] Slots = { "Body", "Helmet", "Mask", "Bracer", "Weapon", "Belt", "Wing" };

        private readonly Dictionary<string, int> worn = new Dictionary<string, int>();

        public FashionCptData CurrentData { get; private set; }
        public int MaterialIndex { get; private set; }
        public bool IsBodyHidden { get; private set; }

        public void SetFashion(FashionCptData data, int materialIndex = 0)
        {
            CurrentData = data ?? new FashionCptData();
            MaterialIndex = materialIndex;
            worn["Body"] = CurrentData.bodyID;
            worn["Helmet"] = CurrentData.helmetID;
            worn["Mask"] = CurrentData.maskID;
            worn["Bracer"] = CurrentData.bracerID;
            worn["Weapon"] = CurrentData.weaponID;
            worn["Belt"] = CurrentData.beltID;
            worn["Wing"] = CurrentData.wingID;
            Apply();
        }

        public void HideBody()
        {
            IsBodyHidden = true;
            Apply();
        }

        public void ShowBody()
        {
            IsBodyHidden = false;
            Apply();
        }

        private void Apply()
        {
            foreach (Transform child in transform)
            {
                string slot;
                int id;
                if (!TryParsePart(child.name, out slot, out id))
                {
                    continue;
                }
                int wornId;
                bool show = !IsBodyHidden && worn.TryGetValue(slot, out wornId) && wornId == id && id != 0;
                child.gameObject.SetActive(show);
            }
        }

        private static bool TryParsePart(string name, out string slot, out int id)
        {
            slot = null;
            id = 0;
            int cut = name.LastIndexOf('_');
            if (cut <= 0 || !int.TryParse(name.Substring(cut + 1), out id))
            {
                return false;
            }
            slot = name.Substring(0, cut);
            return System.Array.IndexOf(Slots, slot) >= 0;
        }
    }
}
