/*
 * Shows a short banner introducing the next opponent. The Hashtable passed on open decides which
 * source is used: a dungeon boss, a PvP hero, a boss or elite monster, or an invading player. One
 * Set*UI method fills the title, the name and the damage-type sprite, and Replay or NormalRePlay
 * then starts the tweens. Tween finish callbacks chain the reveal: background, then title, then
 * name with a camera shake, then a second shake and, for monsters only, the damage-type icon.
 * Every open schedules the window to close itself 2.5 seconds later.
 */
using System.Collections;
using UnityEngine;
using ThinksquirrelSoftware.Utilities;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class BossShowPopupUI : MMUIBaseWindow
    {
        #region UI Elements

        private TweenHeight bg;
        private UILabel label_bossTitle;
        private UISprite attackType;
		private UILabel label_bossName;

        #endregion
	    
	    /// <summary>
	    /// Set on each open by OnWindowOpen and read only by ShowBossTex, so the damage-type icon
	    /// appears only in the dungeon-boss and Boss branches.
	    /// </summary>
	    private bool isMonster = false;
	    
        #region Init UI

        public BossShowPopupUI()
        {

        }

        /// <summary>
        /// 读取prefab中的UI对象
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            // Each lookup is by child name, so renaming an object in the prefab leaves the
            // matching field unset.
            bg = MMUIHelper.FindDeepChild<TweenHeight>(gameObject, "bg");
            label_bossTitle = MMUIHelper.FindDeepChild<UILabel>(gameObject, "boss_title");
            label_bossName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "boss_name");
            attackType = MMUIHelper.FindDeepChild<UISprite>(gameObject, "attackType");
        }

        /// <summary>
        /// 初始化窗体数据
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
		}
		
		/// <summary>
		/// Finish callback of the background tween, wired in SetPlay; activating the label lets its
		/// own scale tween start advancing.
		/// </summary>
		private void ShowBossTitle ()
		{
			label_bossTitle.gameObject.SetActive (true);
		}
		//设置名字
        private void ShowBossName()
        {
        	// Runs when the title's scale tween finishes; revealing the name lets its tween
        	// advance, and the end of that tween triggers ShowBossTex.
        	label_bossName.gameObject.SetActive (true);
        	CameraShake.instance.DoShake();//震动屏幕
        }
		//设置类型
        private void ShowBossTex()
        {
        	// Last step of the chain, run when the name tween finishes; OnWindowOpen hides the
        	// icon beforehand, so an earlier open cannot leave it visible for a non-monster.
        	CameraShake.instance.DoShake();//震动屏幕
       		if(isMonster) {
       			attackType.gameObject.SetActive (true);			
			}
        }
        #endregion


        /// <summary>
        /// 打开窗体响应事件
        /// </summary>
        /// <param name="hash">数据信息hash</param>
        /// <param name="windowInfoData">窗体配置数据</param>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {

            base.OnWindowOpen(hash, windowInfoData);
		
            // State is reset before the branches because the same window instance is reused across
            // opens.
            attackType.gameObject.SetActive (false);
            isMonster = false;
            // Keys are tested in this order and only the first one present is used; a hash with
            // isDungeon set to false fills nothing and plays no animation, yet the window still
            // closes after 2.5 seconds.
            if (hash.ContainsKey("isDungeon"))
            {
                bool isDungeon = (bool)hash["isDungeon"];
                
                if (isDungeon)
                {
	                // The boss comes from the dungeon currently selected in DungeonManager, not
	                // from the hash.
	                MonsterInfo bossInfo = Singleton<DungeonManager>.Instance.CurSelect.GetDungeonBoss();
	                isMonster = true;
	                SetUI(bossInfo);
	                Replay ();
                }
            }
            else if (hash.ContainsKey("pvpInfo"))
            {
                PvpHeroInfo pvpHeroInfo = hash["pvpInfo"] as PvpHeroInfo;
                SetPvpUI(pvpHeroInfo);
                Replay ();
            }
            else if (hash.ContainsKey("Boss"))
            {
	            MonsterInfo bossInfo = hash["Boss"] as MonsterInfo;
				isMonster = true;
				SetUI(bossInfo);
				// A Title of "0" marks an elite rather than a named boss; SetUI has already
				// written "0" into the title, so it is overwritten with fixed text before the
				// animation starts.
				if (bossInfo.Title == "0") {
					label_bossTitle.text = "精英怪物";
					// Runs the same reset-and-play sequence as Replay.
					NormalRePlay();
				}
				else {
					//根据怪物属性现实
					Replay();
				}
            }
	        else if (hash.ContainsKey("InvadePVPInfo"))
	        {
		        InvadeHeroInfo enemy = hash["InvadePVPInfo"] as InvadeHeroInfo;
		        SetInvadeUI(enemy);
		        Replay();
	        }

	        // Invoke finds the method by its name string, so renaming CloseMyself silently stops
	        // the auto-close; the delay counts from the open, not from the end of the tweens.
	        Invoke("CloseMyself", 2.5f);
        }
		
        //动画播放，标题的出现，类型的出现时间
		private void Replay () {
			// Callbacks are rewired and the labels hidden first; a tween on an inactive GameObject
			// does not update, so of the three PlayForward calls only the background moves at
			// once, and each label's tween advances after the previous callback activates it.
			SetPlay ();
			label_bossTitle.gameObject.SetActive (false);
			label_bossName.gameObject.SetActive (false);
			// Rewinds tweens left at their end by an earlier open so that they play again.
			bg.ResetToBeginning ();
			label_bossTitle.GetComponent <TweenScale>().ResetToBeginning ();
			label_bossName.GetComponent <TweenScale>().ResetToBeginning ();
			bg.PlayForward ();
			label_bossTitle.GetComponent <TweenScale>().PlayForward ();
			label_bossName.GetComponent <TweenScale>().PlayForward ();				
		}
		private void NormalRePlay () {
			SetPlay ();
			label_bossTitle.gameObject.SetActive (false);
			label_bossName.gameObject.SetActive (false);
			bg.ResetToBeginning ();
			label_bossTitle.GetComponent <TweenScale>().ResetToBeginning ();
			label_bossName.GetComponent <TweenScale>().ResetToBeginning ();
			bg.PlayForward ();
			label_bossTitle.GetComponent <TweenScale>().PlayForward ();
			label_bossName.GetComponent <TweenScale>().PlayForward ();				
		}
        
        private void SetPlay()
        {
	        // Clearing before SetOnFinished leaves exactly one callback per tween, so repeated
	        // opens do not fire the reveals or the camera shakes more than once.
	        bg.onFinished.Clear();
			label_bossTitle.GetComponent<TweenScale>().onFinished.Clear();
			label_bossName.GetComponent<TweenScale>().onFinished.Clear();
			bg.SetOnFinished(ShowBossTitle);
			label_bossTitle.GetComponent <TweenScale>().SetOnFinished(ShowBossName);
			label_bossName.GetComponent <TweenScale>().SetOnFinished(ShowBossTex);
        }

	    /// <summary>
	    /// Fills title and name from the monster; the icon gets the first sprite for physical
	    /// damage and the second for every other DamageType, while its visibility is left to
	    /// ShowBossTex.
	    /// </summary>
	    public void SetUI(MonsterInfo bossInfo)
	    {
		    if (bossInfo.IsBoss)
		    {
			    label_bossName.transform.localPosition = new Vector3(0, -13, 0);
			    label_bossTitle.transform.localPosition = new Vector3(0, 35, 0);
		    }
		    else
		    {
				    label_bossName.transform.localPosition = new Vector3(0, -13, 0);
				    label_bossTitle.transform.localPosition = new Vector3(0, 35, 0);
		    }
		    label_bossTitle.text = bossInfo.Title;
		    label_bossName.text = bossInfo.ShowName;
		    if (bossInfo.DamageType == DamageType.PhysicalDamage)
		    {
			    attackType.spriteName = "7.2_1";
		    }
		    else
		    {
			    attackType.spriteName = "7.2_2";
		    }

	    }

	    /// <summary>
	    /// PvP opponents get a fixed title text, the hero's name and no damage-type icon.
	    /// </summary>
	    private void SetPvpUI(HeroInfo pvpHeroInfo)
	    {
		    label_bossName.transform.localPosition = new Vector3(0, -13, 0);
		    label_bossTitle.transform.localPosition = new Vector3(0, 35, 0);
			attackType.gameObject.SetActive (false);
        	label_bossTitle.text = "挑战者";
        	label_bossName.text = pvpHeroInfo.UserHeroName;
	    }
	    /// <summary>
	    /// Same layout as SetPvpUI but for an invading player, with a different fixed title.
	    /// </summary>
	    private void SetInvadeUI(InvadeHeroInfo enemy)
	    {
		    label_bossName.transform.localPosition = new Vector3(0, -13, 0);
		    label_bossTitle.transform.localPosition = new Vector3(0, 35, 0);
			attackType.gameObject.SetActive (false);
        	label_bossTitle.text = "你的对手";
        	label_bossName.text = enemy.UserHeroName;
	    }
	    
	    
	    private void CloseMyself()
	    {
		    // Closes the window registered as BossShowPopup through the shared UI manager.
		    Singleton<MMUIManager>.Instance.CloseWindow("BossShowPopup");
	    }
    }
}
