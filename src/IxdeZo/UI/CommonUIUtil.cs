/*
 * Static lookups that turn reward types and district states into the sprite names and Chinese
 * labels the UI shows. Any value without a case maps to an empty string.
 */
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class CommonUIUtil
    {
        public static string GetCommonSpriteName(CommonRewardType type)
        {
            switch (type)
            {
                case CommonRewardType.Diamond:
                    return "dj_zs";
                case CommonRewardType.Gold:
                    return "dj_jb";
                case CommonRewardType.Honour:
                    return "dj_ry";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Busy and Full share the same sprite name, so only the text from GetDistrictStateDes
        /// tells them apart. Close has its own sprite.
        /// </summary>
        public static string GetDistrictStateSN(DistrictState state)
        {
            switch (state)
            {
                case DistrictState.Free:
                    return "3.1_5_1";
                case DistrictState.Busy:
                    return "3.1_5_2";
                case DistrictState.Full:
                    return "3.1_5_2";
                case DistrictState.Close:
                    return "3.1_5_3";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gives the display label for each state, in the same order as GetDistrictStateSN. An
        /// unhandled state gives an empty label.
        /// </summary>
        public static string GetDistrictStateDes(DistrictState state)
        {
            switch (state)
            {
                case DistrictState.Free:
                    return "流畅";
                case DistrictState.Busy:
                    return "火爆";
                case DistrictState.Full:
                    return "爆满";
                case DistrictState.Close:
                    return "维护";
                default:
                    return string.Empty;
            }
        }
    }
}
