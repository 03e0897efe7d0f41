/*
 * Plays one background-music track at a time from a set of AudioSource children. Every Start
 * method stops whatever CurrentPlayingBGM holds before it plays the new track. Awake looks up the
 * seven child sources by name, and Start then applies the volumes saved in PlayerPrefs.
 * SetBGMVolumn and the Start methods therefore depend on LoadContent having run first. WinBGM is
 * assigned in the Inspector rather than looked up.
 */
using UnityEngine;

public class BGMManager : MonoSingleton<BGMManager>
{
    AudioSource PreBGM;
    AudioSource MainBGM1;
    AudioSource MainBGM2;
    AudioSource MainBGM3;
    AudioSource BossFightBGM1;
    AudioSource BossFightBGM2;
    AudioSource BossFightBGM3;

    /// <summary>
    /// Null until the first Start call; each Start method stops it first, so two tracks never play
    /// at once.
    /// </summary>
    AudioSource CurrentPlayingBGM;
    [SerializeField]
    AudioSource WinBGM;

    void Awake()
    {
        LoadContent();
    }

    void Start()
    {
        // Both values default to 1 when nothing was saved. The music value goes to every track,
        // while the other sets the global listener volume, which scales all audio including the
        // music.
        var bgmValue = PlayerPrefs.GetFloat("_BgmVolumn", 1);
        var audioValue = PlayerPrefs.GetFloat("_AudioVolumn", 1);
        SetBGMVolumn(bgmValue);
        AudioListener.volume = audioValue;
    }

    void Update()
    {

    }


    void LoadContent()
    {
        // Each named child must exist and carry an AudioSource; otherwise FindChild or
        // GetComponent fails here, and the later volume and play calls have nothing to use.
        PreBGM = transform.FindChild("Pre_BGM").GetComponent<AudioSource>();
        MainBGM1 = transform.FindChild("BGM1").GetComponent<AudioSource>();
        MainBGM2 = transform.FindChild("BGM2").GetComponent<AudioSource>();
        MainBGM3 = transform.FindChild("BGM3").GetComponent<AudioSource>();
        BossFightBGM1 = transform.FindChild("BossFight1").GetComponent<AudioSource>();
        BossFightBGM2 = transform.FindChild("BossFight2").GetComponent<AudioSource>();
        BossFightBGM3 = transform.FindChild("BossFight3").GetComponent<AudioSource>();
    }




    public void StartABossBGM()
    {
        if (CurrentPlayingBGM != null)
        {
            CurrentPlayingBGM.Stop();
        }
        // The int overload of Random.Range excludes its upper bound, so Range(1, 2) always returns
        // 1 and BossFightBGM2 is the track that plays.
        int choice = UnityEngine.Random.Range(1, 2);
        if (choice == 0)
        {
            CurrentPlayingBGM = BossFightBGM1;
        }
        else if (choice == 1)
        {
            CurrentPlayingBGM = BossFightBGM2;
        }
        else
        {
            CurrentPlayingBGM = BossFightBGM3;
        }
        CurrentPlayingBGM.Play();
    }

    public void StartANormalBGM()
    {
        if (CurrentPlayingBGM != null)
        {
            CurrentPlayingBGM.Stop();
        }
        // With choice fixed at 1, MainBGM2 is always the track chosen.
        int choice = 1;
        if (choice == 0)
        {
            CurrentPlayingBGM = MainBGM1;
        }
        else if (choice == 1)
        {
            CurrentPlayingBGM = MainBGM2;
        }
        else
        {
            CurrentPlayingBGM = MainBGM3;
        }
        CurrentPlayingBGM.Play();
    }

    public void StartPreBGM()
    {
        if (CurrentPlayingBGM != null)
        {
            CurrentPlayingBGM.Stop();
        }
        CurrentPlayingBGM = PreBGM;
        CurrentPlayingBGM.Play();
    }

    /// <summary>
    /// The volume is applied to all eight sources, including those not playing, so a later track
    /// switch keeps the same level.
    /// </summary>
    public void SetBGMVolumn(float volumnValue)
    {
        PreBGM.volume = volumnValue;
        MainBGM1.volume = volumnValue;
        MainBGM2.volume = volumnValue;
        MainBGM3.volume = volumnValue;
        BossFightBGM1.volume = volumnValue;
        BossFightBGM2.volume = volumnValue;
        BossFightBGM3.volume = volumnValue;
        WinBGM.volume = volumnValue;
    }

    public void StartWinBGM()
    {
        if (CurrentPlayingBGM != null)
        {
            CurrentPlayingBGM.Stop();
        }
        CurrentPlayingBGM = WinBGM;
        CurrentPlayingBGM.Play();
    }
}
