/*
 * Runs the adventure fight popup. The normal or paid auto-win button gets a fight result from
 * AdvEventManager, starts both fighter panels draining, and settles the reward and event right
 * away. When either panel's bar empties it casts StopFight on the Adventure channel, and
 * DataEventHandler then stops both panels, closes the window, shows the cached reward and asks for
 * the next event if any are queued. The hero animations are created once in OnInitialize, while
 * labels and bars are reset on each open. _isFighting blocks starting a second fight or closing
 * mid-fight.
 */
using System.Collections;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using FensaVel.UI;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    [Hotfix]
    public class AdvFightPopupUI : MMUIBaseWindow
    {
        /// <summary>
        /// Hero prefabs indexed from zero. CreateMe uses hero ID minus one and the opponent takes
        /// index 0 to 3, so at least four entries are needed.
        /// </summary>
        [SerializeField]
        private SkeletonAnimation[] _heros;

        private SkeletonAnimation _me;
        private SkeletonAnimation _op;

        private AdvFightModel _fightModel_me;
        private AdvFightModel _fightModel_op;
        private GameObject _btn_fight;
        private GameObject _btn_fight_win;
        private GameObject _btn_close;

        private UILabel _autoWinPrice;

        /// <summary>
        /// Set in Fight and read when StopFight arrives; the reward is decided at fight start, not
        /// at the end.
        /// </summary>
        private FightResult _fightResult;
        private CommonRewardData _cachedReward;
        private CachedAdvEvent _cachedEvent;

        /// <summary>
        /// Set in Fight and cleared only by the StopFight handler.
        /// </summary>
        private bool _isFighting;

        public override void LoadContent()
        {
            base.LoadContent();

            _fightModel_me = this.gameObject.FindDeepChild<AdvFightModel>("me");
            _fightModel_op = this.gameObject.FindDeepChild<AdvFightModel>("opponent");
            _btn_fight = this.gameObject.FindDeepChild("btn_fight").gameObject;
            _btn_fight_win = this.gameObject.FindDeepChild("btn_autoWin").gameObject;
            _btn_close = this.gameObject.FindDeepChild("btn_close").gameObject;

            // Looked up under the auto-win button rather than the window root.
            _autoWinPrice = _btn_fight_win.FindDeepChild<UILabel>("valueLabel");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            UIEventListener.Get(_btn_fight).onClick = NormalFight;
            UIEventListener.Get(_btn_fight_win).onClick = AutoWinFight;
            UIEventListener.Get(_btn_close).onClick = Close;

            // The price label is written once at initialization, not on each open.
            _autoWinPrice.text = UniData.Instance.AdvAutuWinPrice.ToString();

            CreateMe();
            CreateRandomOp();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            ResetToBegining();
            // Because of the as cast, a missing or differently typed entry leaves this null.
            _cachedEvent = hash["CachedEvent"] as CachedAdvEvent;
        }

        public override void InitEventListener()
        {
            Singleton<MessageManager>.Instance.AddListener(DataEventHandler, "Adventure");
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(DataEventHandler, "Adventure");
            base.OnDestroy();
        }

        private void DataEventHandler(string key, Hashtable hash)
        {
            // Either panel may raise this; stopping both here halts the bar that has not yet
            // emptied.
            if (key == "StopFight")
            {
                _isFighting = false;
                _fightModel_me.StopFighting();
                _fightModel_op.StopFighting();

                // The window closes before the reward popup is shown.
                Singleton<MMUIManager>.Instance.CloseWindow("AdvFightPopup");
                RewardHelper.ShowCommonRewardPopup(new[] { _cachedReward });

                // Chains to NextEvent only while queued events remain.
                if (Singleton<AdventureManager>.Instance.CachedEventList.Count > 0)
                {
                    Singleton<MessageManager>.Instance.CastEvent("Adventure", "NextEvent");
                }

                SetHeroAnimation(_me, "idle");
                SetHeroAnimation(_op, "idle");
            }
        }

        private void ResetToBegining()
        {
            // The opponent's name and power stay hidden until a fight starts.
            _fightModel_me.SetModelData(User.Me.CurHero.UserHeroName, User.Me.CurHero.TotalPower.ToString());
            _fightModel_op.SetModelData("神秘对手", "??????");

            _fightModel_me.ResetBloodHud();
            _fightModel_op.ResetBloodHud();
        }
        
        private void NormalFight(GameObject btn)
        {
            if (_isFighting)
            {
                MessageHelper.ShowShortMessage("正在战斗中");
                return;
            }

            // false requests a normal result; AutoWinFight passes true after paying.
            _fightResult = Singleton<AdvEventManager>.Instance.GetRandomFightResult((int)User.Me.CurHero.TotalPower, false);

            Fight();
        }

        private void AutoWinFight(GameObject btn)
        {
            if (_isFighting)
            {
                MessageHelper.ShowShortMessage("正在战斗中");
                return;
            }

            // Diamonds are checked and deducted before the result is requested.
            if (User.Me.CurHero.Diamond < UniData.Instance.AdvAutuWinPrice)
            {
                MessageHelper.ShowShortMessage("元宝不足!");
                return;
            }

            User.Me.CurHero.Diamond -= (ObscuredInt)UniData.Instance.AdvAutuWinPrice;

            _fightResult = Singleton<AdvEventManager>.Instance.GetRandomFightResult((int)User.Me.CurHero.TotalPower, true);

            Fight();
        }

        private void Fight()
        {
            SetHeroAnimation(_me, "attack");
            SetHeroAnimation(_op, "attack");

            _fightModel_me.SetModelData(User.Me.CurHero.UserHeroName, User.Me.CurHero.TotalPower.ToString());
            _fightModel_op.SetModelData("神秘对手", _fightResult.OpFightPower.ToString());

            // My bar drains at rate 1 and empties in 2 seconds. The opponent's bar uses
            // OpLoseRate, so with 0.5 it would take 4 seconds; my bar would empty first and end
            // the fight.
            _fightModel_me.StartFight(1);
            _fightModel_op.StartFight(_fightResult.OpLoseRate);

            _isFighting = true;

            // Reward and event completion are committed here at fight start; the panels only
            // animate the outcome.
            _cachedReward = Singleton<AdventureManager>.Instance.CheckFightReward(_fightResult);
            Singleton<AdventureManager>.Instance.FinishEvent(_cachedEvent);
        }

        private void Close(GameObject btn)
        {
            if (_isFighting)
            {
                MessageHelper.ShowShortMessage("战斗中，请稍后!");
                return;
            }

            Singleton<MMUIManager>.Instance.CloseWindow("AdvFightPopup");
            // Listeners on the Adventure channel refresh the cached events after this close.
            Singleton<MessageManager>.Instance.CastEvent("Adventure", "RefreshCachedEvents");
        }

        private void CreateMe()
        {
            // Hero IDs are treated as one-based, so ID 1 maps to _heros[0].
            int id = User.Me.CurHero.ID - 1;

            _me = Instantiate(_heros[id]);
            _me.GetComponent<SpineRenderModifier>().TargetPanel = this.Panel;
            _me.transform.SetParent(_fightModel_me.transform);
            _me.transform.localPosition = new Vector3(-170, -185, 0);
            _me.transform.localScale = new Vector3(100, 100, 100);

            SetHeroAnimation(_me, "idle");
        }

        private void CreateRandomOp()
        {
            // Integer Random.Range excludes its upper bound, giving an index from 0 to 3.
            int id = Random.Range(0, 4);

            _op = Instantiate(_heros[id]);
            _op.GetComponent<SpineRenderModifier>().TargetPanel = this.Panel;
            _op.transform.SetParent(_fightModel_op.transform);
            _op.transform.localPosition = new Vector3(179, -185, 0);
            // Rotated 180 degrees on Y so the opponent faces the player's hero.
            _op.transform.localRotation = Quaternion.Euler(0, 180, 0);
            _op.transform.localScale = new Vector3(100, 100, 100);

            SetHeroAnimation(_op, "idle");
        }

        private void SetHeroAnimation(SkeletonAnimation ani, string aniName)
        {
            // Reset clears the current state before the looping animation is set on track 0.
            ani.Reset();
            ani.state.SetAnimation(0, aniName, true);
        }
    }
}
