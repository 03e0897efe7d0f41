/*
 * Fills one entry of a guild boss ranking list from a GuildBossGuildRankShowData. Awake caches the
 * child widgets by name, and RefreshItem, which relies on that cache, writes the rank, icon, name,
 * level, total power and damage into them.
 */
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI {
	public class GuildBossRankItemUI : MonoBehaviour
	{
		//排名图标属性
		private UISprite honorSprite;
		//帮会图标属性
		private UISprite guildIcon;
		//排名标签
		private UILabel rankLabel;
		//帮会昵称标签    
		private UILabel guildNameLabel;
		//帮会等级标签
		private UILabel guildLevelLabel;
		//帮会总战力标签
		private UILabel totalPowerLabel;
		//伤害量标签
		private UILabel totalDamageLabel;

		//--------------------------- from MonoBehaviour ---------------------
		#region MonoBehaviour
		private void Awake()
		{
			LoadContent();
		}

		#endregion
		//加载组件
		private void LoadContent()
		{
			honorSprite = MMUIHelper.FindDeepChild(gameObject, "sprite_honour").gameObject.GetComponent<UISprite>();;
			guildIcon = MMUIHelper.FindDeepChild(gameObject, "guildIcon").gameObject.GetComponent<UISprite>();
			rankLabel = MMUIHelper.FindDeepChild(gameObject, "label_rank").gameObject.GetComponent<UILabel>();
			guildNameLabel = MMUIHelper.FindDeepChild(gameObject, "label_name").gameObject.GetComponent<UILabel>();
			guildLevelLabel = MMUIHelper.FindDeepChild(gameObject, "label_level").gameObject.GetComponent<UILabel>();
			totalPowerLabel = MMUIHelper.FindDeepChild(gameObject, "totalPowerLabel").gameObject.GetComponent<UILabel>();
			totalDamageLabel = MMUIHelper.FindDeepChild(gameObject, "totalDamageLabel").gameObject.GetComponent<UILabel>();
		}



		/// <summary>
		/// Only the first three ranks use an honour sprite. Every other rank shows its number in
		/// rankLabel.
		/// </summary>
		public void RefreshItem(GuildBossGuildRankShowData data)
		{
			int rank = (int)data.GuildRank;
			// Both widgets are reset before branching, so an item reused after showing a top-three
			// rank does not keep the sprite.
			honorSprite.gameObject.SetActive (false);
			rankLabel.gameObject.SetActive(true);
			rankLabel.text = rank.ToString ();

			if (rank == 1) {
				rankLabel.gameObject.SetActive(false);
				honorSprite.gameObject.SetActive (true);
				honorSprite.spriteName="5.5_2_1";
			} else if (rank == 2) {
				rankLabel.gameObject.SetActive(false);
				honorSprite.gameObject.SetActive (true);
				honorSprite.spriteName="5.5_2_2";
			} else if (rank == 3) {
				rankLabel.gameObject.SetActive(false);
				honorSprite.gameObject.SetActive (true);
				honorSprite.spriteName="5.5_2_3";
			}
			// The icon sprite name is the fixed prefix with GuildIconID appended, so an ID of 4
			// gives "5.8_tb_4".
			guildIcon.spriteName="5.8_tb_"+data.GuildIconID.ToString();
			guildNameLabel.text = data.GuildName;
			guildLevelLabel.text = "Lv"+ data.GuildLevel.ToString();
			totalPowerLabel.text = "总战力:" + data.TotalPower.ToString();
			totalDamageLabel.text = "伤害量:"+data.TotalDMG.ToString();
		}
	}
}
