/*
 * Drives the on-screen feedback for one role: floating damage, heal and status text, pooled
 * particle effects, drop and pickup effects, and a cast-progress bar. Other code calls the public
 * methods with a RoleBehaviourFxEnum or skill data. One-shot effects are spawned from the
 * FxObjectLib pool and then left alone. Lasting buff visuals are tracked by two dictionaries: one
 * counts active instances of each buff kind, the other holds the single visual shown for that
 * kind. StartBuffEffect and EndBuffEffect must be called in matching pairs, because a visual is
 * recycled only when its count drops to zero. ClearAllFx uses the same counts to strip stacked
 * buffs.
 */
namespace IxdeZo.Role
{
#region Using Directives
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Linq;

using global::UnityEngine;
using global::UnityEngine.EventSystems;
using global::UnityEngine.UI;

using global::UHUD;
using global::ThinksquirrelSoftware.Utilities;
using IxdeZo.Data;
using IxdeZo.Utils;
using IxdeZo.Stage;
using IxdeZo.Skill;
using IxdeZo.Misc;
#endregion

    /// <summary>
    /// Exposes this component's public members to Lua scripts through xLua bindings, so Lua code
    /// can call these effect triggers directly.
    /// </summary>
    [XLua.LuaCallCSharp]
    public class RoleFxCpt : MonoBehaviour
    {
        /// <summary>
        /// Reference count of active buff instances per kind. For example, two overlapping stuns
        /// give Stuned a count of 2. A key is removed when its count would fall to zero, so a
        /// present key always means at least one instance is active.
        /// </summary>
        private Dictionary<RoleBehaviourFxEnum, int> behaviorFxDic = new Dictionary<RoleBehaviourFxEnum, int>();
        /// <summary>
        /// At most one spawned visual per buff kind, however many instances are stacked.
        /// Dictionary.Add in the AddFxObj methods throws on a duplicate key, so callers must check
        /// ContainsKey before spawning.
        /// </summary>
        private Dictionary<RoleBehaviourFxEnum, GameObject> behaviorFxObjDic = new Dictionary<RoleBehaviourFxEnum, GameObject>();

        private RoleCpt m_cptRoleInnder;
        /// <summary>
        /// Looked up with GetComponent on first use and cached, so RoleCpt must sit on the same
        /// GameObject as this component.
        /// </summary>
        private RoleCpt cptRole
        {
            get
            {
                if (m_cptRoleInnder == null)
                {
                    // Unity's overloaded null check also treats a destroyed component as null, so
                    // a destroyed RoleCpt would be looked up again.
                    m_cptRoleInnder = GetComponent<RoleCpt>();
                }
                return m_cptRoleInnder;
            }
        }
        private MaterialCpt _materialCpt;

        /// <summary>
        /// Shared floating-text renderer, found once in Awake and used by every text popup in this
        /// class.
        /// </summary>
        private UHUDText m_HUDText;
        /// <summary>
        /// Last spawned level-up effect, kept so a second level-up does not stack another copy
        /// while the first is still active.
        /// </summary>
        private GameObject levelupFx = null;

        /// <summary>
        /// Created lazily by ShowSkillProgressBar and only hidden afterwards, never destroyed here.
        /// HideSkillProgressBar tolerates it still being null.
        /// </summary>
        private UHUD.USkillProgressBar _skillProgressBar;

        private void Awake()
        {
            // GameObject.Find searches active objects by name only. An active object named
            // UHUDText with a UHUDText component must exist when this role wakes, or this line
            // throws.
            m_HUDText = GameObject.Find("UHUDText").GetComponent<UHUDText>();
            // May be null. Every use below checks for null before triggering the material hit
            // flash.
            _materialCpt = GetComponent<MaterialCpt>();
        }
        void Start()
        {
        }

        /// <summary>
        /// Buff文字飘出.
        /// </summary>
        public void ShowBuffHUDText(RoleSkillEffect skill)
        {
            // Forwards to the shared HUD text system with this role's transform as the anchor. The
            // two float arguments are passed through unchanged.
            m_HUDText.NewBuffText(skill, transform, 0.8f, 0.5f);
        }

        /// <summary>
        /// 技能击中.
        /// </summary>
        /// <param name="skillData"></param>
        public void SkillHitedEffect(RoleSkillData skillData)
        {
            // The skill's effect enum is the lookup key into the config table. A role can take a
            // hit from any skill that has an entry there.
            var _skillBehaviorData = Config.Instance.GetSkillBehaviorData(skillData.SkillBaseData.SkillEffect);

            if (_skillBehaviorData == null)
            {
                // A missing config entry is only logged, and no visuals play for that hit.
                Debug.LogError("Get Skill Behavior Data Failed : " + skillData.SkillBaseData.SkillEffect);
                return;
            }

            // Skills without a hit effect name skip both the particle effect and the material
            // flash below.
            if (!string.IsNullOrEmpty(_skillBehaviorData.HitFxName))
            {
                GameObject fxLinkMe = GameObjectLib<FxObjectLib>.Instance.Apply(_skillBehaviorData.HitFxName);

                // HitToBase places the effect at the role's pivot, usually the feet; otherwise it
                // goes to the RoleCpt hit anchor transform.
                if (_skillBehaviorData.HitToBase)
                {
                    fxLinkMe.transform.position = transform.position;
                }
                else
                {
                    fxLinkMe.transform.position = cptRole.HitedFxPos.position;
                }
                // Copies the role's local rotation rather than its world rotation, so the two
                // differ only if the role is parented under a rotated transform.
                fxLinkMe.transform.localRotation = cptRole.gameObject.transform.localRotation;

                if (skillData.SkillBaseData.SkillEffect == RoleSkillEffect.Gem_StarFall)
                {
                    // Only this skill's hit effect is parented to the role, so it follows a moving
                    // target. All other hit effects stay where they spawned.
                    fxLinkMe.transform.parent = transform;
                }

                if (_materialCpt != null)
                    _materialCpt.HitedFx();
            }
        }

        /// <summary>
        /// 触发只有激活一瞬间的RoleBehaviourFxEnum.
        /// </summary>
        /// <param name="buffFxEnum"></param>
        public void TriggerEffect(RoleBehaviourFxEnum buffFxEnum, float para = 0)
        {
            // Handles effects that play once with no matching end call, so nothing is recorded in
            // the buff dictionaries. para is read only by the NormalHited, CriticalHited and Heal
            // branches. Enum values with no case here do nothing.
            switch (buffFxEnum)
            {
                case RoleBehaviourFxEnum.Leech:
                    GameObject go = GameObjectLib<FxObjectLib>.Instance.Apply("LeechFx");
                    go.transform.position = transform.position;
                    // Parenting after positioning keeps the world position and makes the effect
                    // move with the role.
                    go.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Monster_LastFight:
                    GameObject go_LastFight = GameObjectLib<FxObjectLib>.Instance.Apply("Monster_BZ");
                    go_LastFight.transform.position = transform.position;
                    go_LastFight.transform.parent = transform;
                    (go_LastFight.GetComponent<AutoDestruct>()).LifeTime = 3f;
                    break;
                case RoleBehaviourFxEnum.NormalHited:
                    NormalHitedEffect(para);
                    break;
                case RoleBehaviourFxEnum.CriticalHited:
                    CriticalHitedEffect(para);
                    break;
                case RoleBehaviourFxEnum.HitMiss:
                    HitMissedEffect();
                    break;
                case RoleBehaviourFxEnum.HitAoe:
                    GameObject go_HitAoeFx = GameObjectLib<FxObjectLib>.Instance.Apply("HitAoeFx");
                    go_HitAoeFx.transform.position = transform.position;
                    // Copies the role's world facing so the area-hit effect points the same way as
                    // the role.
                    go_HitAoeFx.transform.eulerAngles = transform.eulerAngles;
                    go_HitAoeFx.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Heal:
                    HealEffect(para);
                    break;
                case RoleBehaviourFxEnum.Coin:
                    CoinFx();
                    break;
                case RoleBehaviourFxEnum.Exp:
                    ExpFx();
                    break;
                case RoleBehaviourFxEnum.Box:
                    BoxFx();
                    break;
                case RoleBehaviourFxEnum.EatExp:
                    EatExpFx();
                    break;
                case RoleBehaviourFxEnum.EatCoin:
                    EatCoinFx();
                    break;
                case RoleBehaviourFxEnum.EatBox:
                    EatBoxFx();
                    break;
                case RoleBehaviourFxEnum.LevelUp:
                    LevelUpFx();
                    break;
                case RoleBehaviourFxEnum.Teleport_Go:
                    GameObject go_Teleport_Go = GameObjectLib<FxObjectLib>.Instance.Apply("Teleport_Go");
                    go_Teleport_Go.transform.position = transform.position;
                    go_Teleport_Go.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Teleport_Reach:
                    GameObject go_Teleport_Reach = GameObjectLib<FxObjectLib>.Instance.Apply("Teleport_Reach");
                    go_Teleport_Reach.transform.position = transform.position;
                    go_Teleport_Reach.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.RebornFx:
                    GameObject go_Monster_RebornFx = GameObjectLib<FxObjectLib>.Instance.Apply("Monster_RebornFx");
                    go_Monster_RebornFx.transform.position = transform.position;
                    // Not parented, so the rebirth effect stays at the spawn point even if the
                    // role moves away.
                    break;
                case RoleBehaviourFxEnum.Monster_Brood:
                    GameObject go_Monster_Brood = GameObjectLib<FxObjectLib>.Instance.Apply("Monster_BroodFx");
                    // Also left unparented at the role's current position.
                    go_Monster_Brood.transform.position = transform.position;
                    break;
                case RoleBehaviourFxEnum.Monster_MurlocSummon:
                    GameObject go_Monster_MurlocSummonedFx = GameObjectLib<FxObjectLib>.Instance.Apply("Monster_MurlocSummonedFx");
                    go_Monster_MurlocSummonedFx.transform.position = transform.position;
                    go_Monster_MurlocSummonedFx.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Monster_Golem:
                    GameObject go_Monster_GolemFx = GameObjectLib<FxObjectLib>.Instance.Apply("Monster_GolemSummon");
                    go_Monster_GolemFx.transform.position = transform.position;
                    go_Monster_GolemFx.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Thunder:
                    GameObject go_ThunderFx = GameObjectLib<FxObjectLib>.Instance.Apply("Knight_LTZN");
                    go_ThunderFx.transform.position = transform.position;
                    // Unparented, so the effect stays where it was struck.
                    break;
                case RoleBehaviourFxEnum.Pet_Heal:
                    GameObject go_Pet_HealFx = GameObjectLib<FxObjectLib>.Instance.Apply("Pet_HealFx");
                    go_Pet_HealFx.transform.position = transform.position;
                    go_Pet_HealFx.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Gem_Sun:
                    GameObject go_Gem_Sun_Fx = GameObjectLib<FxObjectLib>.Instance.Apply("Gem_Sun_Fx");
                    go_Gem_Sun_Fx.transform.position = transform.position;
                    go_Gem_Sun_Fx.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Pet_ReduceCD:
                    GameObject go_Pet_ReduceCDFx = GameObjectLib<FxObjectLib>.Instance.Apply("Pet_PureMind_Rabbit_Fx");
                    go_Pet_ReduceCDFx.transform.position = transform.position;
                    go_Pet_ReduceCDFx.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Pet_Madness:
                    GameObject go_Pet_MadnessFx = GameObjectLib<FxObjectLib>.Instance.Apply("Pet_Madness_RedWolf_Fx");
                    // Raised half a unit above the pivot before parenting, so the offset is kept
                    // relative to the role.
                    go_Pet_MadnessFx.transform.position = transform.position + new Vector3(0, 0.5f, 0);
                    go_Pet_MadnessFx.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.Pet_LastFight:
                    GameObject go_Pet_LastFightFx = GameObjectLib<FxObjectLib>.Instance.Apply("Pet_LastFightBuff");
                    go_Pet_LastFightFx.transform.position = transform.position;
                    go_Pet_LastFightFx.transform.parent = transform;
                    break;
                case RoleBehaviourFxEnum.ChargeFinish:
                    GameObject go_ChargeFinish = GameObjectLib<FxObjectLib>.Instance.Apply("Warrior_TuciGetFx");
                    go_ChargeFinish.transform.position = transform.position;
                    go_ChargeFinish.transform.parent = transform;
                    break;
            }
        }

        /// <summary>
        /// 触发掉落特效.
        /// </summary>
        public void TriggerDropFx(EquipPos _equipPos, MatchedHeroType _heroType)
        {
            // go is assigned only for matched cases. Any other slot, or a hero type not listed
            // under Weapon and OHWeapon, spawns nothing.
            GameObject go = null;
            switch (_equipPos)
            {
                case EquipPos.Armour:
                    go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Armour");
                    // Every drop effect spawns 0.7 units above the role's pivot and is not
                    // parented, so it stays where the role stood.
                    go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                    break;
                case EquipPos.Boots:
                    go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Boots");
                    go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                    break;
                case EquipPos.Glove:
                    go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Glove");
                    go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                    break;
                case EquipPos.Helmet:
                    go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Helmet");
                    go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                    break;
                case EquipPos.Necklace:
                    go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Necklace");
                    go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                    break;
                case EquipPos.Ring:
                    go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Ring");
                    go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                    break;
                case EquipPos.Weapon:
                    // Weapon drops pick a class-specific effect name. A hero type outside these
                    // four cases spawns no effect.
                    switch (_heroType)
                    {
                        case MatchedHeroType.Archer:
                            go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Weapon_Archer");
                            go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                            break;
                        case MatchedHeroType.Knight:
                            go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Weapon_Knight");
                            go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                            break;
                        case MatchedHeroType.Mage:
                            go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Weapon_Mage");
                            go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                            break;
                        case MatchedHeroType.Warrior:
                            go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_Weapon_Warrior");
                            go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                            break;
                    }
                    break;
                case EquipPos.OHWeapon:
                    // Same per-class choice for the off-hand slot.
                    switch (_heroType)
                    {
                        case MatchedHeroType.Archer:
                            go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_OHWeapon_Archer");
                            go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                            break;
                        case MatchedHeroType.Knight:
                            go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_OHWeapon_Knight");
                            go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                            break;
                        case MatchedHeroType.Mage:
                            go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_OHWeapon_Mage");
                            go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                            break;
                        case MatchedHeroType.Warrior:
                            go = GameObjectLib<FxObjectLib>.Instance.Apply("DropItem_OHWeapon_Warrior");
                            go.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 金币掉落.
        /// </summary>
        private void CoinFx()
        {
            GameObject go_CoinFx = GameObjectLib<FxObjectLib>.Instance.Apply("Coin");
            // Adds a random offset of up to 0.2 units within a sphere, so several coins dropped by
            // one hit do not sit on exactly the same spot.
            go_CoinFx.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f) + UnityEngine.Random.insideUnitSphere * 0.2f;
        }
        /// <summary>
        /// 经验掉落.
        /// </summary>
        private void ExpFx()
        {
            GameObject go_ExpFx = GameObjectLib<FxObjectLib>.Instance.Apply("Exp");
            // Uses the same 0.2-unit random spread as coins.
            go_ExpFx.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f) + UnityEngine.Random.insideUnitSphere * 0.2f;
        }
        /// <summary>
        /// 宝箱掉落.
        /// </summary>
        private void BoxFx()
        {
            GameObject go_BoxFx = GameObjectLib<FxObjectLib>.Instance.Apply("Box");
            // Unlike coins and exp, the box has no random offset and always lands 0.7 units
            // straight above the pivot.
            go_BoxFx.transform.position = cptRole.transform.position + new Vector3(0f, 0.7f, 0f);
        }
        /// <summary>
        /// 获得特效.
        /// </summary>
        private void EatCoinFx()
        {
            GameObject go_EatCoinFx = GameObjectLib<FxObjectLib>.Instance.Apply("EatCoinFx");
            go_EatCoinFx.transform.position = cptRole.transform.position;
            // cptRole lives on this same GameObject, so parenting to it is the same as parenting
            // to this transform. The pickup effect follows the role.
            go_EatCoinFx.transform.parent = cptRole.transform;
        }
        /// <summary>
        /// 吃到经验.
        /// </summary>
        private void EatExpFx()
        {
            GameObject go_EatExpFx = GameObjectLib<FxObjectLib>.Instance.Apply("EatExpFx");
            go_EatExpFx.transform.position = cptRole.transform.position;
            go_EatExpFx.transform.parent = cptRole.transform;
        }
        /// <summary>
        /// 吃到宝箱.
        /// </summary>
        private void EatBoxFx()
        {
            GameObject go_EatBoxFx = GameObjectLib<FxObjectLib>.Instance.Apply("EatBoxFx");
            go_EatBoxFx.transform.position = cptRole.transform.position;
            go_EatBoxFx.transform.parent = cptRole.transform;
        }
        /// <summary>
        /// 升级后效果.
        /// </summary>
        private void LevelUpFx()
        {
            // Unity's implicit bool is false for a null or destroyed object. A new level-up effect
            // is spawned only if none exists or the previous one has been deactivated, for example
            // after going back to the pool.
            if (levelupFx && levelupFx.activeSelf)
            {
                return;
            }
            levelupFx = GameObjectLib<FxObjectLib>.Instance.Apply("LevelUpFx");
            levelupFx.transform.position = cptRole.transform.position;
            // Parented so the effect follows the role while it plays.
            levelupFx.transform.parent = transform;
        }

        /// <summary>
        /// 开启buff效果.
        /// </summary>
        public void StartBuffEffect(RoleBehaviourFxEnum buffFxEnum)
        {
            // The count goes up on every call, even when a visual for this kind already exists, so
            // each start needs a matching EndBuffEffect.
            AddToFxDic(buffFxEnum);
            //特效
            Config.RoleEffect behaviourFx = Config.Instance.GetRoleEffect(buffFxEnum);

            // The visual is spawned only for the first instance of a kind, or after its visual was
            // removed. A kind with no config entry is counted but shows nothing. An EffectPos
            // other than Base or Head also spawns nothing.
            if (behaviourFx != null && !behaviorFxObjDic.ContainsKey(buffFxEnum))
            {
                switch (behaviourFx.EffectPos)
                {
                    case RoleEffectPos.Base:
                        AddFxObjToBase(behaviourFx.FxObjName, buffFxEnum);
                        break;
                    case RoleEffectPos.Head:
                        AddFxObjToHead(behaviourFx.FxObjName, buffFxEnum);
                        break;
                }
            }

            switch (buffFxEnum)
            {
                case RoleBehaviourFxEnum.Stuned:
                    // Stun applies the role's stunned state on every start call. The cast bar is
                    // hidden because casting is interrupted.
                    cptRole.Stuned();
                    HideSkillProgressBar();
                    break;

            }
        }
        /// <summary>
        /// 停止buff效果.
        /// </summary>
        public void EndBuffEffect(RoleBehaviourFxEnum buffFxEnum)
        {
            // Decrements the count. Ending a kind that was never started is a no-op here.
            RemoveFromFxDic(buffFxEnum);
            //移除特效
            if (!behaviorFxDic.ContainsKey(buffFxEnum))
            {
                RemoveFxObj(buffFxEnum);
            }

            switch (buffFxEnum)
            {
                case RoleBehaviourFxEnum.Stuned:
                    // 同时存在多个眩晕buff时，只有全部消失才解除眩晕.
                    if (!behaviorFxDic.ContainsKey(buffFxEnum))
                        cptRole.StunedEnd();
                    break;
            }
        }

        /// <summary>
        /// 清除所有效果.
        /// </summary>
        public void ClearAllFx()
        {
            // Any cast in progress is also hidden when effects are cleared.
            HideSkillProgressBar();
            // Copies the keys first because EndBuffEffect removes entries from behaviorFxObjDic,
            // and changing a dictionary during a foreach over it throws InvalidOperationException.
            List<RoleBehaviourFxEnum> keyList = new List<RoleBehaviourFxEnum>();
            foreach (RoleBehaviourFxEnum key in behaviorFxObjDic.Keys)
            {
                keyList.Add(key);
            }

            // Entries whose visual is missing, inactive or an aura keep both their count and their
            // visual.
            for (int i = 0; i < keyList.Count; i++)
            {
                // Buff kinds whose name contains "Aura" are kept. Inactive or destroyed visuals
                // are also skipped. Each kept key gets EndBuffEffect until its count is gone.
                if (behaviorFxObjDic[keyList[i]] != null && behaviorFxObjDic[keyList[i]].activeSelf && !keyList[i].ToString().Contains("Aura"))
                {
                    do
                    {
                        // Each call lowers the count by one, so a kind stacked three times is
                        // ended three times. The Stuned case therefore reaches StunedEnd once its
                        // count is gone.
                        EndBuffEffect(keyList[i]);
                    } while (behaviorFxDic.ContainsKey(keyList[i]));
                }
            }
        }

        /// <summary>
        /// 显示或隐藏技能进度条.
        /// </summary>
        /// <param name="remainTime">剩余时间.</param>
        /// <param name="progress">进度.</param>
        public void ShowSkillProgressBar(float progress, float remainTime)
        {
            // The bar is requested from the shared life-bar manager on first use and reused for
            // every later cast.
            if (_skillProgressBar == null)
            {
                _skillProgressBar = MonoSingleton<UHUDLifeBar>.Instance.NewSkillProgressBar(cptRole);
            }
            // Re-activated on every call because HideSkillProgressBar only deactivates it.
            _skillProgressBar.gameObject.SetActive(true);

            _skillProgressBar.Bar.fillAmount = progress;
            // remainTime is shown with one decimal place, so 2.46 appears as 2.5s.
            _skillProgressBar.Text.text = " 吟唱: " + remainTime.ToString("0.0") + "s";

            // The bar is filled and labelled before this check, and a progress of zero or less
            // hides it straight after. The final update therefore closes the bar.
            if (progress <= 0.0f)
            {
                HideSkillProgressBar();
            }
        }

        /// <summary>
        /// 隐藏技能进度条.
        /// </summary>
        private void HideSkillProgressBar()
        {
            // Safe to call before any cast has created the bar.
            if (_skillProgressBar == null)
            {
                return;
            }
            _skillProgressBar.gameObject.SetActive(false);
        }

        /// <summary>
        /// 连段效果.
        /// </summary>
        /// <param name="_skillData"></param>
        /// <param name="_skillBehaviorData"></param>
        public void ChainFx(RoleSkillData _skillData, Config.SkillBehaviorData _skillBehaviorData)
        {
            List<RoleCpt> rolesInNear = null;
            // Fills rolesInNear with the enemies within the skill's range of this role. The chain
            // starts only if at least one is found.
            if (Singleton<RoleManager>.Instance.HasEnemyInRange(cptRole, _skillBehaviorData.SkillRange, out rolesInNear, true))
            {
                // Runs as a coroutine on this component, so it stops if this GameObject is
                // disabled or destroyed partway through the chain.
                StartCoroutine(ProcessChainFx(rolesInNear, _skillData, _skillBehaviorData));
            }
        }

        /// <summary>
        /// 处理连段效果.
        /// </summary>
        /// <returns>The chain fx.</returns>
        /// <param name="rolesInNear">Roles in near.</param>
        IEnumerator ProcessChainFx(List<RoleCpt> rolesInNear, RoleSkillData _skillData, Config.SkillBehaviorData _skillBehaviorData)
        {
            // Tracks the previous target so each link is drawn from it to the next one. The first
            // target gets no link.
            RoleCpt formerRoleCpt = null;
            // Targets are processed in list order, one every 0.1 seconds. With targets A, B and C,
            // links A–B and B–C are drawn, and hits land at 0, 0.1 and 0.2 seconds.
            foreach (RoleCpt roleCpt in rolesInNear)
            {
                if (formerRoleCpt != null)
                {
                    // The chain link effect must carry a LineRenderer. Its two points are set to
                    // the centres of the previous and current targets.
                    GameObject fxLinkMe = GameObjectLib<FxObjectLib>.Instance.Apply(_skillBehaviorData.FxName);
                    LineRenderer lRenderer = fxLinkMe.GetComponent<LineRenderer>();
                    lRenderer.SetPositions(new Vector3[] { formerRoleCpt.CenterPos, roleCpt.CenterPos });
                }

                formerRoleCpt = roleCpt;

                GameObject hitFx = GameObjectLib<FxObjectLib>.Instance.Apply(_skillBehaviorData.HitFxName);
                // The hit effect is null-checked, unlike the link effect above.
                if (hitFx != null)
                {
                    hitFx.transform.position = roleCpt.transform.position;
                    hitFx.transform.parent = roleCpt.transform;
                }

                // Sends the hit through the stage's role manager with this role as the source and
                // the current target as the receiver, so damage and on-hit effects go through the
                // normal skill path.
                Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", cptRole, roleCpt, _skillData, _skillBehaviorData.HitFxFixTime));

                yield return new WaitForSeconds(0.1f);
            }
        }

        /// <summary>
        /// Chooses the hit effect from the current hero's RoleName, not from the role being hit.
        /// Names not matched by a case fall back to the default effect.
        /// </summary>
        private GameObject GetHitEffect()
        {
            string heroName = MonoSingleton<RoleDataManager>.Instance.GiveMeAHero().RoleName;
            GameObject hitFx = null;
            switch (heroName)
            {
                case "Hero_2":
                    hitFx = GameObjectLib<FxObjectLib>.Instance.Apply("MonsterHitFx");
                    break;
                case "Hero_3":
                    hitFx = GameObjectLib<FxObjectLib>.Instance.Apply("MonsterHitFx_Acher");
                    break;
                case "Hero_4":
                    hitFx = GameObjectLib<FxObjectLib>.Instance.Apply("MonsterHitFx_Mage");
                    break;
                case "Hero_1":
                    hitFx = GameObjectLib<FxObjectLib>.Instance.Apply("MonsterHitFx");
                    break;
                default: hitFx = GameObjectLib<FxObjectLib>.Instance.Apply("MonsterHitFx");
                    break;
            }
            return hitFx;
        }
        /// <summary>
        /// 普通伤害效果.
        /// </summary>
        private void NormalHitedEffect(float damageAmount)
        {
            //四舍五入
            damageAmount = Mathf.Round(damageAmount);

            // Heroes get only the floating number, with their own size and position arguments.
            // Other roles also get a hit effect and possible drops below.
            if (cptRole.RoleBehaviorData.RoleType == RoleTypeEnum.Hero)
            {
                m_HUDText.NewText(FensaVel.UI.MMUIHelper.GetSNDisplay(damageAmount), transform, Color.white, 120, 40f, 1.0f, 0.5f, UGuidance.Up);
            }
            else
            {
                m_HUDText.NewText(FensaVel.UI.MMUIHelper.GetSNDisplay(damageAmount), transform, Color.white, 120, 60f, 0.8f, 0.5f, UGuidance.Up);
                // The hit effect is placed at the role's hit anchor and faces the same way as the
                // role.
                var hitFx = GetHitEffect();
                hitFx.transform.position = cptRole.HitedFxPos.position;
                hitFx.transform.eulerAngles = cptRole.transform.eulerAngles;
                if ((cptRole as Monster).ExtraFx == Monster.MonsterExtraFx.Coin)
                {
                    // Unity's integer Random.Range excludes the upper bound, so each normal hit on
                    // a coin-flagged monster drops 3 or 4 coins.
                    cptRole.DropCoinAndRxp(UnityEngine.Random.Range(3, 5));
                }
                else if ((cptRole as Monster).ExtraFx == Monster.MonsterExtraFx.Exp)
                {
                    // The exp-flagged case passes zero coins and 3 or 4 exp.
                    cptRole.DropCoinAndRxp(0, UnityEngine.Random.Range(3, 5));
                }
            }

            // The material hit flash plays for heroes and non-heroes alike.
            if (_materialCpt != null)
                _materialCpt.HitedFx();
        }

        /// <summary>
        /// 暴击效果.
        /// </summary>
        void CriticalHitedEffect(float damageAmount)
        {
            //四舍五入
            damageAmount = Mathf.Round(damageAmount);

            // Both branches show the same red critical text. Only non-heroes add the hit effect,
            // screen shake and drops.
            if (cptRole.RoleBehaviorData.RoleType == RoleTypeEnum.Hero)
            {
                m_HUDText.NewText("暴击" + FensaVel.UI.MMUIHelper.GetSNDisplay(damageAmount), transform, Color.red, 150, 60f, 0.8f, 0.5f, UGuidance.Up);
            }
            else
            {
                m_HUDText.NewText("暴击" + FensaVel.UI.MMUIHelper.GetSNDisplay(damageAmount), transform, Color.red, 150, 60f, 0.8f, 0.5f, UGuidance.Up);
                var hitFx = GetHitEffect();
                hitFx.transform.position = cptRole.HitedFxPos.position;
                hitFx.transform.eulerAngles = cptRole.transform.eulerAngles;

                // Critical hits on non-hero roles also shake the camera slightly.
                CameraShake.instance.DoSmallShake();
                if ((cptRole as Monster).ExtraFx == Monster.MonsterExtraFx.Coin)
                {
                    // Critical hits drop a fixed 5 instead of the random 3 or 4 from a normal hit.
                    cptRole.DropCoinAndRxp(5, 0);
                }
                else if ((cptRole as Monster).ExtraFx == Monster.MonsterExtraFx.Exp)
                {
                    cptRole.DropCoinAndRxp(0, 5);
                }
            }

            if (_materialCpt != null)
                _materialCpt.HitedFx();
        }
        /// <summary>
        /// 闪避效果.
        /// </summary>
        void HitMissedEffect()
        {
            // A dodge shows only text: no particle effect and no material flash.
            m_HUDText.NewText("闪避", transform, Color.yellow, 120, 60f, 0.8f, 0.5f, UGuidance.Up);
        }
        /// <summary>
        /// 加血效果.
        /// </summary>
        void HealEffect(float healAmount)
        {
            // The cast to int truncates instead of rounding, so a heal of 7.9 is shown as 7.
            // Damage numbers above use Mathf.Round instead.
            m_HUDText.NewText("" + (int)healAmount, transform, Color.green, 120, 60f, 0.8f, 0.5f, UGuidance.Up);
        }

        /// <summary>
        /// 为技能Dic添加.
        /// </summary>
        /// <param name="fxEnum">Fx enum.</param>
        private void AddToFxDic(RoleBehaviourFxEnum fxEnum)
        {
            // Increments the reference count for an existing key, or starts it at 1 for a new
            // kind.
            if (behaviorFxDic.ContainsKey(fxEnum))
            {
                behaviorFxDic[fxEnum]++;
            }
            else
            {
                behaviorFxDic.Add(fxEnum, 1);
            }
        }
        /// <summary>
        /// Removes the behaviour.
        /// </summary>
        /// <param name="fxEnum">Fx enum.</param>
        private void RemoveFromFxDic(RoleBehaviourFxEnum fxEnum)
        {
            // Absent keys are ignored, so extra end calls never push a count below zero.
            if (behaviorFxDic.ContainsKey(fxEnum))
            {
                if (behaviorFxDic[fxEnum] > 1)
                {
                    behaviorFxDic[fxEnum]--;
                }
                else
                {
                    // The key is removed at the last instance instead of being left at zero, which
                    // lets callers use ContainsKey as "still active".
                    behaviorFxDic.Remove(fxEnum);
                }
            }
        }

        /// <summary>
        /// 添加效果对象到头部位置.
        /// </summary>
        /// <param name="fxEnum">Fx enum.</param>
        private void AddFxObjToHead(string objName, RoleBehaviourFxEnum fxEnum)
        {
            // Large models use an effect variant with a _Large suffix when the pool has one;
            // otherwise the base name is used.
            if (cptRole.ModelSize == RoleModeSize.Large)
            {
                if (FxObjectLib.Instance.ContainsObj(objName + "_Large"))
                {
                    objName = objName + "_Large";
                }
            }
            GameObject fxObj = GameObjectLib<FxObjectLib>.Instance.Apply(objName);
            // Positioned at the head anchor and then parented, so the effect keeps that offset as
            // the role moves.
            fxObj.transform.position = cptRole.HeadPos.position;
            fxObj.transform.parent = transform;
            // The final name, including any _Large suffix, is stored on the object because
            // RemoveFxObj passes it to Recycle as the pool key.
            fxObj.name = objName;
            // Add throws if this kind already has a visual. StartBuffEffect checks for that before
            // calling here.
            behaviorFxObjDic.Add(fxEnum, fxObj);
        }
        /// <summary>
        /// 添加效果对象到底部位置.
        /// </summary>
        private void AddFxObjToBase(string objName, RoleBehaviourFxEnum fxEnum)
        {
            // Same large-model variant lookup as the head version.
            if (cptRole.ModelSize == RoleModeSize.Large)
            {
                if (FxObjectLib.Instance.ContainsObj(objName + "_Large"))
                {
                    objName = objName + "_Large";
                }
            }
            GameObject fxObj = GameObjectLib<FxObjectLib>.Instance.Apply(objName);
            // Placed at the role's pivot instead of the head anchor.
            fxObj.transform.position = transform.position;
            fxObj.transform.parent = transform;
            fxObj.name = objName;
            behaviorFxObjDic.Add(fxEnum, fxObj);
        }
        /// <summary>
        /// 从Dic中移除效果对象.
        /// </summary>
        /// <param name="fxEnum">Fx enum.</param>
        private void RemoveFxObj(RoleBehaviourFxEnum fxEnum)
        {
            if (!behaviorFxObjDic.ContainsKey(fxEnum))
            {
                return;
            }

            // Returns the visual to the pool under the name set when it was spawned, then drops it
            // from tracking. Buff counts are left to the caller.
            GameObjectLib<FxObjectLib>.Instance.Recycle(behaviorFxObjDic[fxEnum].name, behaviorFxObjDic[fxEnum]);
            behaviorFxObjDic.Remove(fxEnum);
        }
        /// <summary>
        /// 隐藏所有效果.
        /// </summary>
        public void HideAllFx()
        {
            // Moves each tracked visual 10000 units up instead of deactivating it. The visuals
            // stay active and counted, so ClearAllFx still ends them.
            foreach (GameObject go in behaviorFxObjDic.Values)
            {
                go.transform.position = new Vector3(0, 10000, 0);
            }
        }
        /// <summary>
        /// 显示所有效果.
        /// </summary>
        public void ShowAllFx()
        {
            // Every visual, head-anchored ones included, is placed back at the role's pivot
            // position.
            foreach (GameObject go in behaviorFxObjDic.Values)
            {
                go.transform.position = transform.position;
            }
        }
        
    }
}
