/*
 * Turns the chest button into a claim button when any chest task is completed but not yet
 * received, and back to an idle, unclickable button otherwise.
 */
using UnityEngine;
using XLua;
using IxdeZo.Data;
using IxdeZo.UI;

/// <summary>
/// LuaCallCSharp marks the class for XLua so that Lua scripts can call it.
/// </summary>
[LuaCallCSharp]
public  class btnChestUI : MonoBehaviour
{

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void RefreshUI()
    {
      // Takes the first chest task that is completed and not received; clicking sends that task to
      // the server.
      ChestTaskInfo chest =Singleton<EDTaskManager>.Instance.CurrentChestTaskList.Find(t=>t.IsCompleted&&!t.IsReceived);

      if (chest != null)
      {
          this.GetComponent<UISprite>().spriteName = "4.1_button_3_2";
          this.GetComponent<UIButton>().normalSprite = "4.1_button_3_2";
          UIEventListener.Get(this.gameObject).onClick = (go) => { Singleton<EDTaskManager>.Instance.ReceiveTaskForServer(chest); };
      }
      else
      {
           this.GetComponent<UISprite>().spriteName = "4.1_button_3_1";
        this.GetComponent<UIButton>().normalSprite ="4.1_button_3_1";

          // Clearing onClick stops an earlier claim handler from firing on an idle button.
          UIEventListener.Get(this.gameObject).onClick = null;
      }
    }

}
