/*
 * Plays a splash overlay between scenes. A coroutine waits for SplashSceneManager to raise
 * SplashEnd, fades splashImage in, loads the "Main" scene asynchronously, then fades the image
 * out. At the end it raises SplashEnd again and destroys itself and the UI, so SplashEnd works as
 * a handshake flag shared with SplashSceneManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class PlayMovie : MonoBehaviour
{
    [SerializeField]
    Image splashImage;

    [SerializeField]
    GameObject UI;

    float fadeInTime = 0.3f;
    float fadeOutTime = 0.3f;

    void Awake()
    {
        // Both objects must survive the "Main" scene load so the fade-out can run over the new
        // scene.
        DontDestroyOnLoad(UI);
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(WaitToPlay());
    }

    IEnumerator WaitToPlay()
    {
        while (!SplashSceneManager.SplashEnd)
        {
            yield return null;
        }
        // Cleared before the fade so the flag stays false during loading; it goes back to true
        // only after the fade-out.
        SplashSceneManager.SplashEnd = false;
        PlayerPrefs.SetInt("movie", 1);
        float amount = 0;
        while (amount < 1)
        {
            amount += Time.deltaTime / fadeInTime;
            splashImage.color = new Color(1, 1, 1, amount);
            yield return new WaitForFixedUpdate();
        }

        AsyncOperation operation = SceneManager.LoadSceneAsync("Main");

        yield return operation;

        yield return new WaitForSeconds(0.1f);
        amount = 1;
        while (amount > 0)
        {
            amount -= Time.deltaTime / fadeOutTime;
            splashImage.color = new Color(1, 1, 1, amount);
            yield return new WaitForFixedUpdate();
        }

        SplashSceneManager.SplashEnd = true;
        Destroy(UI);
        Destroy(gameObject);
    }
}
