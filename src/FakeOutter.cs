/*
 * A scene-level MonoSingleton that calls StageShell's Update each frame. It also offers
 * [Button]-tagged methods for driving the running game: moving or stopping the hero, granting
 * currency, opening windows, spawning a ghost hero and casting a skill built from
 * FakeSkillBaseData. Delayed work runs through coroutines, or through Invoke with a method name
 * given as a string, so those target methods must keep their names. Several methods call a manager
 * many times and log averaged rates.
 */
using IxdeZo.Role;
using IxdeZo.Stage;
using UHUD;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;
using IxdeZo.Skill;
using IxdeZo.DataInterface;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;
using IxdeZo.Utils;
using IxdeZo;
using IxdeZo.Camera;
using IxdeZo.Lua;
using com.alriro.lib.core;
using System;
using System.IO;
using IxdeZo.Map;
using CodeStage.AntiCheat.ObscuredTypes;
using Spine.Unity;

public class FakeOutter : MonoSingleton<FakeOutter>
{
    [SerializeField]
    public GameObject testEmotionLabel;

    public RoleSkillEffect RoleSkillEffect;

    [SerializeField]
    private GameObject invadeWarn;

    [SerializeField]
    private UHUDText _hudText;

    private Action<float> _fakeProgressAction;

    /// <summary>
    /// Records only what ToggleHero last did. It starts false, so the first toggle starts the AI,
    /// and StartHeroAIInSeconds does not change it.
    /// </summary>
    private bool m_bHeroStart;
    void Start()
    {

    }

    void TestOnClick()
    {

    }

    [Button]
    void TestStopMove()
    {
        // Disabling the MoveCpt component, unlike PauseMove below, stops Unity from calling its
        // update methods until TestResumeMove enables it again.
        RoleManager.Instance.MyHero().GetComponent<MoveCpt>().enabled = false;
    }

    [Button]
    void TestPauseMove()
    {
        RoleManager.Instance.MyHero().GetComponent<MoveCpt>().PauseMove();
    }

    [Button]
    void TestSelfFight()
    {
    }

    [Button]
    void TestResumeMove()
    {
        RoleManager.Instance.MyHero().GetComponent<MoveCpt>().enabled = true;
        // Re-enables the component before resuming, which undoes either of the two stop tests.
        RoleManager.Instance.MyHero().GetComponent<MoveCpt>().ResumeMove();
    }

    public void InitStage()
    {
        // Progress reports go to OnLoadProgress, which only logs them.
        StageShell.Instance.Initialize(OnLoadProgress);
    }

    void OnLoadProgress(float progress)
    {
        Debug.Log("progress :" + progress);
    }

    void Update()
    {
        StageShell.Instance.Update();
    }

    public void StartHeroAIInSeconds(float time)
    {
        StartCoroutine(WaitToStartHeroAI(time));
    }

    /// <summary>
    /// 假的加载
    /// </summary>
    public void FakeInitilize(Action<float> onLoadProgress)
    {
        _fakeProgressAction = onLoadProgress;
        StartCoroutine(FakeLoad());
    }

    /// <summary>
    /// Reports progress from 0 to 1 over about one second of accumulated delta time, waiting for
    /// the next fixed update between reports. The clamp makes the last report exactly 1.0: steps of
    /// 0.3 report 0.3, 0.6, 0.9, then 1.0.
    /// </summary>
    IEnumerator FakeLoad()
    {
        float loadTime = 1.0f;
        float curTime = 0.0f;
        while (curTime < loadTime)
        {
            curTime += Time.deltaTime;
            if (curTime > loadTime)
                curTime = loadTime;
            if (_fakeProgressAction != null)
            {
                _fakeProgressAction(curTime);
            }
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator WaitToStartHeroAI(float time)
    {
        // WaitForSeconds counts scaled time, so SlowTime stretches this delay.
        yield return new WaitForSeconds(time);
        StageShell.Instance.StartHeroAI();
    }

    public void ResumeGameInSec(float sec)
    {
        StartCoroutine(WaitToResume(sec));
    }

    IEnumerator WaitToResume(float t)
    {
        // Time.time is scaled as well, so a lowered Time.timeScale lengthens the real wait. A
        // scale of 0 holds the wait until the scale rises again.
        float startTime = Time.time;
        while (Time.time < startTime + t)
        {
            yield return null;
        }
        StageShell.Instance.ResumeGame();
    }

    [Button]
    public void TestPopup()
    {
        Singleton<MessageManager>.Instance.CastEvent("Data", 1, 5, "successfulGuildGift");
    }

    public void ShowInvadeWarn()
    {
        invadeWarn.SetActive(true);
        invadeWarn.GetComponent<SkeletonAnimation>().Reset();
        // Invoke finds DisableWarn by its name string, so renaming that method silently stops the
        // warning from hiding after 4 seconds.
        Invoke("DisableWarn", 4.0f);
    }

    [Button]
    public void NeedDiamond()
    {
        HeroInfo info = User.Me.CurHero;
        info.Diamond += 10000;
    }

    [Button]
    public void TestEmotionLabel()
    {
        testEmotionLabel.GetComponent<UIEmotionLabel>().ShowEmotionLabel();
    }

    [Button]
    public void NeedGuildGold()
    {
        GuildDataManager datamg = Singleton<GuildDataManager>.Instance;
        datamg.MyGuildGoldNumber += 500;
    }

    [Button]
    public void TestWorldBoss()
    {
        Singleton<WorldBossManager>.Instance.GetWorldBossModuleData();
        Singleton<MMUIManager>.Instance.OpenWindow(WindowID.WorldBossWindow);
    }

    [Button]
    public void OutRandomName()
    {
        List<string> allNames = new List<string>();
        TextAsset txtAsset = Resources.Load<TextAsset>("randomNames");
        // Each line of the randomNames text asset becomes a name that must not appear in the
        // output.
        string[] ss = txtAsset.text.Split('\n');
        List<string> forbiddenList = new List<string>();
        forbiddenList = ss.ToList();
        // Keeps generating until 10000 distinct names have been collected, each at most 5
        // characters and not on the forbidden list. Rejected draws are simply retried.
        while (allNames.Count < 10000)
        {
            string name = Singleton<RandomNameManager>.Instance.GenerateARandomName();
            if (!allNames.Contains(name) && name.Length <= 5 && !forbiddenList.Contains(name))
            {
                allNames.Add(name);
                // The output file is reopened in append mode for every accepted name, so text from
                // earlier runs stays in it.
                using (StreamWriter outputFile = new StreamWriter(@"D:\10000RandomName.txt", true))
                {
                    outputFile.WriteLine(name);
                }
            }
        }
    }

    void DisableWarn()
    {
        invadeWarn.SetActive(false);
    }

    public void ToggleHero()
    {
        if (m_bHeroStart)
        {
            StageShell.Instance.StopHeroAI();
        }
        else
        {
            StageShell.Instance.StartHeroAI();
        }
        m_bHeroStart = !m_bHeroStart;
    }

    public void SlowTime(float scale, float last)
    {
        // While the game is paused the call is ignored, not queued.
        if (StageShell.Instance.GamePaused)
            return;
        Time.timeScale = scale;
        Invoke("ResetTime", last);
    }

    void ResetTime()
    {
        // If the game is paused when this timer fires, the slowed scale stays in place.
        if (StageShell.Instance.GamePaused)
            return;
        Time.timeScale = 1;
    }

    public void CameraDistortion(float time)
    {
        HeroCamera.Instance.EnableDistortion();
        // EndDistortion is called by name after the given time. Calling this again before then
        // schedules a second disable.
        Invoke("EndDistortion", time);
    }

    void EndDistortion()
    {
        HeroCamera.Instance.DisableDistortion();
    }

    [Button]
    public void TestGhostHero()
    {
        // A new FakeHeroData is made on each press, so every ghost has its own 100 life and rolls
        // its name on each read.
        IRoleBehaviorData ghostHero = new FakeHeroData();
        StageShell.Instance.AddGhostHero(ghostHero);
    }

    [Button]
    public void UseSkill()
    {
        // Wraps this component's RoleSkillEffect in fixed skill values. RoleSkillData.Init runs
        // before the data is handed to the stage.
        ISkillData skillData = new FakeSkillBaseData(RoleSkillEffect);
        RoleSkillData roleSkillData = new RoleSkillData();
        roleSkillData.Init(skillData);
        StageShell.Instance.UseHeroSkill(roleSkillData);
    }

    [Button]
    public void StartBossFight()
    {
        StageShell.Instance.StartBossFight();
    }

    [Button]
    public void ShowBuff()
    {
        // Shows RoleSkillEffect.DamageCounter as buff text anchored to the hero's transform.
        _hudText.NewBuffText(RoleSkillEffect.DamageCounter, RoleManager.Instance.MyHero().transform, 0.8f, 0.5f);
    }

    [Button]
    public void StopAI()
    {
        RoleManager.Instance.MyHero().StopAI();
    }

    [Button]
    public void StartAI()
    {
        RoleManager.Instance.MyHero().StartAI();
    }

    [Button]
    public void TestGuildWindow()
    {
        Singleton<MMUIManager>.Instance.OpenWindow(WindowID.GuildMainWindow);
    }

    [Button]
    public void PetDrawing()
    {
        // Only keys 1 to 12 are seeded, so an item id outside that range makes the indexer below
        // throw.
        Dictionary<int, int> statisticDictory = new Dictionary<int, int>();
        for (int i = 1; i <= 12; i++)
        {
            statisticDictory.Add(i, 0);
        }
        for (int i = 0; i < 100000; i++)
        {
            List<PetDrawingItemInfo> itemList = Singleton<PetDrawingManager>.Instance.PurchaseTenceTest();
            foreach (var item in itemList)
                statisticDictory[item.Id]++;
        }
        int allcount = 0;
        foreach (KeyValuePair<int, int> kv in statisticDictory)
        {
            allcount += kv.Value;
        }
        foreach (KeyValuePair<int, int> kv in statisticDictory)
        {
            string s = string.Empty;
            // Divides by the 100000 calls, not by the item count, so the value is the mean number
            // of that id per call. For example, 25000 hits gives 0.25.
            s = kv.Key.ToString() + " : " + (kv.Value * 1f / 100000).ToString();
            Debug.Log(s);
        }
    }

    [Button]
    public void RefreshGuldTask()
    {
        int sumCount = 500;
        int refreshCount = 0;
        for (int i = 0; i < sumCount; i++)
            refreshCount += Singleton<GuildTaskManager>.Instance.AutoRefreshTask();
        // Mean return value over 500 calls; a total of 100 logs 0.2.
        Debug.Log((refreshCount * 1f / sumCount).ToString());
    }

    [Button]
    public void RebornTest()
    {
        Singleton<UpgradeManager>.Instance.ShowRevivalPopup();
    }

    [Button]
    public void GeniusTenceTest()
    {
        int testTimes = 10000;
        int count = 0;
        for (int i = 0; i < testTimes; i++)
        {
            count += Singleton<GeniusStoreManager>.Instance.GoldTenceTest();
        }
        Debug.Log("在奖池次数：" + count);
        // Logs the share of the 10000 calls, after the raw total logged above.
        Debug.Log("在奖池概率：" + (count * 1f / testTimes).ToString());
    }

    [Button]
    public void OpenAdventureData()
    {
        Singleton<MMUIManager>.Instance.OpenWindow(WindowID.AdventureWindow);
    }

    [Button]
    public void ReloadLuaScripts()
    {
        LuaBehavManager.Instance.ReloadLuaScripts();
    }

}
