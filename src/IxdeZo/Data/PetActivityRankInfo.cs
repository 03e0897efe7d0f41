/*
 * One leaderboard entry built by HandlerActivityPowerRank; the constructor takes rank before
 * score, so its third argument becomes Rank.
 */
using IxdeZo.UI;
using UnityEngine;
using DG.Tweening;

namespace IxdeZo.Data
{
    public class PetActivityRankInfo
    {
        public string HeroUUID;
        public int Rank;
        public string Name;
        public int Score;
        public PetActivityRankInfo(string uuid, string name, int rank,int score)
        {
            HeroUUID = uuid;
            Rank = rank;
            Name = name;
            Score = score;
        }
    }
}
