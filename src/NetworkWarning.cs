/*
 * Warning panel that stores itself in the static Instance during Awake and stays hidden until Show
 * runs. The static WarningType set by Show decides the confirm action: 0 quits the app; any other
 * value starts the new-package download and hides the panel.
 */
using UnityEngine;
using IxdeZo.AB;

public class NetworkWarning : MonoBehaviour
{
    public static NetworkWarning Instance = null;
    [SerializeField]
    private GameObject btn_confirm;
    [SerializeField]
    private UILabel label_content;
    /// <summary>
    /// 0.网络错误 1.app重启
    /// </summary>
    public static int WarningType = 0;
    private void Awake()
    {
        UIEventListener.Get(btn_confirm).onClick = delegate (GameObject a)
        {
            if(WarningType==0)
                Application.Quit();
            else
            {
                AssetBundleManager.Instance.DownLoadNewApk();
                this.gameObject.SetActive(false);
            }

        };
        Instance = this;
        this.gameObject.SetActive(false);
    }
    //0网络错误应用退出，1app重启
    public void Show(int warningType = 0)
    {
        NetworkWarning.WarningType = warningType;
        this.gameObject.SetActive(true);
        GetComponent<TweenGroupController>().PlayForward();
        // Text is set only for types 0 and 1; any other value keeps the previous label.
        if (warningType == 0)
        {
            this.label_content.text = string.Format("当前网络错误或网络不可用，请检查设备的网络连接状况。");
        }
        else if (warningType==1)
        {
            Debug.Log("NetworkWarning  Show ++++++++++++++++++ ");
            this.label_content.text = string.Format("有新版本安装包更新，请更到最新游戏包安装后重启游戏。");
        }
    }
}
