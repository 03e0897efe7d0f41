/*
 * Fades a splash image in, loads the Main scene asynchronously, and then fades the image out. When
 * that is done it destroys both the splash UI and itself and sets the static SplashEnd to true.
 * Awake marks both objects DontDestroyOnLoad so the coroutine can finish the fade-out after Main
 * replaces the splash scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;

public class SplashSceneManager : MonoBehaviour {

    [SerializeField]
    private GameObject UI;
    [SerializeField]
    private Image splashImage, splashImage2;
    private float fadeInTime = 0.3f, fadeOutTime = 0.3f;

    /// <summary>
    /// Static, so other scenes can read whether the splash sequence has finished.
    /// </summary>
    public static bool SplashEnd;

    /// <summary>
    /// 渠道标记
    /// </summary>
    public static string channelName = "ixvivex";
    public static bool IsQuickSDK = true;
    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(UI);
        DontDestroyOnLoad(gameObject);
    }

    void Start() { StartCoroutine(SplashEffect()); }

    IEnumerator SplashEffect()
    {
        string sceneName = "Main";
        float amount = 0.0f;
        while (amount < 1.0)
        {
            // Alpha rises by the elapsed time divided by fadeInTime, so it reaches 1 after about
            // 0.3 seconds.
            amount += Time.deltaTime / fadeInTime;
            splashImage.color = new Color(1.0f, 1.0f, 1.0f, amount);
            yield return new WaitForFixedUpdate();
        }

        //加载下一个场景
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        if (operation.isDone)
               Debug.Log("+++++++++++ End Load Main Scene +++++++++++");
        // Yielding the operation suspends the coroutine until Main has finished loading.
        yield return operation;
        yield return new WaitForSeconds(0.1f);
        amount = 1.0f;
        while (amount > 0.0)
        {
            // Mirrors the fade-in, taking alpha from 1 down to 0 over about fadeOutTime.
            amount -= Time.deltaTime / fadeOutTime;
            splashImage.color = new Color(1.0f, 1.0f, 1.0f, amount);
            yield return new WaitForFixedUpdate();
        }
        yield return new WaitForSeconds(0.3f);

        SplashEnd = true;
        // The UI is destroyed explicitly because DontDestroyOnLoad would otherwise keep it alive
        // across later scene loads.
        Destroy(UI);
        Destroy(gameObject);
    }
}
