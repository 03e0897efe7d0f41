using System;
using System.Collections;
using IxdeZo.DataInterface;
using IxdeZo.Stage;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// Invasions between players. During a normal stage the client asks the server for an
    /// invasion (askInvade); the reply names another player and that player's hero snapshot,
    /// either as a ghost the player may attack (it walks the map until clicked) or as an invader
    /// the player must fight off at once. The outcome of either fight is reported in
    /// invadeResult, whose reply carries the scores.
    /// Server events: → askInvade {myUUID}; ← askInvade {isSuccess, isInvader, userName, hero{...}}
    /// (hero: the same snapshot as an arena opponent). → invadeResult {myUUID, enemyUUID,
    /// isDefend, isWin}; ← invadeResult {isSuccess, isDefend, isWin, myScore, deltaScore,
    /// enemyScore}.
    /// </summary>
    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class InvadeDataManager : Singleton<InvadeDataManager>
    {
        private enum InvadeFight
        {
            None,
            Invade,
            Defend,
        }

        /// <summary>The player whose ghost the hero attacks.</summary>
        public InvadeHeroInfo CurInvadeHeroInfo { get; private set; }

        /// <summary>The player who invades the hero's stage.</summary>
        public InvadeHeroInfo CurInvaderHeroInfo { get; private set; }

        public string CurInvadeUserName { get; private set; }
        public string CurInvaderUserName { get; private set; }

        /// <summary>The outcome of the last reported fight, from the server's reply.</summary>
        public InvadeResultInfo LastResult { get; private set; }

        private InvadeFight currentFight = InvadeFight.None;
        private bool isAsking;

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            Singleton<MessageManager>.Instance.AddListener(StageEventHandler, "Stage");
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            CurInvadeHeroInfo = null;
            CurInvaderHeroInfo = null;
            CurInvadeUserName = string.Empty;
            CurInvaderUserName = string.Empty;
            LastResult = null;
            currentFight = InvadeFight.None;
            isAsking = false;
        }

        /// <summary>
        /// Asks for one invasion; a second call before the reply sends nothing.
        /// </summary>
        public void AskServerForAnInvade()
        {
            if (isAsking || User.Me == null || User.Me.CurHero == null)
            {
                return;
            }
            isAsking = true;
            JsonData json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("askInvade", json);
        }

        /// <summary>The hero died while attacking a ghost.</summary>
        public void FightLose()
        {
            ReportResult(false, false);
        }

        /// <summary>The hero died while fighting off an invader.</summary>
        public void DefenseLose()
        {
            ReportResult(true, false);
        }

        private void StageEventHandler(string key, Hashtable hash)
        {
            if (key == "PrepareForGhostEnemey")
            {
                currentFight = InvadeFight.Invade;
            }
            else if (key == "PrepareForInvadingGhostEnemey")
            {
                currentFight = InvadeFight.Defend;
            }
            else if (key == "DefeatInvadeEnemey")
            {
                ReportResult(currentFight == InvadeFight.Defend, true);
            }
            else if (key == "SwitchSceneOnStageClear")
            {
                // A new map of the normal stages: another player's ghost may walk it.
                Singleton<StageShell>.Instance.RequestAGhost();
            }
        }

        private void ReportResult(bool isDefend, bool isWin)
        {
            currentFight = InvadeFight.None;
            InvadeHeroInfo enemy = isDefend ? CurInvaderHeroInfo : CurInvadeHeroInfo;
            JsonData json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["enemyUUID"] = enemy != null ? enemy.HeroUUID : string.Empty;
            json["isDefend"] = isDefend;
            json["isWin"] = isWin;
            MonoSingleton<ServerManager>.Instance.Send("invadeResult", json);
            if (isDefend)
            {
                CurInvaderHeroInfo = null;
            }
            else
            {
                CurInvadeHeroInfo = null;
            }
        }

        public void OnServerMessage(string key, JsonData data)
        {
            if (key == "askInvade")
            {
                HandleAskInvade(data);
            }
            else if (key == "invadeResult")
            {
                HandleInvadeResult(data);
            }
        }

        private void HandleAskInvade(JsonData data)
        {
            isAsking = false;
            if (!bool.Parse(data["isSuccess"].ToString()))
            {
                return;
            }
            JsonData heroData = data["hero"];
            HeroType type = (HeroType)Enum.Parse(typeof(HeroType), heroData["HeroType"].ToString());
            InvadeHeroInfo hero = new InvadeHeroInfo(Singleton<HeroManager>.Instance.HeroTypeDic[type].GetCopy());
            hero.RefreshPVPData(heroData);
            string userName = data["userName"].ToString();
            StageShell shell = Singleton<StageShell>.Instance;
            if (bool.Parse(data["isInvader"].ToString()))
            {
                // An invader is fought at once, but only where an invasion is allowed.
                if (!shell.CanBeInvaded())
                {
                    return;
                }
                CurInvaderHeroInfo = hero;
                CurInvaderUserName = userName;
                shell.StartDefendGhostEnemey();
            }
            else
            {
                CurInvadeHeroInfo = hero;
                CurInvadeUserName = userName;
                shell.OnGetGhostResponse(new GetGhostResponse(true, userName, new RoleData(hero)));
            }
        }

        private void HandleInvadeResult(JsonData data)
        {
            if (!bool.Parse(data["isSuccess"].ToString()))
            {
                return;
            }
            InvadeResultInfo result = new InvadeResultInfo();
            result.Init(bool.Parse(data["isDefend"].ToString()), bool.Parse(data["isWin"].ToString()),
                int.Parse(data["myScore"].ToString()), int.Parse(data["deltaScore"].ToString()), int.Parse(data["enemyScore"].ToString()));
            LastResult = result;
            Singleton<MessageManager>.Instance.CastEvent("Data", "InvadeResult", FensaVel.UI.MMUIHelper.Hash("newValue", result));
            FensaVel.UI.MMUIManager.Instance.OpenWindow("InvadeInfoPopup", FensaVel.UI.MMUIHelper.Hash("Result", result));
        }
    }
}
