/*
 * Supplies the battle layer with role data for each kind of encounter. It pulls heroes, monsters
 * and bosses from the stage, dungeon, guild, world-boss, PvP and secret-stage managers and wraps
 * them as IRoleData lists. GameManager registers the single instance with RoleDataManager as both
 * hero and monster logic. Some getters refill a reused member list, while others build a new list
 * on each call.
 */
using System.Collections.Generic;
using IxdeZo.Data;
using IxdeZo.DataInterface;


namespace IxdeZo.Data
{

    public class DataLogicManager : Singleton<DataLogicManager>, IRoleHeroDataLogic, IRoleMonsterDataLogic
    {

        /// <summary>
        /// GetSomeMonsterIRoleData clears and refills this same list on each call, so a list it
        /// returned earlier changes contents on the next call.
        /// </summary>
        private List<IRoleData> mRoleDataList = new List<IRoleData>();
        private List<IRoleData> bossRoleDataList = new List<IRoleData>();
        private List<IRoleData> dungeonBossRoleDataList = new List<IRoleData>();

        public IRoleData GetHeroIRoleData()
        {
            return User.Me.CurHero;
        }

        /// <summary>
        /// Always a one-element list holding the current secret-stage teammate.
        /// </summary>
        public List<IRoleData> GetFriendIRoleData()
        {

            return new List<IRoleData>()
            {
                SecretStageManager.Instance.CurrentTeamMate,
            };

        }

        public List<IRoleData> GetSomeMonsterIRoleData() {
            mRoleDataList.Clear();

            // Every monster gets a random model from the group and type indices and a random
            // scale; these calls change the same objects that go into the list.
            var monsterList = StageManager.Instance.CurrentStage.GetSomeMonsters();
            int groupIndex = MonsterManager.Instance.GetGroupIndex();
            int typeIndex = MonsterManager.Instance.GetGroupIndex();
            foreach (var monsterInfo in monsterList)
            {
                mRoleDataList.Add(monsterInfo);
                monsterInfo.SetRandomModelName(groupIndex, typeIndex);
                monsterInfo.SetRandomScale();
            }
            return mRoleDataList;
        }

		public List<IRoleData> GetCoinMonsterIRoleData()
        {
			// Looks up the stage's MonId1 entry in MonsterList and sets level, ratio and model on
			// the object GetCopy returns. If no entry matches, Find returns null and the GetCopy
			// call throws NullReferenceException.
			MonsterInfo monsterInfo = MonsterManager.Instance.MonsterList.Find((m) => m.ID == StageManager.Instance.CurrentStage.MonId1).GetCopy();
            monsterInfo.SetLevel(StageManager.Instance.CurrentStage.MonLevel);
            // The gold ratio is the first SetRatio argument, while the exp monster below passes
            // its ratio second. The int cast drops any fraction, so 2.7 becomes 2.
            monsterInfo.SetRatio((int)UniData.Instance.GoldMonsterRatio, 1);
            monsterInfo.SetModelName("Monster_TB_Coin");
			return new List<IRoleData>() { monsterInfo };
        }

		public List<IRoleData> GetExpMonsterIRoleData()
        {
			MonsterInfo monsterInfo = MonsterManager.Instance.MonsterList.Find((m) => m.ID == StageManager.Instance.CurrentStage.MonId1).GetCopy();
            monsterInfo.SetLevel(StageManager.Instance.CurrentStage.MonLevel);
            monsterInfo.SetRatio(1, (int)UniData.Instance.ExpMonsterRatio);
			monsterInfo.SetModelName("Monster_TB_Exp");
			return new List<IRoleData>() { monsterInfo};
        }

        public List<IRoleData> GetGuildBossIRoleData()
        {
            return new List<IRoleData>() { GuildDataManager.Instance.CurSelectGuildBoss.GetGuildBoss() };
        }

        public List<IRoleData> GetWorldBossIRoleData()
        {
            return new List<IRoleData>() { WorldBossManager.Instance.CurSelectWorldBoss.GetWorldBoss() };
        }

        /// <summary>
        /// Uses the same reuse pattern as mRoleDataList, with boss scaling in place of random model
        /// and scale.
        /// </summary>
        public List<IRoleData> GetBossIRoleData()
        {
            bossRoleDataList.Clear();

            var monsterList = StageManager.Instance.CurrentStage.GetBoss();
         
            foreach (var monsterInfo in monsterList)
            {
                bossRoleDataList.Add(monsterInfo);
                monsterInfo.SetBossScale();
            }
            return bossRoleDataList;
        }

        public List<IRoleData> GetDungeonBossIRoleData()
        {
            dungeonBossRoleDataList.Clear();
            return new List<IRoleData>() { DungeonManager.Instance.CurSelect.GetDungeonBoss()};
        }

        public List<IRoleData> GetPVPEnemyIRoleData() {
            return new List<IRoleData>() { PvpManager.Instance.CurrentOpponent };
        }


        /// <summary>
        /// Takes the same steps as GetSomeMonsterIRoleData but builds a new list each call, so
        /// earlier results stay unchanged.
        /// </summary>
        public List<IRoleData> GetSecretMonsterIRoleData() {
            var list = new List<IRoleData>();
            var monsterList = SecretStageManager.Instance.GetSomeMonsters();
            int groupIndex = MonsterManager.Instance.GetGroupIndex();
            int typeIndex = MonsterManager.Instance.GetGroupIndex();
            foreach (var monsterInfo in monsterList)
            {
                list.Add(monsterInfo);
                monsterInfo.SetRandomModelName(groupIndex, typeIndex);
                monsterInfo.SetRandomScale();
            }
            return list;
        }

        /// <summary>
        /// Copies the secret boss entries into a new list without changing their scale or model.
        /// </summary>
        public List<IRoleData> GetSecretBossIRoleData()
        {
            var list = new List<IRoleData>();
            var monsterList = SecretStageManager.Instance.GetSecretBoss();
            foreach (var monsterInfo in monsterList)
            {
                list.Add(monsterInfo);
            }
            return list;
        }
    }
}
