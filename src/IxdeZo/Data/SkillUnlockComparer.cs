using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// Orders locked skills the way they open: by the upgrade level they need, then the honour they
    /// cost, then their id.
    /// </summary>
    public class SkillUnlockComparer : IComparer<SkillInfo>
    {
        public int Compare(SkillInfo x, SkillInfo y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;
            int result = x.NeedUpgradeLevel.CompareTo(y.NeedUpgradeLevel);
            if (result != 0) return result;
            result = x.UnlockHonourNum.CompareTo(y.UnlockHonourNum);
            if (result != 0) return result;
            return x.Id.CompareTo(y.Id);
        }
    }
}
