/*
 * Drives one fighter's panel in the adventure fight. It shows name and power labels, and while a
 * fight runs it drains a health fill sprite each frame, casting an Adventure StopFight event once
 * the sprite empties. The child widgets are resolved in Awake, so StartFight and SetModelData rely
 * on that having run.
 */
using UnityEngine;
using UnityEngine.UI;
using IxdeZo.Data;
using FensaVel.UI;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    [Hotfix]
    public class AdvFightModel : MonoBehaviour
    {
        private UILabel _label_name;
        private UILabel _label_fightPower;
        private UISprite _bloodHud;

        private bool _isFighting;
        /// <summary>
        /// Fraction of the bar lost per second is half this value.
        /// </summary>
        private float _loseRate;

        private void Awake()
        {
            LoadContent();
        }

        private void Update()
        {
            if (_isFighting)
            {
                // Scaled by frame time, so a rate of 1 empties a full bar in 2 seconds and a rate
                // of 0.5 takes 4 seconds.
                _bloodHud.fillAmount -= _loseRate * Time.deltaTime * 0.5f;

                // Clamping and clearing _isFighting before casting means this model raises
                // StopFight at most once per fight.
                if (_bloodHud.fillAmount <= 0)
                {
                    _bloodHud.fillAmount = 0;
                    _isFighting = false;

                    Singleton<MessageManager>.Instance.CastEvent("Adventure", "StopFight");
                }
            }
        }

        private void LoadContent()
        {
            _label_name = this.gameObject.FindDeepChild<UILabel>("name");
            _label_fightPower = this.gameObject.FindDeepChild<UILabel>("fightPower");
            _bloodHud = this.gameObject.FindDeepChild<UISprite>("hudFill");
        }

        public void SetModelData(string name, string power)
        {
            _label_name.text = name;
            _label_fightPower.text = "战斗力" + power;
        }

        public void ResetBloodHud()
        {
            _bloodHud.fillAmount = 1;
        }

        public void StartFight(float loseRate)
        {
            _bloodHud.fillAmount = 1;
            _isFighting = true;
            _loseRate = loseRate;
        }

        public void StopFighting()
        {
            _isFighting = false;
        }
    }
}
