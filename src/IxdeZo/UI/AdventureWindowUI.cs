/*
 * Runs the adventure board screen, where dice throws move a hero along a map and a step strip.
 * LoadContent finds each widget by child name. OnInitialize wires the buttons and spawns two hero
 * Spine copies, and OnWindowOpen rebuilds everything from AdventureManager. Buttons only request
 * throws or purchases. Results come back as "Adventure" messages to DataEventHandler, which plays
 * the dice animation, moves both controllers, and on walk-down opens reward or event popups before
 * calling CheckEnd. _curMovingStatus is set when a throw message arrives and is read by
 * JumpWalking. RefreshUI animates the hero copies, so CreateHeroSpine must run before it.
 */
#region using
using System.Collections;
using FensaVel.UI;
using System;
using IxdeZo.Data;
using XLua;
using com.alriro.lib.core;
using CodeStage.AntiCheat.ObscuredTypes;
using FensaVel.Helper;
using FensaVel;
using UnityEngine;
#endregion

namespace IxdeZo.UI
{
    [Hotfix]
    [LuaCallCSharp]
    public class AdventureWindowUI : MMUIBaseWindow
    {
        #region 重载
        public AdventureWindowUI()
            : base()
        {
        }

        /// <summary>
        /// Caches every widget by searching the hierarchy for fixed child names. Later methods use
        /// these fields with no null checks, so each named child must exist in the window prefab.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();
            _mapController = MMUIHelper.FindDeepChild<MapMoveController>(this.gameObject, "backMap");
            _stepController = MMUIHelper.FindDeepChild<StepGridController>(this.gameObject, "walkRoad");
            _diceAniController = MMUIHelper.FindDeepChild<DiceAniController>(this.gameObject, "diceAniController");
            _btn_SingleThrow = MMUIHelper.FindDeepChild(this.gameObject, "btn_diceOnce").gameObject;
            _btn_TenThrow = MMUIHelper.FindDeepChild(this.gameObject, "btn_diceTence").gameObject;
            _btn_SpecialThrow = MMUIHelper.FindDeepChild(this.gameObject, "btn_speDice").gameObject;
            _mapFillProgress = MMUIHelper.FindDeepChild(this.gameObject, "mapFillProgress");
            _label_progress = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_mapProgress");
            _label_recover = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_recover");
            _label_times = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_times");
            _label_mapName = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_mapName");
            _btn_cachedEvents = MMUIHelper.FindDeepChild(this.gameObject, "cachedEvents").gameObject;
            // The count label is searched under the cached-events button rather than the whole
            // window, just as the jump button is searched under the walking mask and the full-ball
            // effect under the right ball.
            _label_cacheEventsNum = MMUIHelper.FindDeepChild<UILabel>(_btn_cachedEvents, "num");
            _walkingMask = MMUIHelper.FindDeepChild(this.gameObject, "walkingMask").gameObject;
            _btn_jump = MMUIHelper.FindDeepChild(_walkingMask, "jump").gameObject;
            _btn_back = MMUIHelper.FindDeepChild(this.gameObject, "btn_back").gameObject;
            _btn_checkTotem = MMUIHelper.FindDeepChild(this.gameObject, "btn_checkTotem").gameObject;
            _rightDragonBall = MMUIHelper.FindDeepChild(this.gameObject, "rightBall");
            _fullDragonBallEffect = MMUIHelper.FindDeepChild(_rightDragonBall.gameObject, "TB_03").gameObject;
            _leftBallParent = MMUIHelper.FindDeepChild(this.gameObject, "leftGrid");
            _changeMask = MMUIHelper.FindDeepChild(this.gameObject, "changeMask").gameObject;
            _throwTimeToday = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_throwTimeToday");
            _label_specialPrice = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_specialPrice");
            _rulePage = MMUIHelper.FindDeepChild(this.gameObject, "rulePage").gameObject;
            _btn_rule = MMUIHelper.FindDeepChild(this.gameObject, "btn_rule").gameObject;
        }

        /// <summary>
        /// Handlers are assigned with "=", so re-running this replaces the click handlers instead
        /// of stacking them. CreateHeroSpine runs here so both hero copies exist before any
        /// RefreshUI.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            //listener
            UIEventListener.Get(_btn_SingleThrow).onClick = SingleThrow;
            UIEventListener.Get(_btn_TenThrow).onClick = TenThrow;
            UIEventListener.Get(_btn_SpecialThrow).onClick = SpecialThrow;
            UIEventListener.Get(_btn_cachedEvents).onClick = OpenCachedEvent;
            UIEventListener.Get(_btn_jump).onClick = JumpWalking;
            UIEventListener.Get(_btn_back).onClick = Back;
            UIEventListener.Get(_btn_checkTotem).onClick = CheckTotem;
            UIEventListener.Get(_rightDragonBall.gameObject).onClick = DragonWish;
            UIEventListener.Get(_btn_rule).onClick = OpenRulePage;

            CreateHeroSpine();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {            
            base.OnWindowOpen(hash, windowInfoData);
            RefreshUI();
            // Both overlays are hidden after the refresh, so a window reopened during a walk or a
            // map change starts with neither mask shown.
            _walkingMask.SetActive(false);
            _changeMask.SetActive(false);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Rebuilds the screen from AdventureManager and UniData. It resets both heroes to idle,
        /// snaps both controllers to the stored location and redraws every label. It is called on
        /// open, when a walk is skipped, midway through a map change and after a throw purchase.
        /// </summary>
        public void RefreshUI()
        {
            SetHeroAnimation(_heroInMap, "idle");
            SetHeroAnimation(_heroInStep, "idle");
            _stepController.RefreshLocation();
            _mapController.RefreshLocation();
            _mapController.SetMapBg(AdventureManager.Instance.CurMap.MapBgName);
            RefreshTempProgress(AdventureManager.Instance.CurGridId);
            RefreshThrowInfo();
            RefreshCachedEventInfo();
            RefreshDragonBalls();
            _label_mapName.text = AdventureManager.Instance.CurMap.MapName;
            _label_specialPrice.text = UniData.Instance.SpecialThrowPrice.ToString();
            // The strip width comes from the same UIAdjust pair style used for the hero offsets,
            // so the strip and the hero positions scale together.
            _stepController.GetComponent<UISprite>().width = (int)UIAdjust.GetAdjustValue(720, 960);
		}
		#endregion

		#region Private Method
		private void RefreshMapTex(int mapId)
		{
            
		}

        /// <summary>
        /// Treats grid as a percentage of the map. For grid 37 the bar's x scale becomes 0.37 and
        /// {0:0%} formats 0.37 as "37%". Values above 100 stretch the bar past full width.
        /// </summary>
        private void RefreshTempProgress(int grid)
        {
            _mapFillProgress.localScale = new Vector3((float)grid / 100, 1, 1);
            _label_progress.text = "进度:" + string.Format("{0:0%}", (float)grid / 100);
        }

        private void RefreshThrowInfo()
        {
            // The recover countdown is the counter value truncated to int. The label is hidden
            // while the throw count is full.
            _label_recover.text = MMUIHelper.GetRecoverString((int)AdventureManager.Instance.ThrowCounter.CurValue) + "后增加";

            _label_recover.gameObject.SetActive(!AdventureManager.Instance.IsThrowTimeFull);
            _label_times.text = AdventureManager.Instance.LeftThrowTime.ToString() + "/" + UniData.Instance.MaxThrowTime;

            _throwTimeToday.text = AdventureManager.Instance.ThrowTimeToday + "/10";

            // The height is reset to 30 on every call so the label returns to normal after it has
            // shown the text state. For example, 4 throws today shows "4/10", and 10 or more
            // switches to the text with height 20.
            _throwTimeToday.GetComponent<UILabel>().height = 30;
            if (AdventureManager.Instance.ThrowTimeToday >= 10)
            {
                _throwTimeToday.text = "今日已领";
                _throwTimeToday.GetComponent<UILabel>().height = 20;
            }
        }


        private void RefreshCachedEventInfo()
        {
            // The button hides at zero, but the number is still written so it is current when the
            // button shows again.
            var count = AdventureManager.Instance.CachedEventList.Count;
            _btn_cachedEvents.SetActive(count > 0);
            _label_cacheEventsNum.text = count.ToString();
        }

        private void RefreshDragonBalls()
        {
            // Marks collected balls by sprite depth: children with an index below DragonBallNum
            // get depth 15 and the rest get 5. With 3 balls and 7 children, children 0 to 2 get 15
            // and children 3 to 6 get 5.
            for (int i = 0; i < _leftBallParent.childCount; i++)
            {
                if(i < AdventureManager.Instance.DragonBallNum)
                {
                    _leftBallParent.GetChild(i).GetComponent<UISprite>().depth = 15;
                }
                else
                {
                    _leftBallParent.GetChild(i).GetComponent<UISprite>().depth = 5;
                }
            }

            // Uses the same threshold of 7 that DragonWish checks before opening the wish popup.
            _fullDragonBallEffect.SetActive(AdventureManager.Instance.DragonBallNum >= 7);
        }

        private void CreateHeroSpine()
        {              
            // Hero IDs start at 1, so ID 1 selects _heros[0]. The ID must lie between 1 and
            // _heros.Length.
            var index = User.Me.CurHero.ID - 1;
            _heroInMap = UnityEngine.Object.Instantiate(_heros[index]);
            _heroInStep = UnityEngine.Object.Instantiate(_heros[index]);

            // Both copies render against this window's Panel. The map copy sits under the map
            // controller at scale 100, and the step copy sits under the step controller at scale
            // 80, so each moves with its own controller.
            _heroInMap.GetComponent<SpineRenderModifier>().TargetPanel = Panel;
            _heroInMap.transform.SetParent(_mapController.transform);
            _heroInMap.transform.localPosition = new Vector3(UIAdjust.GetAdjustValue(-280, -400), -40, 0);
            _heroInMap.transform.localScale = new Vector3(100, 100, 100);

            _heroInStep.GetComponent<SpineRenderModifier>().TargetPanel = Panel;
            _heroInStep.transform.SetParent(_stepController.transform);
            _heroInStep.transform.localPosition = new Vector3(UIAdjust.GetAdjustValue(-300, -420), -46, 0);
            _heroInStep.transform.localScale = new Vector3(80, 80, 80);
        }
        #endregion

        #region Data Listener
        public override void InitEventListener()
        {
            // Must be paired with RemoveEventListener using the same handler and channel, or a
            // closed window keeps receiving messages.
            MessageManager.Instance.AddListener(DataEventHandler, "Adventure");
        }

        public override void RemoveEventListener()
        {
            MessageManager.Instance.RemoveListener(DataEventHandler, "Adventure");
        }

        /// <summary>
        /// Dispatches on the message key. Keys not listed here are ignored.
        /// </summary>
        private void DataEventHandler(string key, Hashtable hash)
        {
            if(key == "UpdateRecoverTime")
            {
                RefreshThrowInfo();
            }
            else if(key == "SingleThrow")
            {
                // The mode is recorded before the animation starts so JumpWalking can open the
                // matching result popup if the player skips the walk.
                _curMovingStatus = MovingStatus.SingleMoving;
                RefreshThrowInfo();
                // The manager has already cached the single result before sending this message.
                // The same moveNum drives both controllers so the map and the strip stay in step.
                var moveNum = AdventureManager.Instance.CachedSingleResult.DiceNum;
                // Movement, the walking mask and the walk animation start only in the dice
                // animation's completion callback.
                _diceAniController.PerformSingleAni(moveNum, () =>
                {
                    _mapController.Move(moveNum);
                    _stepController.Move(moveNum);
                    _walkingMask.SetActive(true);
                    SetHeroAnimation(_heroInMap, "walk");
                    SetHeroAnimation(_heroInStep, "walk");
                });
            }
            else if (key == "TenThrow")
            {
                _curMovingStatus = MovingStatus.TenMoving;
                RefreshThrowInfo();
                // The same list of ten results goes to the dice animation and to both controllers.
                var moveNumResults = AdventureManager.Instance.GetTenThrowNums();
                _diceAniController.PerformTenAni(moveNumResults, () =>
                {
                    _mapController.Move(moveNumResults);
                    _stepController.Move(moveNumResults);
                    _walkingMask.SetActive(true);
                    SetHeroAnimation(_heroInMap, "walk");
                    SetHeroAnimation(_heroInStep, "walk");
                });
            }
            else if(key == "SingleWalkDown")
            {
                // Ends a single walk. The heroes go idle and the mask hides, then the result is
                // shown, and only after that does the manager check for the end.
                SetHeroAnimation(_heroInMap, "idle");
                SetHeroAnimation(_heroInStep, "idle");
                _walkingMask.SetActive(false);
                HandleCheckSingle();
                AdventureManager.Instance.CheckEnd();
            }
            else if(key == "CheckTen")
            {
                var index = (int)hash["Index"];
                var result = AdventureManager.Instance.CachedTenResultList[index];
            }
            else if(key == "RefreshTempProgress")
            {
                // The hash must carry a boxed int under "TempGrid", or the unboxing cast fails.
                var temp = (int)hash["TempGrid"];
                RefreshTempProgress(temp);
            }
            else if (key == "RefreshCachedEvents")
            {
                RefreshCachedEventInfo();
            }
            else if(key == "TenThrowWalkDown")
            {
                // Ends a ten-throw walk with the aggregate reward popup instead of a single
                // result.
                SetHeroAnimation(_heroInMap, "idle");
                SetHeroAnimation(_heroInStep, "idle");
                _walkingMask.SetActive(false);
                MMUIManager.Instance.OpenWindow("AdvTenRewardPopup");                
                AdventureManager.Instance.CheckEnd();
            }
            else if(key == "NextEvent")
            {
                MMUIManager.Instance.OpenWindow("AdvTenRewardPopup");
            }
            else if(key == "GetDragonBall")
            {
                // After the gain, DragonBallNum names the new ball's child, so a count of 4 adds
                // effects to "ball4".
                PlayGetBallEffect((int)AdventureManager.Instance.DragonBallNum);
                RefreshDragonBalls();
            }
            else if(key == "GotoNextMap")
            {
                PlayChangeMapAnimation();
            }
            else if(key == "DragonWishOver")
            {
                RefreshDragonBalls();
            }
            else if(key == "RecoverThrowTime")
            {
                // A full refresh follows a purchase because the throw count, the recover label and
                // the prices can all change.
                MessageHelper.ShowShortMessage("购买成功!");
                RefreshUI();
            }
        }
        #endregion

        #region 按钮事件
        [Button]
        private void Test()
        {
            AdventureManager.Instance.SingleThrow();
        }

        [Button]
        void TestGroup()
        {
            AdventureManager.Instance.TenThrow(10);
        }

        [Button]
        void TestReset()
        {
            AdventureManager.Instance.CurGridId = (ObscuredInt)1;
        }

        void SingleThrow(GameObject btn)
        {
            // Pending events need confirmation first. The server is called only when throws
            // remain, and the result arrives later as a "SingleThrow" message.
            CheckCachedEvents(() =>
            {
                if (AdventureManager.Instance.LeftThrowTime > 0)
                {
                    AdventureManager.Instance.Server_SingleThrow();
                }
                else
                {
                    OpenBuyTimePage();
                }
            });
        }

        void TenThrow(GameObject btn)
        {
            // Follows the same sequence as SingleThrow, and the result arrives as a "TenThrow"
            // message.
            CheckCachedEvents(() =>
            {
                if (AdventureManager.Instance.LeftThrowTime > 0)
                {
                    AdventureManager.Instance.Server_TenThrow();
                }
                else
                {
                    OpenBuyTimePage();
                }
            });       
        }

        private void SpecialThrow(GameObject btn)
        {
            // The diamond check comes before any popup, so a player who cannot pay sees only the
            // short message.
            if (User.Me.CurHero.Diamond < UniData.Instance.SpecialThrowPrice)
            {
                MessageHelper.ShowShortMessage("元宝不足");
                return;
            }

            CheckCachedEvents(() =>
            {
                if (AdventureManager.Instance.LeftThrowTime > 0)
                {
                    // This only shows the special dice. No server call is made here.
                    _diceAniController.ShowSpecialDice();
                }
                else
                {
                    OpenBuyTimePage();
                }
            });    
        }

        void OpenCachedEvent(GameObject btn)
        {
            var events = AdventureManager.Instance.CachedEventList;
            // Exactly one event opens its own popup directly, and any other count opens the
            // aggregate popup. The button is hidden at zero, so in practice this means two or
            // more.
            if(events.Count == 1)
            {
                HandleSingleCachedEvent(events[0]);
            }
            else
            {
                MMUIManager.Instance.OpenWindow("AdvTenRewardPopup");
            }
        }

        void HandleSingleCachedEvent(CachedAdvEvent cachedEvent)        
        {
            // Business, fight and question grids open their own popups with the cached event. The
            // six totem grid types share TotemPopup with the hero's totem entry of the same type.
            // Other grid types open nothing.
            switch (cachedEvent.GridType)
            {
                case AdvGridType.Businessman:
                    MMUIManager.Instance.OpenWindow("AdvBusinessPopup", MMUIHelper.Hash("CachedEvent", cachedEvent));
                    break;

                case AdvGridType.Fight:
                    MMUIManager.Instance.OpenWindow("AdvFightPopup", MMUIHelper.Hash("CachedEvent", cachedEvent));
                    break;

                case AdvGridType.Question:
                    MMUIManager.Instance.OpenWindow("QuestionPopup", MMUIHelper.Hash("QuestionInfo", cachedEvent.CachedQuestionInfo, "CachedEvent", cachedEvent));
                    break;

                case AdvGridType.Totem_HP:
                case AdvGridType.Totem_Attack:
                case AdvGridType.Totem_Hit:
                case AdvGridType.Totem_Dodge:
                case AdvGridType.Totem_Critical:
                case AdvGridType.Totem_Tenacity:
                    var totem = User.Me.CurHero.MyTotemInfo.Find(t => t.GridType == cachedEvent.GridType);
                    MMUIManager.Instance.OpenWindow("TotemPopup", MMUIHelper.Hash("TotemInfo", totem));
                    break;
            }
        }
        
        /// <summary>
        /// Skips the walk animation. RefreshUI snaps both controllers to the manager's current
        /// location, and then the same follow-up as the walk-down messages runs. Before any throw,
        /// _curMovingStatus holds its default SingleMoving.
        /// </summary>
        void JumpWalking(GameObject btn)
        {
            RefreshUI();
            _walkingMask.SetActive(false);
            if (_curMovingStatus == MovingStatus.SingleMoving)
            {
                HandleCheckSingle();
            }
            else if (_curMovingStatus == MovingStatus.TenMoving)
            {
                MMUIManager.Instance.OpenWindow("AdvTenRewardPopup");
            }
            AdventureManager.Instance.CheckEnd();
        }

        void Back(GameObject btn)
        {
            MMUIManager.Instance.OpenWindow("CastleWindow");
        }

        void CheckTotem(GameObject btn)
        {
            MMUIManager.Instance.OpenWindow("AdvCheckTotemPopup");
        }

        void DragonWish(GameObject btn)
        {
            // Seven balls are needed for a wish, the same count that lights the full-ball effect.
            if (AdventureManager.Instance.DragonBallNum >= 7)
            {
                MMUIManager.Instance.OpenWindow("DragonWishPopup");
            }
            else
            {
                MessageHelper.ShowShortMessage("集齐7颗宝珠可以获得一个许愿的机会！");
            }
        }

        void OpenRulePage(GameObject btn)
        {
            _rulePage.SetActive(true);
        }
        #endregion

        #region 结果弹窗相关
        void HandleCheckSingle()
        {
            // A normal result shows its reward popup when one exists. A special result requires
            // the manager to have placed its event at index 0 of CachedEventList.
            var result = AdventureManager.Instance.CachedSingleResult;
            if (!result.IsSpecial)
            {
                if (result.CachedReward != null)
                {
                    RewardHelper.ShowCommonRewardPopup(result.CachedReward);
                }
            }
            else
            {
                HandleSingleCachedEvent(AdventureManager.Instance.CachedEventList[0]);               
            }
        }
        #endregion

        #region Utils
        /// <summary>
        /// 检查有无未完成的事件,有则弹出提示窗，没有则直接投掷
        /// </summary>
        void CheckCachedEvents(Action yesAction)
        {
            // With pending events, yesAction runs only if the player confirms the popup. Declining
            // does nothing further here. With no pending events, yesAction runs immediately.
            if (AdventureManager.Instance.CachedEventList.Count > 0)
            {
                var action_yes = new Action(() =>
                {
                    if (yesAction != null)
                    {
                        yesAction();
                    }
                });
                MMUIManager.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash("content", "继续投掷会清空未完成的事件，确定要继续吗？", "action_yes", action_yes));
            }
            else
            {
                if (yesAction != null)
                {
                    yesAction();
                }
            }
        }

        void SetHeroAnimation(SkeletonAnimation ani, string aniName)
        {
            // Reset clears the current state before the named animation is set looping on track 0,
            // so switching between idle and walk always starts cleanly.
            ani.Reset();
            ani.state.SetAnimation(0, aniName, true);
        }

        void PlayGetBallEffect(int ballId)
        {
            // Two new instances are created on each call and are not destroyed here. Each effect's
            // RenderQueueModifier is pointed at the widget it is parented to.
            var targetParent = _leftBallParent.FindChild("ball"+ballId);
            var effect = UnityEngine.Object.Instantiate(_leftBallEffect);
            effect.SetParent(targetParent);
            effect.localPosition = Vector3.zero;
            effect.localScale = Vector3.one;
            effect.GetComponentInChildren<RenderQueueModifier>().m_target = targetParent.GetComponent<UIWidget>();

            var effect2 = UnityEngine.Object.Instantiate(_singleEffect);
            effect2.SetParent(_rightDragonBall);
            effect2.localPosition = Vector3.zero;
            effect2.localScale = Vector3.one;
            effect2.GetComponentInChildren<RenderQueueModifier>().m_target = _rightDragonBall.GetComponent<UIWidget>();
        }

        void PlayChangeMapAnimation()
        {
            // The fade tween is rewound so it replays on every map change.
            _changeMask.GetComponent<TweenAlpha>().ResetToBeginning();
            _changeMask.SetActive(true);
            // Counts down from 2. At 1, RefreshUI runs while the mask is still shown, and at 0 the
            // mask hides. The event list is cleared first so only these two events fire.
            var timer = TimeCounter.NewCounter(CounterTypeEnum.Down);
            timer.ClearEventList();
            timer.SetValue(2);
            timer.AddCounterEvent(1, () =>
            {
                RefreshUI();
            },false);
            timer.AddCounterEvent(0, () =>
            {
                _changeMask.SetActive(false);
            }, true);
            timer.Start();
        }

        void OpenBuyTimePage()
        {
            // Remaining purchases are the privilege limit minus today's recoveries. A limit of 5
            // with 2 used shows "3" in the tip.
            var total = (int)PrivilegeManager.Instance.Privilege.ThrowTimes;            
            var hash = new Hashtable();
            hash.Add("Title", "购买投掷次数");
            hash.Add("Content", "花费元宝补充投掷次数？");
            hash.Add("ContentTips", string.Format("今日可购买{0}次，每天早上5点重置，提升[FF984BFF]VIP等级[-]增加上限",(total - AdventureManager.Instance.RecoverTimeToday).ToString()));
            hash.Add("Price", AdventureManager.Instance.NextRecoverCost);
            Action action_yes;
            // When item 54 is held, confirming spends it through UseRecoverItem and skips the
            // diamond and daily-limit checks below.
            if (ItemManager.Instance.GetItemNumById(54) > 0)
            {
                hash.Add("Item", ItemManager.Instance.GetItemInfoByID(54));
                action_yes = new Action(AdventureManager.Instance.UseRecoverItem);
            }
            else
            {
                action_yes = new Action(() =>
                {
                    // The diamond check runs before the limit check, so a player lacking both sees
                    // only the diamond message. Success is reported back through the
                    // "RecoverThrowTime" message.
                    if(User.Me.CurHero.Diamond < AdventureManager.Instance.NextRecoverCost)
                    {
                        MessageHelper.ShowShortMessage("元宝不足");
                        return;
                    }
                    if (total - AdventureManager.Instance.RecoverTimeToday <= 0)
                    {
                        MessageHelper.ShowTimesUsedUpMessage(PurchaseTimesType.Adventure);
                        return;
                    }
                    AdventureManager.Instance.RecoverThrowTime();
                });
            }
            hash.Add("PurchaseCallBack", action_yes);
            MMUIManager.Instance.OpenWindow("NormalPurchasePopup", hash);
        }
        #endregion

        #region 界面元素
        MapMoveController _mapController;

        StepGridController _stepController;

        DiceAniController _diceAniController;
        
        Transform _mapFillProgress;

        UILabel _label_progress;

        UILabel _label_recover;

        UILabel _label_times;

        UILabel _label_mapName;

        UILabel _label_specialPrice;

        GameObject _btn_cachedEvents;

        UILabel _label_cacheEventsNum;

        GameObject _walkingMask;

        GameObject _btn_jump;

        SkeletonAnimation _heroInMap;

        SkeletonAnimation _heroInStep;

        Transform _rightDragonBall;

        GameObject _fullDragonBallEffect;

        GameObject _changeMask;

        Transform _leftBallParent;

        UILabel _throwTimeToday;

        GameObject _rulePage;

        GameObject _btn_rule;

        /// <summary>
        /// Indexed by hero ID minus one in CreateHeroSpine.
        /// </summary>
        [SerializeField]
        SkeletonAnimation[] _heros;

        /// <summary>
        /// Prefab cloned onto the right ball by PlayGetBallEffect.
        /// </summary>
        [SerializeField]
        Transform _singleEffect;

        /// <summary>
        /// Prefab cloned onto the newly gained ball's child by PlayGetBallEffect.
        /// </summary>
        [SerializeField]
        Transform _leftBallEffect;

        GameObject _btn_SingleThrow;

        GameObject _btn_TenThrow;

        GameObject _btn_SpecialThrow;

        GameObject _btn_checkTotem;

        GameObject _btn_back;

        /// <summary>
        /// Set by the throw messages and read by JumpWalking.
        /// </summary>
        MovingStatus _curMovingStatus;

        enum MovingStatus
        {
            SingleMoving,

            TenMoving,
        }
        #endregion
    }
}
