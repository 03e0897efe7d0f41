/*
 * Drives the update loading screen by subscribing to ConfigUpdateEvent's state changes. Each state
 * name becomes label text and a progress fill, with an effect marker that follows the bar's edge.
 * On completion it tells GameManager the update is done and destroys its own object.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.UI;
using IxdeZo.Data;
using IxdeZo;

public class UpdateConfigWindowUI : MonoBehaviour
{
    private UILabel label_configState;
    private Transform loadingBarEffect;
    private UITexture curProgress;
    private GameObject progress;

    private void Awake()
    {
        Singleton<ConfigUpdateEvent>.Instance.OnUpdateStateChange += OnConfigStateChange;
        LoadContent();
    }

    private void LoadContent()
    {
        curProgress = MMUIHelper.FindDeepChild<UITexture>(gameObject, "curProgress");
        label_configState = MMUIHelper.FindDeepChild<UILabel>(curProgress.gameObject, "progressDes");
        loadingBarEffect = MMUIHelper.FindDeepChild(curProgress.gameObject, "UI_denglu");
        progress = MMUIHelper.FindDeepChild(gameObject, "progress").gameObject;
    }

    private void Start()
    {
        label_configState.text = "正在检测配置文件";
        curProgress.fillAmount = 0.1f;
        // This x equals -302 + 604 × 0.1, matching the 0.1 fill set just above.
        loadingBarEffect.localPosition = new Vector3(-241.6f, 6.5f, 0);
        // The label and bar stay hidden until a "NeedUpdate" or "NewApk" state reveals them. A
        // "NoUpdate" check finishes without ever showing them.
        label_configState.gameObject.SetActive(false);
        progress.SetActive(false);
    }

    private void OnConfigStateChange(string eName, object value)
    {
        switch (eName)
        {
            case "StartCheck":
                label_configState.text = "正在检测配置文件";
                break;
            case "NoUpdate":
                label_configState.text = "配置文件已最新";
                SetProgress(0.95f);
                CompleteUpdate();
                break;
            case "NeedUpdate":
                label_configState.text = "检测到更新，准备下载";
                label_configState.gameObject.SetActive(true);
                progress.SetActive(true);
                break;
            case "Updating":
                // value must be a boxed float; unboxing any other type throws. The format prints
                // 0.5 as "50%".
                label_configState.text = "更新配置文件中 " + string.Format("{0:0%}", (float)value);
                // Progress from 0 to 1 maps onto fill from 0.1 to 0.95; for example, 0.5 gives
                // 0.525.
                float progressValue = 0.1f + 0.85f * (float)value;
                SetProgress(progressValue);
                break;
            case "FinishUpdating":
                label_configState.text = "配置更新完毕";
                CompleteUpdate();
                break;
            case "NewApk":
                label_configState.text = "检测到更新，准备下载";
                label_configState.gameObject.SetActive(true);
                progress.SetActive(true);
                break;
            case "downloadApk":
                label_configState.text = "下载最新安装包中 " + string.Format("{0:0%}", (float)value);
                float progressValue2 = 0.1f + 0.85f * (float)value;
                SetProgress(progressValue2);
                break;
            default:
                break;
        }
    }

    private void SetProgress(float progress)
    {
        curProgress.fillAmount = progress;
        // The marker spans x -302 when empty to 302 when full, so a fill of 0.525 puts it at 15.1.
        loadingBarEffect.localPosition = new Vector3(-302f + 604f * progress, 6.5f, 0);
    }

    private void CompleteUpdate()
    {
        MonoSingleton<GameManager>.Instance.AssetBundleUpdateComplete();
        Destroy(gameObject);
    }
}
