/*
 * Reuses the NoFreq data group under the Freq version attribute.
 */
using System;
using ChipCommon.Attributes;
using Common.Public.Enums;
using ChipCommon;

namespace ChipBPDataGroupExtend.SupportFrequencyV2
{
    [ChipPluginAttribute("", "", true, "1.0.0", "", VsFreqVersion = FreVerionEnum.Freq)]
    public class DataGroupExtend : NoSupportFrequency.DataGroupExtend
    {
        /// <summary>
        /// 返回BP double dpm模块属性值
        /// </summary>
        /// <returns></returns>
        public new Tuple<bool, int, int, int> GetSendData()
        {
            return new Tuple<bool, int, int, int>(BPExtendEnable > 0, Dclk2Phase, VDclk1Phase, VDclk2Phase);
        }
    }
}
