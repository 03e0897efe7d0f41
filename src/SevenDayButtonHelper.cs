/*
 * Drives one day button of the seven-day activity. It swaps the button's sprite for the selected
 * state and updates the lock and new-reward markers from HappySevenDayManager. ButtonDay must be
 * set before SetButton or either Refresh method runs, because all of them compare against it.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

public class SevenDayButtonHelper : MonoBehaviour {

    public int ButtonDay { get; set; }

    public GameObject haveNew;
    public GameObject lock1;

    private void Awake()
    {
        LoadContent();
    }

    private void LoadContent()
    {
        // The public haveNew and lock1 fields are overwritten here by the child lookups.
        haveNew = this.gameObject.FindDeepChild("haveNew").gameObject;
        lock1 = this.gameObject.FindDeepChild("lock1").gameObject;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void SetButton(bool isActive)
    {
        if(!isActive)
        {
            GetComponent<UISprite>().spriteName = "4.6_button_1";
            // UIButton.normalSprite is set as well, so NGUI restores this sprite after a hover or
            // press instead of the previous one.
            GetComponent<UIButton>().normalSprite = "4.6_button_1";
        }
        else
        {
            GetComponent<UISprite>().spriteName = "4.6_button_2";
            GetComponent<UIButton>().normalSprite = "4.6_button_2";
        }
        RefreshNew();
        RefreshLock();
    }

    public void RefreshLock()
    {
        // The button unlocks once the current open day reaches its day: OpenDay 3 unlocks days 1
        // to 3 and keeps day 5 locked.
        if (Singleton<HappySevenDayManager>.Instance.OpenDay >= ButtonDay)
        {
            lock1.gameObject.SetActive(false);
        }
        else
        {
            lock1.SetActive(true);
        }
    }

    public void RefreshNew()
    {
        if (Singleton<HappySevenDayManager>.Instance.IsActivityClose||Singleton<HappySevenDayManager>.Instance.IsSevenDayClose)
        {
            haveNew.SetActive(false);
            return;
        }
        HappySevenActivityInfo acInfo = Singleton<HappySevenDayManager>.Instance.AllHappySevenActivityInfo.Find(
            delegate(HappySevenActivityInfo t)
            {
                // The marker shows when this day has a completed, unclaimed activity whose day is
                // already open.
                return t.OpenDay == ButtonDay && t.IsCompleted == true && t.IsReceived == false&&t.OpenDay<=Singleton<HappySevenDayManager>.Instance.OpenDay;
            });
        if(acInfo != null)
        {
            haveNew.SetActive(true);
        }
        else
        {
            haveNew.SetActive(false);
        }
    }
}
