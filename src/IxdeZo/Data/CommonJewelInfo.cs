using System;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// A jewel that adds FinalValue to one primary stat, the one its effect type names.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class CommonJewelInfo : JewelBaseInfo
    {
        public CommonJewelInfo(JewelData jewelData) : base(jewelData)
        {
            thisFL = (FLAttri)Enum.Parse(typeof(FLAttri), jewelData.JeweEffectlType);
        }

        public FLAttri thisFL { get; private set; }
    }
}
