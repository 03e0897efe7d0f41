using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// Row of the daily sign-in table: the prize of day Day (1-based) of prize list ListID.
    /// PrizeType is a CommonRewardType name.
    /// </summary>
    [Serializable]
    public class SignUpPrizeData
    {
        public int ListID;
        public int Day;
        public string PrizeType;
        public int PrizeID;
        public int PrizeValue;
    }

    /// <summary>
    /// Row of the cumulative sign-in table: after SignUpTimeNeeded sign-ins the chest gives
    /// PrizeValue diamonds.
    /// </summary>
    [Serializable]
    public class TotalSignUpPrizeData
    {
        public int ID;
        public int SignUpTimeNeeded;
        public int PrizeValue;
    }

    /// <summary>
    /// One day's sign-in prize.
    /// </summary>
    [LuaCallCSharp]
    public class SignUpPrize
    {
        public CommonRewardType prizeType;
        public int prizeID;
        public int prizeValue;

        public SignUpPrize(SignUpPrizeData data)
        {
            prizeType = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.PrizeType);
            prizeID = data.PrizeID;
            prizeValue = data.PrizeValue;
        }

        public CommonRewardData GetReward()
        {
            return RewardHelper.GetCommonReward(prizeType, prizeID, prizeValue);
        }
    }

    /// <summary>
    /// One cumulative sign-in chest (diamonds).
    /// </summary>
    [LuaCallCSharp]
    public class TotalSignUpPrize
    {
        public int signUpTimeNeeded;
        public int prizeValue;

        public TotalSignUpPrize(TotalSignUpPrizeData data)
        {
            signUpTimeNeeded = data.SignUpTimeNeeded;
            prizeValue = data.PrizeValue;
        }
    }

    /// <summary>
    /// Saved sign-in state, locally as "_SignUpData" and in "signUpSaveData" (SignUpSaveData).
    /// </summary>
    public class SignUpManagerSaveData
    {
        public int CurrentPrizeListID;
        public int CurrentSignUpPositionID;
        public int CurrentTotalSignUpPositionID;
        public int TotalSignUpCount;
        public bool isSignUpAvailable;
        public bool isLastTotalPrizeGot;
    }

    /// <summary>
    /// Daily sign-in: one prize a day along the current prize list (the next list starts when it is
    /// used up) and chests for the cumulative number of sign-ins. A new day (the server's daily
    /// refresh) makes the next prize available.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class SignUpManager : Singleton<SignUpManager>
    {
        private readonly SortedDictionary<int, List<SignUpPrize>> allPrizeLists = new SortedDictionary<int, List<SignUpPrize>>();
        private bool isLastTotalPrizeGot;

        public SignUpManager()
        {
            SignUpPrizeList = new List<SignUpPrize>();
            TotalSignUpPrizeList = new List<TotalSignUpPrize>();
        }

        /// <summary>
        /// The grid of the sign-in window is built once; cleared when the prize list changes.
        /// </summary>
        public bool isUIInitialized { get; set; }

        public bool isSignUpAvailable { get; set; }

        public int CurrentPrizeListID { get; set; }

        /// <summary>
        /// Index in SignUpPrizeList of the next prize to take.
        /// </summary>
        public int CurrentSignUpPositionID { get; set; }

        /// <summary>
        /// Index in TotalSignUpPrizeList of the next chest.
        /// </summary>
        public int CurrentTotalSignUpPositionID { get; set; }

        public int TotalSignUpCount { get; set; }

        public List<SignUpPrize> SignUpPrizeList { get; set; }

        public List<TotalSignUpPrize> TotalSignUpPrizeList { get; set; }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.DailySignUpRefreshServer += ChangeToANewDay;
            Singleton<AccountManager>.Instance.ResetEvent += HandleLoginRefresh;
        }

        private void HandleLoginRefresh(JsonData data)
        {
            if (((IDictionary)data).Contains("needRefreshCommonData") && (bool)data["needRefreshCommonData"])
            {
                ChangeToANewDay();
            }
        }

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData")]
        public override void InitLocalData()
        {
            allPrizeLists.Clear();
            var rows = new List<SignUpPrizeData>(MonoSingleton<LocalData>.Instance.SignUpPrizeDataList);
            rows.Sort((a, b) => a.ListID != b.ListID ? a.ListID.CompareTo(b.ListID) : a.Day.CompareTo(b.Day));
            foreach (var row in rows)
            {
                if (!allPrizeLists.ContainsKey(row.ListID))
                {
                    allPrizeLists.Add(row.ListID, new List<SignUpPrize>());
                }
                allPrizeLists[row.ListID].Add(new SignUpPrize(row));
            }
            var totals = new List<TotalSignUpPrizeData>(MonoSingleton<LocalData>.Instance.TotalSignUpPrizeDataList);
            totals.Sort((a, b) => a.SignUpTimeNeeded.CompareTo(b.SignUpTimeNeeded));
            TotalSignUpPrizeList = new List<TotalSignUpPrize>();
            foreach (var row in totals)
            {
                TotalSignUpPrizeList.Add(new TotalSignUpPrize(row));
            }
            InitClassData();
        }

        /// <summary>
        /// Points SignUpPrizeList at the current prize list (the first list when the saved id is gone).
        /// </summary>
        public override void InitClassData()
        {
            if (!allPrizeLists.ContainsKey(CurrentPrizeListID))
            {
                CurrentPrizeListID = FirstListID();
            }
            SignUpPrizeList = allPrizeLists.ContainsKey(CurrentPrizeListID) ? allPrizeLists[CurrentPrizeListID] : new List<SignUpPrize>();
        }

        private int FirstListID()
        {
            foreach (var id in allPrizeLists.Keys)
            {
                return id;
            }
            return 0;
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            CurrentPrizeListID = FirstListID();
            CurrentSignUpPositionID = 0;
            CurrentTotalSignUpPositionID = 0;
            TotalSignUpCount = 0;
            isSignUpAvailable = true;
            isLastTotalPrizeGot = false;
            isUIInitialized = false;
            InitClassData();
        }

        /// <summary>
        /// Takes today's prize.
        /// </summary>
        public void GetASignUpPrize()
        {
            if (!isSignUpAvailable)
            {
                MessageHelper.ShowShortMessage("今天已经签到过了！");
                return;
            }
            if (CurrentSignUpPositionID < 0 || CurrentSignUpPositionID >= SignUpPrizeList.Count)
            {
                MessageHelper.ShowShortMessage("奖励已全部领取！");
                return;
            }
            CommonRewardData reward = SignUpPrizeList[CurrentSignUpPositionID].GetReward();
            isSignUpAvailable = false;
            CurrentSignUpPositionID++;
            TotalSignUpCount++;
            if (reward != null)
            {
                RewardHelper.GetReward(reward, RewardSourceType.Activity);
                RewardHelper.RewardFigureOut("每日签到", IxviVexDataLog.ChangeType.FinishOtherTask, reward);
                RewardHelper.ShowCommonRewardPopup(reward);
            }
            SaveSignUpManagerData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "GetASignUpPrize");
        }

        /// <summary>
        /// A tap on today's cell signs in; a tap on any other cell shows what it holds.
        /// </summary>
        public void TryGetSignUpPrizeFromTappingPrizeIcon(int id)
        {
            if (id == CurrentSignUpPositionID && isSignUpAvailable)
            {
                GetASignUpPrize();
                return;
            }
            if (id >= 0 && id < SignUpPrizeList.Count)
            {
                CommonRewardData reward = SignUpPrizeList[id].GetReward();
                if (reward != null)
                {
                    RewardHelper.ShowCommonRewardTips(reward);
                }
            }
        }

        public bool IsTotalPrizeAvailable()
        {
            if (isLastTotalPrizeGot || CurrentTotalSignUpPositionID < 0 || CurrentTotalSignUpPositionID >= TotalSignUpPrizeList.Count)
            {
                return false;
            }
            return TotalSignUpCount >= TotalSignUpPrizeList[CurrentTotalSignUpPositionID].signUpTimeNeeded;
        }

        /// <summary>
        /// Opens the current cumulative chest and moves on to the next one (the last one stays shown).
        /// </summary>
        public void GetATotalSignUpPrize()
        {
            if (!IsTotalPrizeAvailable())
            {
                MessageHelper.ShowShortMessage("累计签到次数不足！");
                return;
            }
            CommonRewardData reward = new CommonRewardData(CommonRewardType.Diamond, TotalSignUpPrizeList[CurrentTotalSignUpPositionID].prizeValue);
            if (CurrentTotalSignUpPositionID < TotalSignUpPrizeList.Count - 1)
            {
                CurrentTotalSignUpPositionID++;
            }
            else
            {
                isLastTotalPrizeGot = true;
            }
            RewardHelper.GetReward(reward, RewardSourceType.Activity);
            RewardHelper.RewardFigureOut("累计签到", IxviVexDataLog.ChangeType.FinishOtherTask, reward);
            RewardHelper.ShowCommonRewardPopup(reward);
            SaveSignUpManagerData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "GetATotalSignUpPrize");
        }

        /// <summary>
        /// A new day: the next prize becomes available; a used-up list is followed by the next one.
        /// </summary>
        public void ChangeToANewDay()
        {
            isSignUpAvailable = true;
            if (CurrentSignUpPositionID >= SignUpPrizeList.Count)
            {
                ChangeANewPrizeLabel();
                return;
            }
            SaveSignUpManagerData();
        }

        /// <summary>
        /// Moves to the next prize list (back to the first after the last) and starts it from day 1.
        /// </summary>
        public void ChangeANewPrizeLabel()
        {
            int next = FirstListID();
            foreach (var id in allPrizeLists.Keys)
            {
                if (id > CurrentPrizeListID)
                {
                    next = id;
                    break;
                }
            }
            CurrentPrizeListID = next;
            CurrentSignUpPositionID = 0;
            isUIInitialized = false;
            InitClassData();
            SaveSignUpManagerData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "ChangeANewPrizeLabel");
        }

        private SignUpManagerSaveData GetSaveData()
        {
            return new SignUpManagerSaveData()
            {
                CurrentPrizeListID = CurrentPrizeListID,
                CurrentSignUpPositionID = CurrentSignUpPositionID,
                CurrentTotalSignUpPositionID = CurrentTotalSignUpPositionID,
                TotalSignUpCount = TotalSignUpCount,
                isSignUpAvailable = isSignUpAvailable,
                isLastTotalPrizeGot = isLastTotalPrizeGot,
            };
        }

        private void SetSaveData(SignUpManagerSaveData data)
        {
            if (data == null)
            {
                return;
            }
            CurrentPrizeListID = data.CurrentPrizeListID;
            CurrentSignUpPositionID = data.CurrentSignUpPositionID;
            CurrentTotalSignUpPositionID = data.CurrentTotalSignUpPositionID;
            TotalSignUpCount = data.TotalSignUpCount;
            isSignUpAvailable = data.isSignUpAvailable;
            isLastTotalPrizeGot = data.isLastTotalPrizeGot;
            isUIInitialized = false;
            InitClassData();
        }

        public void SaveSignUpManagerData()
        {
            SignUpManagerSaveData data = GetSaveData();
            LocalSaveDataManager.Instance.SaveHeroData("_SignUpData", data);
            Singleton<ServerDataManager>.Instance.SaveSignUpData(data);
        }

        [SingletonData("LoadData")]
        public void LoadSignUpManagerData()
        {
            SetSaveData(LocalSaveDataManager.Instance.LoadHeroData<SignUpManagerSaveData>("_SignUpData"));
        }

        public void LoadServerSignUpManagerData(JsonData data)
        {
            if (!((IDictionary)data).Contains("signUpSaveData"))
            {
                return;
            }
            JsonData saved = data["signUpSaveData"];
            if (((IDictionary)saved).Contains("SignUpSaveData"))
            {
                SetSaveData(JsonHelper.Deserialize<SignUpManagerSaveData>(saved["SignUpSaveData"].ToString()));
            }
        }
    }
}
