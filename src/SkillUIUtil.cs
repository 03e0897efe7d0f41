/*
 * Picks sprite names for a skill: above rank 1 the icon uses LastSkillId and the badge is biao_
 * plus rank minus one (rank 3 gives biao_2).
 */
using UnityEngine;

public class SkillUIUtil
{
		public static string GetSkillIconSprite (IxdeZo.Data.SkillInfo skill)
		{
			if(skill.SkillRank > 1)
				return skill.LastSkillId.ToString();
			return skill.Id.ToString ();
		}
		
		public static string GetSkillRankSprite (IxdeZo.Data.SkillInfo skill)
	{
		if (skill.SkillRank <= 1) {
			return string.Empty;
		}
		
		return "biao_" + (skill.SkillRank - 1).ToString ();
	}
}
