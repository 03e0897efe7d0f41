/*
 * Drives a waiting overlay whose icon turns 45 degrees every 0.2 seconds while enabled. After
 * Reset a timer shows the icon and darkens the mask at 2 seconds. At 8 seconds it asks
 * ServerManager to reconnect, or reports a failed reconnect if one is already under way.
 */
using UnityEngine;

public class WaitingController : MonoBehaviour
{
    float timer = 0;
    float smallWaitTime = 2;
    float maxWaitTime = 8;
    bool isCounting = false;

    GameObject icon;
    UISprite mask;

    // Use this for initialization
    void Awake()
    {
        LoadContent();
    }

    void OnEnable()
    {
        CancelInvoke();
        InvokeRepeating("Rotate", 0, 0.2f);
    }

    void Rotate()
    {
        icon.transform.Rotate(new Vector3(0, 0, -45));
    }


    void LoadContent()
    {
        icon = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "icon").gameObject;
        mask = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "mask");
    }

    // Update is called once per frame
    void Update()
    {
        // Counting stops once the timer reaches the maximum, so the timeout action runs once per
        // Reset.
        if (isCounting && timer < maxWaitTime)
        {
            timer += Time.deltaTime;
            if (timer >= smallWaitTime)
            {
                icon.SetActive(true);
                mask.color = new Color(0, 0, 0, 0.5f);
            }

            if (timer >= maxWaitTime)
            {
                if (MonoSingleton<IxdeZo.ServerManager>.Instance.IsReconnecting)
                {
                    MonoSingleton<IxdeZo.ServerManager>.Instance.OnReconnectFail();
                }
                else
                {
                    Debug.Log("time out, try reconnecting");
                    MonoSingleton<IxdeZo.ServerManager>.Instance.Reconnect();
                }
            }
        }
    }

    /// <summary>
    /// Starts counting with the icon hidden and the mask almost fully transparent.
    /// </summary>
    public void Reset()
    {
        timer = 0;
        isCounting = true;
        icon.SetActive(false);
        mask.color = new Color(0, 0, 0, 0.003921569f);
    }

    /// <summary>
    /// Moves the timer back to the 2-second mark, giving another 6 seconds before the timeout; it
    /// does not set isCounting.
    /// </summary>
    public void ContinueWaiting()
    {
        timer = smallWaitTime;
        icon.SetActive(true);
        mask.color = new Color(0, 0, 0, 0.5f);
    }
}
