/*
 * Defines a twelve-stat attribute value that can be built from attribute conversion data, refine
 * data, equipment data or a pet. These values are combined with + and scaled with *. Code can read
 * or write them one stat at a time through the SLAttri enum. Every stat is held as an
 * ObscuredFloat. A small helper picks a random FLAttri value while skipping the values in an
 * exclusion list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace IxdeZo.Data
{
    #region Attribute

    /// <summary>
    /// Because this is a struct, assigning it copies all twelve stats. The operators below return a
    /// new value and leave both operands unchanged.
    /// </summary>
    [Serializable]
    public struct SLAttribute
    {
        public ObscuredFloat HP;
        public ObscuredFloat PhyAttack;
        public ObscuredFloat MagAttack;
        public ObscuredFloat Critical;
        public ObscuredFloat Armour;
        public ObscuredFloat MagicRes;
        public ObscuredFloat Dodge;
        public ObscuredFloat Hit;
        public ObscuredFloat Tenacity;
        public ObscuredFloat Arp;
        public ObscuredFloat Mgp;
        public ObscuredFloat AttackSpeed;

        /// <summary>
        /// Copies all twelve stats. This meets the struct rule that a constructor assign every
        /// field. The + and * operators start their result from this copy.
        /// </summary>
        public SLAttribute(SLAttribute att)
        {
            HP = att.HP;
            Critical = att.Critical;
            Armour = att.Armour;
            MagicRes = att.MagicRes;
            Dodge = att.Dodge;
            Hit = att.Hit;
            Tenacity = att.Tenacity;
            Arp = att.Arp;
            Mgp = att.Mgp;
            PhyAttack = att.PhyAttack;
            MagAttack = att.MagAttack;
            AttackSpeed = att.AttackSpeed;
        }

        /// <summary>
        /// Turns one first-level attribute amount into stats. Each non-attack stat is its per-point
        /// rate times value, and the hero type picks which attack stat, if any, is filled. Example:
        /// a Warrior with PhyAttack rate 2, ExtraAttackWhenMain 1, FLAttriName "Strength" and value
        /// 10 gets PhyAttack 2*10 + 1*10 = 30 and MagAttack 0.
        /// </summary>
        public SLAttribute(AttriConvertData convertData, HeroType type, float value)
        {
            HP = convertData.HP * value;
            Critical = convertData.Critical * value;
            Armour = convertData.Armour * value;
            MagicRes = convertData.MagicRes * value;
            Dodge = convertData.Dodge * value;
            Hit = convertData.Hit * value;
            Tenacity = convertData.Tenacity * value;
            Arp = convertData.Arp * value;
            Mgp = convertData.Mgp * value;
            // These start at zero because a struct constructor must assign every field. The switch
            // below then overwrites at most one attack stat.
            PhyAttack = 0;
            MagAttack = 0;
            AttackSpeed = 0;
            // The extra attack is added only when the conversion row's FLAttriName matches the
            // name checked for this hero type. Any hero type outside the four cases keeps both
            // attacks at zero.
            switch (type)
            {
                case HeroType.Warrior:
                    PhyAttack = convertData.PhyAttack * value;
                    if (convertData.FLAttriName == "Strength")
                        PhyAttack += convertData.ExtraAttackWhenMain * value;
                    break;
                case HeroType.Knight:
                    MagAttack = convertData.MagAttack * value;
                    if (convertData.FLAttriName == "Spirit")
                        MagAttack += convertData.ExtraAttackWhenMain * value;
                    break;
                case HeroType.Archer:
                    PhyAttack = convertData.PhyAttack * value;
                    if (convertData.FLAttriName == "Agility")
                        PhyAttack += convertData.ExtraAttackWhenMain * value;
                    break;
                case HeroType.Mage:
                    MagAttack = convertData.MagAttack * value;
                    if (convertData.FLAttriName == "Intelligence")
                        MagAttack += convertData.ExtraAttackWhenMain * value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Copies eleven stats one to one from the refine data. AttackSpeed is not taken from it
        /// and starts at zero.
        /// </summary>
        public SLAttribute(RefineAttriData rfData)
        {
            HP = rfData.HP;
            PhyAttack = rfData.PhyAttack;
            MagAttack = rfData.MagAttack;
            Critical = rfData.Critical;
            Armour = rfData.Armour;
            MagicRes = rfData.MagicRes;
            Dodge = rfData.Dodge;
            Hit = rfData.Hit;
            Tenacity = rfData.Tenacity;
            Arp = rfData.Arp;
            Mgp = rfData.Mgp;
            AttackSpeed = 0;
        }

        /// <summary>
        /// Copies eleven stats one to one from the equipment data. AttackSpeed is not taken from it
        /// and starts at zero.
        /// </summary>
        public SLAttribute(EquipData epData)
        {
            HP = epData.HP;
            PhyAttack = epData.PhyAttack;
            MagAttack = epData.MagAttack;
            Critical = epData.Critical;
            Armour = epData.Armour;
            MagicRes = epData.MagicRes;
            Dodge = epData.Dodge;
            Hit = epData.Hit;
            Tenacity = epData.Tenacity;
            Arp = epData.Arp;
            Mgp = epData.Mgp;
            AttackSpeed = 0;
        }

        /// <summary>
        /// A pet gives only HP and attack. FinalAttack goes into both PhyAttack and MagAttack, so
        /// adding a pet raises whichever attack the hero uses. All other stats are zero.
        /// </summary>
        public SLAttribute(PetInfo pet)
        {
            HP = pet.FinalHp;
            PhyAttack = pet.FinalAttack;
            MagAttack = pet.FinalAttack;
            Critical = 0.0f;
            Armour = 0.0f;
            MagicRes = 0.0f;
            Dodge = 0.0f;
            Hit = 0.0f;
            Tenacity = 0.0f;
            Arp = 0.0f;
            Mgp = 0.0f;
            AttackSpeed = 0;
        }

        /// <summary>
        /// Returns only the stats that are not zero, keyed by SLAttri, so an all-zero value yields
        /// an empty dictionary. Each key is added at most once, so Add never meets a duplicate.
        /// </summary>
        public Dictionary<SLAttri, float> GetNonEmptyAttriList()
        {
            var map = new Dictionary<SLAttri, float>();
            if (HP != 0) map.Add(SLAttri.HP, HP);
            if (Critical != 0) map.Add(SLAttri.Critical, Critical);
            if (Armour != 0) map.Add(SLAttri.Armour, Armour);
            if (MagicRes != 0) map.Add(SLAttri.MagicRes, MagicRes);
            if (Dodge != 0) map.Add(SLAttri.Dodge, Dodge);
            if (Hit != 0) map.Add(SLAttri.Hit, Hit);
            if (Tenacity != 0) map.Add(SLAttri.Tenacity, Tenacity);
            if (Arp != 0) map.Add(SLAttri.Arp, Arp);
            if (Mgp != 0) map.Add(SLAttri.Mgp, Mgp);
            if (PhyAttack != 0) map.Add(SLAttri.PhyAttack, PhyAttack);
            if (MagAttack != 0) map.Add(SLAttri.MagAttack, MagAttack);
            if (AttackSpeed != 0) map.Add(SLAttri.AttackSpeed, AttackSpeed);
            return map;
        }

        /// <summary>
        /// Writes one stat chosen by the enum. An SLAttri value not listed here is ignored. Because
        /// this changes a struct, calling it on a copy, such as a value read from a property or
        /// list indexer, leaves the original unchanged.
        /// </summary>
        public void SetAttri(SLAttri attri, float value)
        {
            switch (attri)
            {
                case SLAttri.HP:
                    HP = value;
                    break;
                case SLAttri.Critical:
                    Critical = value;
                    break;
                case SLAttri.Armour:
                    Armour = value;
                    break;
                case SLAttri.MagicRes:
                    MagicRes = value;
                    break;
                case SLAttri.Dodge:
                    Dodge = value;
                    break;
                case SLAttri.Hit:
                    Hit = value;
                    break;
                case SLAttri.Tenacity:
                    Tenacity = value;
                    break;
                case SLAttri.Arp:
                    Arp = value;
                    break;
                case SLAttri.Mgp:
                    Mgp = value;
                    break;
                case SLAttri.PhyAttack:
                    PhyAttack = value;
                    break;
                case SLAttri.MagAttack:
                    MagAttack = value;
                    break;
                case SLAttri.AttackSpeed:
                    AttackSpeed = value;
                    break;
            }
        }

        /// <summary>
        /// The read counterpart of SetAttri. Any SLAttri value not listed returns 0.
        /// </summary>
        public float GetAttri(SLAttri attri)
        {
            switch (attri)
            {
                case SLAttri.HP:
                    return HP;
                case SLAttri.Critical:
                    return Critical;
                case SLAttri.Armour:
                    return Armour;
                case SLAttri.MagicRes:
                    return MagicRes;
                case SLAttri.Dodge:
                    return Dodge;
                case SLAttri.Hit:
                    return Hit;
                case SLAttri.Tenacity:
                    return Tenacity;
                case SLAttri.Arp:
                    return Arp;
                case SLAttri.Mgp:
                    return Mgp;
                case SLAttri.PhyAttack:
                    return PhyAttack;
                case SLAttri.MagAttack:
                    return MagAttack;
                case SLAttri.AttackSpeed:
                    return AttackSpeed;
                default:
                    return 0;
            }
        }

        #region operator

        /// <summary>
        /// Adds stat by stat, starting from a copy of attA. Example: HP 100 plus HP 50 gives HP
        /// 150, and the other eleven stats sum the same way.
        /// </summary>
        public static SLAttribute operator +(SLAttribute attA, SLAttribute attB)
        {
            var result = new SLAttribute(attA);
            result.HP += attB.HP;
            result.PhyAttack += attB.PhyAttack;
            result.MagAttack += attB.MagAttack;
            result.Critical += attB.Critical;
            result.Armour += attB.Armour;
            result.MagicRes += attB.MagicRes;
            result.Dodge += attB.Dodge;
            result.Hit += attB.Hit;
            result.Tenacity += attB.Tenacity;
            result.Arp += attB.Arp;
            result.Mgp += attB.Mgp;
            result.AttackSpeed += attB.AttackSpeed;
            return result;
        }

        /// <summary>
        /// Scales every stat, AttackSpeed included, by the float. The attribute must come first, so
        /// attr * 1.5f compiles but 1.5f * attr does not. Example: HP 100 and Critical 4 times 1.5
        /// give HP 150 and Critical 6.
        /// </summary>
        public static SLAttribute operator *(SLAttribute rhs, float lhs)
        {
            var result = new SLAttribute(rhs);
            result.HP *= lhs;
            result.PhyAttack *= lhs;
            result.MagAttack *= lhs;
            result.Critical *= lhs;
            result.Armour *= lhs;
            result.MagicRes *= lhs;
            result.Dodge *= lhs;
            result.Hit *= lhs;
            result.Tenacity *= lhs;
            result.Arp *= lhs;
            result.Mgp *= lhs;
            result.AttackSpeed *= lhs;
            return result;
        }

        #endregion
    }

    #endregion

    #region AttriHelper

    public class AttributeHelper
    {
        /// <summary>
        /// Picks a random FLAttri from all enum values minus those in eliminatedList. A null list
        /// excludes nothing. The int overload of UnityEngine.Random.Range excludes its upper bound,
        /// so the index stays inside the remaining list.
        /// </summary>
        public static FLAttri GetRandomAttri(List<FLAttri> eliminatedList)
        {
            var attriList = Enum.GetValues(typeof(FLAttri)).Cast<FLAttri>().ToList();
            // This compares only counts. An exclusion list with as many entries as the enum has
            // values logs an error and returns Strength without picking.
            if (eliminatedList != null && attriList.Count == eliminatedList.Count)
            {
                Debug.LogError("排除列表不能包含所有的属性");
                return FLAttri.Strength;
            }

            if (eliminatedList != null)
                foreach (var att in eliminatedList)
                {
                    // List.Remove drops only the first match and does nothing when the value is
                    // already gone.
                    attriList.Remove(att);
                }

            // Example: with five enum values and two excluded, Range(0, 3) returns 0, 1 or 2.
            var index = UnityEngine.Random.Range(0, attriList.Count);
            return attriList[index];
        }
    }

    #endregion
}
