/*
 * Shows a handbook of every genius in a two-column grid. Geniuses the current hero owns come
 * first, then a divider, then the rest. The whole list is rebuilt by SetUnlockedGeniusUI, which
 * destroys the previous items before instantiating new ones. A rebuild happens when the window
 * opens, and on "GainNewGenius" or "GeniusLevelUp" events on the "Data" channel while the window
 * is active. LoadContent finds the back button, scroll view, divider and item parent, and the
 * "Data" listener is added and removed through the InitEventListener and RemoveEventListener
 * overrides.
 */
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;
using System.Collections;

namespace IxdeZo.UI
{
    public class GeniusHandBookWindowUI : MMUIBaseWindow
    {
      private GameObject btn_back;
      private UIScrollView geniusSrollView;
      private Transform itemParent;

      /// <summary>
      /// Grid layout in local units: the left and right column x, the first row's y, and the y step
      /// for each row.
      /// </summary>
      private float xlCor = -175f, xrCor = 175f, yCor = 259f, deltaY = -175f;
      private GameObject cutOff;
      [SerializeField]
      private GameObject geniusItemPrefab;
      #region Adding listener and event handle

      public void EventHandler(string key, Hashtable hash)
      {
          if (!gameObject.activeSelf) { return; }
          if (key == "GainNewGenius" || key == "GeniusLevelUp")
          {
              SetUnlockedGeniusUI();
          }
      }
      #endregion

      #region Base Class Method
      public override void OnInitialize()
      {
          base.OnInitialize();

          UIEventListener.Get(btn_back).onClick = BackToGeniusWindow;

      }
      public override void InitEventListener()
      {
          base.InitEventListener();
          MessageManager.Instance.AddListener(this.EventHandler, "Data");
      }

      public override void RemoveEventListener()
      {
          base.RemoveEventListener();
          MessageManager.Instance.RemoveListener(this.EventHandler, "Data");
      }

      public override void OnDestroy()
      {
          base.OnDestroy();

      }

      public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
      {
          base.OnWindowOpen(hash, windowInfoData);

          SetUnlockedGeniusUI();
      }

      public override void LoadContent()
      {
          base.LoadContent();
          btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
          geniusSrollView = MMUIHelper.FindDeepChild<UIScrollView>(gameObject, "geniusPanel");
          cutOff = MMUIHelper.FindDeepChild(gameObject, "cutoff").gameObject;
          // The item parent is searched inside the scroll view, so the scroll view has to be found
          // first.
          itemParent = MMUIHelper.FindDeepChild(geniusSrollView.gameObject, "itemParent");
      }
      #endregion

      #region implementation
      /// <summary>
      /// Orders unowned geniuses for display. Any that can level up come before any that cannot.
      /// Among geniuses that are neither unlocked nor able to level up, more fragments held by the
      /// current hero sorts earlier. Every other pair compares as equal.
      /// </summary>
      public class GeniusComparer : IComparer<GeniusInfo>
      {
          public int Compare(GeniusInfo x, GeniusInfo y)
          {
              if (x.IsLevelUpAvailable && !y.IsLevelUpAvailable)
              {
                  return -1;
              }
              else if (!x.IsLevelUpAvailable && y.IsLevelUpAvailable)
              {
                  return 1;
              }
              else if (!x.IsUnlocked && !x.IsLevelUpAvailable && !y.IsUnlocked && !y.IsLevelUpAvailable)
              {
                  // Negated to give descending fragment count. For example, 12 fragments against 5
                  // returns -1, so the genius with 12 comes first.
                  return -((int)User.Me.CurHero.GeniusFragList[x.Id]).CompareTo((int)User.Me.CurHero.GeniusFragList[y.Id]);
              }
              return 0;
          }
      }
      public void SetUnlockedGeniusUI()
      {
          // Owned geniuses keep the hero's list order. Only the rest of AllGeniusList, picked out
          // with ContainsGenius, is sorted.
          List<GeniusInfo> unlockedInfos = User.Me.CurHero.GeniusList;
          List<GeniusInfo> lockedInfos = new List<GeniusInfo>();

          foreach (GeniusInfo g in GeniusManager.Instance.AllGeniusList)
          {
              if (!User.Me.CurHero.ContainsGenius(g))
              {
                  lockedInfos.Add(g);
              }
          }

          lockedInfos.Sort(new GeniusComparer());

          int num = 0;
          int raw = 0;
          int col = 0;
          float tempX = 0f;
          float tempY = 0f;
            

          // Clearing first stops repeated refreshes from stacking duplicate items.
          MMUIHelper.DestroyAllChildren(itemParent);

          foreach (GeniusInfo info in unlockedInfos)
          {
              GameObject obj = GameObject.Instantiate(geniusItemPrefab) as GameObject;
              obj.GetComponent<GeniusBookSingleUI>().SetGeniusInfo(info);

              obj.transform.SetParent(itemParent);

              // Item number num goes to row num / 2 and column num % 2. For example, num 3 is row
              // 1, right column, at (175, 84).
              raw = num / 2;
              col = num % 2;
              tempX = col == 0 ? xlCor : xrCor;
              tempY = yCor + deltaY * raw;

              obj.transform.localPosition = new Vector3(tempX,tempY, 0);
              obj.transform.localScale = Vector3.one;
              obj.transform.localRotation = Quaternion.identity;

              num++;
          }

          cutOff.SetActive(true);
          // tempY stays 0 only when no owned item was placed, since 259 - 175 * row is never 0. In
          // that case the divider sits at y 345; otherwise it goes 108 below the last owned row.
          cutOff.transform.localPosition = (tempY == 0) ? new Vector3(0,345,0) : new Vector3(0, tempY - 108,0);

          // An odd count leaves the right cell of the last owned row empty. Skipping that cell
          // starts the unowned items on a fresh row below the divider.
          if (num % 2 == 1)
          { 
              ++num; 
          }

          foreach (GeniusInfo info in lockedInfos)
          {
              GameObject obj = GameObject.Instantiate(geniusItemPrefab) as GameObject;
              obj.GetComponent<GeniusBookSingleUI>().SetGeniusInfo(info);

              obj.transform.SetParent(itemParent);

              raw = num / 2;
              col = num % 2;
              tempX = col == 0 ? xlCor : xrCor;
              tempY = yCor + deltaY * raw;

              // Unowned items sit 35 lower than the grid position to make room for the divider.
              obj.transform.localPosition = new Vector3(tempX, tempY - 35, 0);
              obj.transform.localScale = Vector3.one;
              obj.transform.localRotation = Quaternion.identity;

              num++;
          }
          // When every genius is owned, the divider is hidden again.
          if (lockedInfos.Count == 0)
          {
              cutOff.SetActive(false);
          }
      }
      #endregion

      private void BackToGeniusWindow(GameObject button)
      {
          MMUIManager.Instance.OpenWindow("GeniusWindow");
      }
    }
}
