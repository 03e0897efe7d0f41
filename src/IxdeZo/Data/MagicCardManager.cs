/*
 * Keeps a first-in, first-out queue of pending magic cards for the current hero and mirrors it to
 * local storage and the server. New cards are appended and saved at once; UseNewMagicCard takes
 * out the oldest card and opens its popup without saving itself. Load and LoadFromServer both
 * rebuild the queue from MagicCardSaveData, so reloaded cards start with OpenTimes at 0.
 */
using BestHTTP.JSON;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using LitJson;
using FensaVel.UI;
using System.Collections.Generic;
using XLua;


namespace IxdeZo.Data
{
    [Hotfix]
    [LuaCallCSharp]
    public class MagicCardManager : Singleton<MagicCardManager>
    {
        public List<MagicCardInfo> CurrentMagicCardList;

        public MagicCardManager()
        {
            CurrentMagicCardList = new List<MagicCardInfo>();
        }

        public void GetNewMagicCard(MagicCardInfo card)
        {
            CurrentMagicCardList.Add(card);
            // Save writes the whole list, so every added card costs one local write and one server
            // save.
            Singleton<MessageManager>.Instance.CastEvent("Data", "GetMagicCard");
            Save();
        }

        /// <summary>
        /// Does nothing on an empty list; the popup receives the card under the "magicCard" key.
        /// </summary>
        public void UseNewMagicCard()
        {
            if (CurrentMagicCardList != null && CurrentMagicCardList.Count > 0)
            {
                var card = CurrentMagicCardList[0];
                CurrentMagicCardList.Remove(card);
                Singleton<MessageManager>.Instance.CastEvent("Data", "ReceiveMagicCard");
                MMUIManager.Instance.OpenWindow("MagicCardPopup", MMUIHelper.Hash("magicCard", card));
            }
        }

        [SingletonData("NewHeroData", new string[] { })]
        public override void InitNewHeroData()
        {
            CurrentMagicCardList.Clear();
        }

        /// <summary>
        /// Writes under "_MagicCardList" locally and sends the same full list to ServerDataManager.
        /// </summary>
        public void Save()
        {
            List<MagicCardSaveData> savedataList = new List<MagicCardSaveData>();
            foreach (var item in CurrentMagicCardList)
            {
                savedataList.Add(item.GetSaveData());
            }
            LocalSaveDataManager.Instance.SaveHeroData("_MagicCardList", savedataList);
            Singleton<ServerDataManager>.Instance.SaveMagicCardData(savedataList);
        }

        [SingletonData("LoadData", new string[] { })]
        public void Load()
        {
            CurrentMagicCardList.Clear();
            List<MagicCardSaveData> saveData = LocalSaveDataManager.Instance.LoadHeroDataList<MagicCardSaveData>("_MagicCardList");
            if (saveData != null)
            {
                foreach (MagicCardSaveData item in saveData)
                {
                    CurrentMagicCardList.Add(new MagicCardInfo(item));
                }
            }
        }

        /// <summary>
        /// Expects data["magicCardData"]["MagicCardData"] to hold a JSON array of
        /// MagicCardSaveData; the list is cleared first, so a null result leaves it empty.
        /// </summary>
        public void LoadFromServer(JsonData data)
        {
            CurrentMagicCardList.Clear();
            var magicCardData = data["magicCardData"];
            var magicCardList = JsonFx.Json.JsonHelper.JsonToClasses<MagicCardSaveData>(magicCardData["MagicCardData"].ToString());
            if (magicCardList != null)
            {
                foreach (var magicCard in magicCardList)
                {
                    CurrentMagicCardList.Add(new MagicCardInfo(magicCard));//根据存档数据重新创建对象
                }
            }
        }
    }
}
