/*
 * Declares a window type that holds three skill buttons and a quit button, with a constructor that
 * only calls the base.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;
using DG.Tweening;
using IxdeZo.UI;

namespace IxdeZo.UI
{
    public class TeamFightWindowUI : MMUIBaseWindow
    {

        BtnSkillUI btn_skill1;
        BtnSkillUI btn_skill2;
        BtnSkillUI btn_skill3;
        GameObject btn_quit;


        public TeamFightWindowUI()
            : base()
        {

        }

    }
}
