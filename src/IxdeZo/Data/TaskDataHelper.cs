/*
 * Supports showing task values and refreshing task progress. TaskValueStringHelper shortens large
 * counts with a K, M or B suffix. SetRefreshTaskValue uses the task's type to pick the current
 * figure from the hero, the game statistics or a manager, and passes it to the task's RefreshData.
 * Para2 is the per-task parameter, and its meaning depends on the type: a skill level, a dungeon
 * threshold, a secret stage ID, a jewel key or an index.
 */
namespace IxdeZo.Data {
    using System.Collections.Generic;
    using UnityEngine;

    public static class TaskDataHelper
    {
        /// <summary>
        /// Values from 1,000 up show one decimal below 100 units and none from 100 up: 1500 gives
        /// "1.5K", 250000 gives "250K", 3200000 gives "3.2M" and int.MaxValue gives "2.1B". Values
        /// under 1,000, including negatives, print as plain integers.
        /// </summary>
        public static string TaskValueStringHelper(int value)
        {
            string str = string.Empty;
            if (value >= 1000 && value < 1000000)
            {
                // Dividing by a float literal keeps the fraction, which integer division would
                // drop.
                float num = value / 1000f;
                if (num < 100f)
                {
                    str = str + num.ToString("F1") + "K";
                }
                else
                {
                    str = str + num.ToString("F0") + "K";
                }
            }
            else if (value >= 1000000 && value < 1000000000)
            {
                float num = value / 1000000f;
                if (num < 100f)
                {
                    str = str + num.ToString("F1") + "M";
                }
                else
                {
                    str = str + num.ToString("F0") + "M";
                }
            }
            else if (value >= 1000000000)
            {
                float num = value / 1000000000f;
                if (num < 100f)
                {
                    str = str + num.ToString("F1") + "B";
                }
                else
                {
                    str = str + num.ToString("F0") + "B";
                }
            }
            else
            {
                str = value.ToString();
            }
            return str;
        }

        //刷新任务值
        public static void SetRefreshTaskValue(BaseTaskInfo task)
        {
            // A task type with no case below leaves the task untouched.
            switch (task.TaskTypeKey)
            {
                case TaskType.LevelUp:
                    task.RefreshData((int)User.Me.CurHero.CurLevel);
                    break;
                case TaskType.FightPower:
                    task.RefreshData((int)User.Me.CurHero.TotalPower);
                    break;
                case TaskType.SkillLevel:
                    // Para2 is truncated to int before it is used as the level.
                    task.RefreshData(SkillManager.Instance.GetSkillNumByLevel((int)task.Para2));
                    break;
                case TaskType.SkillNum:
                    task.RefreshData(User.Me.CurHero.SkillList.Count);
                    break;
                case TaskType.PvpRank:
                    task.RefreshData(User.Me.CurHero.CurrentPvpRank);
                    break;
                case TaskType.ArtifactNum:
                    task.RefreshData(User.Me.CurHero.ArtifactList.Count);
                    break;
                case TaskType.GeniusNum:
                    task.RefreshData(User.Me.CurHero.GeniusList.Count);
                    break;
                case TaskType.GeniusLevel:
                    task.RefreshData(GeniusManager.Instance.GetTaskData()[(int)task.Para2]);
                    break;
                case TaskType.NormoalStage:
                    // One is subtracted from CurMaxStage, so a value of 6 reports 5.
                    task.RefreshData((int)User.Me.CurHero.CurMaxStage - 1);
                    break;
                case TaskType.DungeonStage:
                    int _maxStage = 0;
                    // Reports the highest dungeon key whose value exceeds Para2, or 0 if none
                    // does. For example, entries {1:3, 2:1} with Para2 2 report 1, because only
                    // key 1 has a value above 2.
                    foreach (KeyValuePair<int, int> item in User.Me.CurHero.DungeonPassList)
                    {
                        if (item.Value > (int)task.Para2 && item.Key > _maxStage)
                        {
                            _maxStage = item.Key;
                        }
                    }
                    task.RefreshData(_maxStage);
                    break;
                case TaskType.EquipLevel:
                    task.RefreshData(EquipRefineManager.Instance.GetReachedRefineNum((int)task.Para2));
                    break;
                case TaskType.RefineNum:
                    task.RefreshData((int)GameStatisticsData.Instance.RefineNum);
                    break;
                case TaskType.MeltNum:
                    task.RefreshData((int)GameStatisticsData.Instance.MeltEquipNum);
                    break;
                case TaskType.FastFight:
                    task.RefreshData((int)GameStatisticsData.Instance.FastFightNum);
                    break;
                case TaskType.DuelNum:
                    task.RefreshData((int)GameStatisticsData.Instance.DuelNum);
                    break;
                case TaskType.BuildEquipNum:
                    task.RefreshData((int)GameStatisticsData.Instance.BuildEquipNum);
                    break;
                case TaskType.PetNum:
                    task.RefreshData(PetManager.Instance.CurrentPetList.Count);
                    break;
                case TaskType.SecretStage:
                    TeamSecretInfo curInfo = SecretStageManager.Instance.AllSecretInfoList.Find(t => t.ID == (int)task.Para2);
                    // A fully passed stage reports TotalLayer. Otherwise it reports CurrentLayer
                    // minus one, floored at 0, so CurrentLayer 5 reports 4 and CurrentLayer 1
                    // reports 0.
                    if (curInfo.HasAllPass)
                    {
                        task.RefreshData(curInfo.TotalLayer);
                    }
                    else
                    {
                        task.RefreshData((int)curInfo.CurrentLayer - 1 <= 0 ? 0 : (int)curInfo.CurrentLayer - 1);
                    }
                    break;
                case TaskType.CommonJewleLevel:
                    // Reports 1 only when the key exists and its flag is true; a missing key or a
                    // false flag reports 0. The SuperJewel case below follows the same rule.
                    if (JewelManager.Instance.CommonJewelLevelDic.ContainsKey((int)task.Para2))
                    {
                        if (JewelManager.Instance.CommonJewelLevelDic[(int)task.Para2])
                        {
                            task.RefreshData(1);
                        }
                        else
                        {
                            task.RefreshData(0);
                        }
                    }
                    else
                    {
                        task.RefreshData(0);
                    }
                    break;
                case TaskType.SuperJewelLevel:
                    if (JewelManager.Instance.SuperJewelLevelDic.ContainsKey((int)task.Para2))
                    {
                        if (JewelManager.Instance.SuperJewelLevelDic[(int)task.Para2])
                        {
                            task.RefreshData(1);
                        }
                        else
                        {
                            task.RefreshData(0);
                        }
                    }
                    else
                    {
                        task.RefreshData(0);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
