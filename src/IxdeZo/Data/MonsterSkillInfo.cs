/*
 * Turns a MonsterSkillData row into an ISkillData with typed fields and level-scaled values. The
 * constructor copies and parses the row once. SetLevel then selects the level, and SkillValue and
 * SkillFixDamage scale from it. GetCopy gives each user its own instance, so levels can differ
 * without changing the source.
 */
using IxdeZo.DataInterface;
using System;

namespace IxdeZo.Data
{
	public class MonsterSkillInfo : ISkillData
	{
		public string SkillName
		{
			get;
			private set;
		}

		public SkillType SkillType
		{
			get;
			private set;
		}

		public RoleSkillEffect SkillEffect
		{
			get;
			private set;
		}

		public int SkillID
		{
			get;
			private set;
		}

		public float SkillCD
		{
			get;
			private set;
		}

		public float SkillLastTime
		{
			get;
			private set;
		}

		public float SkillValue
		{
			get
			{
				// Level 1 yields the base value. With base 10, growth 2 and level 3, the result is
				// 10 + 2·2 = 14. Before SetLevel is called, SkillLevel is 0, which gives base
				// minus growth.
				return this.SkillBaseValue + (float)((this.SkillLevel - 1) * this.SkillGrowValue);
			}
		}

		public float SkillFixDamage
		{
			get
			{
				// Same linear scaling as SkillValue. With FixedDamage 50, GrowDamage 5 and level
				// 4, the result is 50 + 3·5 = 65.
				return this.FixedDamage + (float)((this.SkillLevel - 1) * this.GrowDamage);
			}
		}

		public float SkillBaseValue
		{
			get;
			private set;
		}

		public float SkillGrowValue
		{
			get;
			private set;
		}

		public string SkillDes
		{
			get;
			private set;
		}

		public string Summary
		{
			get;
			private set;
		}

		public float FixedDamage
		{
			get;
			private set;
		}

		public float GrowDamage
		{
			get;
			private set;
		}

		public int SkillLevel
		{
			get;
			private set;
		}

		/// <summary>
		/// Enum.Parse is case-sensitive here and throws if a string doesn't name a member of the
		/// enum.
		/// </summary>
		public MonsterSkillInfo(MonsterSkillData mSkillData)
		{
			this.SkillName = mSkillData.SkillName;
			this.SkillEffect = (RoleSkillEffect)Enum.Parse(typeof(RoleSkillEffect), mSkillData.RoleSkillEffect);
			this.SkillType = (SkillType)Enum.Parse(typeof(SkillType), mSkillData.SkillType);
			this.SkillID = mSkillData.ID;
			this.SkillCD = mSkillData.CD;
			this.SkillLastTime = mSkillData.LastTime;
			this.SkillBaseValue = mSkillData.SkillBaseValue;
			this.SkillGrowValue = mSkillData.SkillDeltaValue;
			this.SkillDes = mSkillData.SkillDescribe;
			this.Summary = mSkillData.Summary;
			this.FixedDamage = mSkillData.FixedDamage;
			this.GrowDamage = mSkillData.GrowDamage;
		}

		public MonsterSkillInfo GetCopy()
		{
			// A shallow copy is enough because every member is a value type, enum or string, so
			// SetLevel on the copy leaves the original unchanged.
			return base.MemberwiseClone() as MonsterSkillInfo;
		}

		public void SetLevel(int level)
		{
			this.SkillLevel = level;
		}
	}
}
