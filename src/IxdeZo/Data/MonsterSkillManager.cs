/*
 * Singleton that builds a lookup from skill ID to MonsterSkillInfo. It reads the
 * MonsterSkillDataList held by the LocalData singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
	[Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
	public class MonsterSkillManager : Singleton<MonsterSkillManager>
	{
		public Dictionary<int, MonsterSkillInfo> MSkillDic;

		public MonsterSkillManager()
		{
			this.MSkillDic = new Dictionary<int, MonsterSkillInfo>();
		}

		/// <summary>
		/// Dictionary.Add throws on a repeated ID. A second call on the same instance also throws,
		/// because the dictionary is never cleared.
		/// </summary>
		[SingletonData("Init", new string[] { })]
		public override void InitLocalData()
		{
			MonoSingleton<LocalData>.Instance.MonsterSkillDataList.ForEach(delegate(MonsterSkillData mSkillData)
			{
				this.MSkillDic.Add(mSkillData.ID, new MonsterSkillInfo(mSkillData));
			});
		}
	}
}
