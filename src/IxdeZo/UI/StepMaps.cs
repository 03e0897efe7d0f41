/*
 * Fills one strip of the step track with up to 20 grid views for a given group index of
 * AdventureManager's current map. The views are instantiated from the prefab on first use, 100
 * units apart, and reused on later calls; slots past the group's length are hidden. For group
 * index 5 or higher, every child is hidden instead.
 */
using IxdeZo.Data;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp]
    public class StepMaps : MonoBehaviour
    {
        [SerializeField]
        UIStepGrid _stepGridPrefab;

        UIStepGrid[] _stepGrids;
        public void RefreshGrids(int index)
        {
            // For index 5 or more, every child is hidden and no grid data is read.
            if (index >= 5)
            {
                SetGridsShow(false);
                return;
            }

            // Reactivates every child first, because an earlier call may have hidden all of them
            // or only the trailing slots.
            SetGridsShow(true);
            CreateGrids();
            var grids = AdventureManager.Instance.CurMap.GetGridGroups(index);
            // Grids past the end of a group shorter than 20 are hidden.
            for (int i = 0; i < _stepGrids.Length; i++)
            {
                if (i < grids.Count)
                {
                    _stepGrids[i].SetGridInfo(grids[i]);
                }
                else
                {
                    _stepGrids[i].gameObject.SetActive(false);
                }
            }
        }

        void SetGridsShow(bool isShow)
        {
            for (var i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(isShow);
            }
        }

        void CreateGrids()
        {
            // The 20 views are built only while this transform has no children, so they are
            // created once and then reused by later calls.
            if (transform.childCount == 0)
            {
                _stepGrids = new UIStepGrid[20];
                for (int i = 0; i < _stepGrids.Length; i++)
                {
                    var st = GameObject.Instantiate(_stepGridPrefab);
                    st.transform.SetParent(transform);
                    // Slot i sits at x = 60 + i*100, one GridLength apart; for example, slot 19 is
                    // at 1960.
                    st.transform.localPosition = new Vector3(60 + i * 100, -51.5f, 0);
                    st.transform.localScale = Vector3.one;
                    _stepGrids[i] = st;
                }
            }
        }
    }
}
