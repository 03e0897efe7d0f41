/*
 * Holds a world boss's type and ID along with its remaining and total hit points, both kept as
 * obscured doubles.
 */
#region Using Directives

using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;

#endregion

namespace IxdeZo.Data
{
    public class WorldBossSimpleData
    {
        #region Public Fields

        public int BossType;

        public int BossID;

        public ObscuredDouble HPRemain;

        public ObscuredDouble totalHP;

        #endregion
    }
}
