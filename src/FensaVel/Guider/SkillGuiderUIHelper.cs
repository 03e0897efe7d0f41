/*
 * On each enable, replaces the %skill% placeholder in the child label_content with the name of the
 * current hero's skill at index id. Once the text is replaced, later enables find no placeholder
 * and leave it as it is.
 */
using IxdeZo;
using IxdeZo.Data;
using IxdeZo.Utils;
using FensaVel.UI;
using UnityEngine;

namespace FensaVel.Guider
{
    /// <summary>
    /// 技能引导界面辅助类
    /// </summary>
    public class SkillGuiderUIHelper : MonoBehaviour
    {
        public int id;
        private UILabel label_content;
        void OnEnable()
        {
            label_content = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_content");
            var skillInfoList = SkillManager.Instance.GetHeroAllSkillList(User.Me.CurHero.HeroType);
            label_content.text = label_content.text.Replace("%skill%", skillInfoList[id].SkillName);
        }

    }
}
