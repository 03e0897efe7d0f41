/*
 * A test component that plays the hero's cast animation. When SkillEffect is called, it spawns a
 * hero effect, waits 0.1 seconds, then spawns a target effect at each enemy transform.
 * SkillTestData only holds loose per-skill test values on its own object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.alriro.lib.core;
using IxdeZo.Animation;

using IxdeZo.Data;
using IxdeZo.Skill;
using IxdeZo.UI;
using IxdeZo.Utils;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class SkillTestData : MonoBehaviour
{
    public string SkillName;
    public float testData1;
    public Vector3 colliderBox;
}

public class SkillTestMenu : MonoBehaviour
{
    /// <summary>
    /// Chooses the branch in ProcessSkillEffect. All four listed names spawn the same pattern, and
    /// any other value spawns nothing.
    /// </summary>
    public TestSkillName SkillName;

    [SerializeField]
    private AnimationCpt _animationCpt;
    [SerializeField]
    private Transform hero;
    /// <summary>
    /// Each entry gets one MonsterFx copy per SkillEffect call.
    /// </summary>
    [SerializeField]
    private Transform[] enemy;

    [SerializeField]
    private GameObject HeroFx;
    [SerializeField]
    private GameObject MonsterFx;
    void Start()
    {

    }

    public void ClickTest()
    {
        Debug.Log("dsdsdddd");
    }


    [Button]
    public void PlaySkill()
    {
        // Triggers the Cast animation only; effects are spawned separately through SkillEffect.
        _animationCpt.TriggerAnimation(AnimationTypeEnum.Cast, 1, 1f);
    }

    public void SkillEffect()
    {
        StartCoroutine(ProcessSkillEffect());
    }

    /// <summary>
    /// The 0.1 second wait uses scaled time. Spawned effect objects are not destroyed by this
    /// coroutine.
    /// </summary>
    IEnumerator ProcessSkillEffect()
    {
        switch (SkillName)
        {
            case TestSkillName.ChengJieZhiGuang:
                Instantiate(HeroFx, hero.position, Quaternion.identity);
                yield return new WaitForSeconds(0.1f);
                foreach (var item in enemy)
                {
                    Instantiate(MonsterFx, item.position, Quaternion.identity);
                }
                break;
            case TestSkillName.YunShiShu:
                Instantiate(HeroFx, hero.position, Quaternion.identity);
                yield return new WaitForSeconds(0.1f);
                foreach (var item in enemy)
                {
                    Instantiate(MonsterFx, item.position, Quaternion.identity);
                }
                break;
            case TestSkillName.JianYu:
                Instantiate(HeroFx, hero.position, Quaternion.identity);
                yield return new WaitForSeconds(0.1f);
                foreach (var item in enemy)
                {
                    Instantiate(MonsterFx, item.position, Quaternion.identity);
                }
                break;
            case TestSkillName.XuanFengZhuan:
                Instantiate(HeroFx, hero.position, Quaternion.identity);
                yield return new WaitForSeconds(0.1f);
                foreach (var item in enemy)
                {
                    Instantiate(MonsterFx, item.position, Quaternion.identity);
                }
                break;
        }
    }
}
