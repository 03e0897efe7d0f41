using System;
using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// The four class templates, one HeroInfo per HeroType built from the hero table (LocalData
    /// HeroDataList). A new or selected hero, a teammate and an arena opponent each start as a copy
    /// of their class's template.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class HeroManager : Singleton<HeroManager>
    {
        public Dictionary<HeroType, HeroInfo> HeroTypeDic { get; private set; }

        public HeroManager()
        {
            HeroTypeDic = new Dictionary<HeroType, HeroInfo>();
        }

        [SingletonData("Init")]
        public override void InitLocalData()
        {
            HeroTypeDic.Clear();
            foreach (HeroData heroData in MonoSingleton<LocalData>.Instance.HeroDataList)
            {
                var template = new HeroInfo(heroData);
                // One template per class; a later row of the same class replaces an earlier one.
                HeroTypeDic[template.HeroType] = template;
            }
        }
    }
}
