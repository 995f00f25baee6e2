/*
 * Holds the enable flag and three clock phase values of a BP data group extension as free integers
 * shown in number fields, with no option lists. Phases start at 30, 25 and 25; a software change
 * restores those values and clears the flag, while a project change or AfterInitParam only
 * refreshes control visibility. ParseData stores saved values as given, and GetSendData returns
 * them with the flag reduced to a bool.
 */
using ChipCommon;
using ChipCommon.Attributes;
using ChipCommon.Enums;
using ChipCommon.Interfaces;
using GalaSoft.MvvmLight;
using Nova.SampleFrameWork.UI.Wpf.Controls;
using System;
using Common.Public.Enums;
using Nova.PDLayer.Plugins.ChipCommon.Helper;
using Common.Params;
using Common.Controls;
using System.Windows;

namespace ChipBPDataGroupExtend.SupportFrequencyV3
{
    /// <summary>
    /// Marked with the FuncFreq frequency version, unlike the NoFreq and Freq variants.
    /// </summary>
    [ChipPluginAttribute("", "", true, "1.0.0", "", VsFreqVersion = FreVerionEnum.FuncFreq)]
    public class DataGroupExtend : ViewModelBase, IBPDataGroupExtend
    {
        public ChipPluginAttribute ChipPlugin { get; set; }

        private int _BPExtendEnable;
        public int BPExtendEnable
        {
            get { return _BPExtendEnable; }
            set
            {
                _BPExtendEnable = value;
                RaisePropertyChanged("BPExtendEnable");
            }
        }
        /// <summary>
        /// These starting defaults match the reset values in InitParam, so a new instance and a
        /// software change agree.
        /// </summary>
        private int _dclk2Phase = 30;
        public int Dclk2Phase
        {
            get { return _dclk2Phase; }
            set
            {
                // No range check: any integer, including negatives, is stored and sent as is.
                _dclk2Phase = value;
                RaisePropertyChanged("Dclk2Phase");
            }
        }

        private int _vDclk1Phase = 25;
        public int VDclk1Phase
        {
            get { return _vDclk1Phase; }
            set
            {
                _vDclk1Phase = value;
                RaisePropertyChanged("VDclk1Phase");
            }
        }

        private int _vDclk2Phase = 25;
        public int VDclk2Phase
        {
            get { return _vDclk2Phase; }
            set
            {
                _vDclk2Phase = value;
                RaisePropertyChanged("VDclk2Phase");
            }
        }

        /// <summary>
        /// 功能调整显示与隐藏
        /// </summary>
        /// <param name="transferState"></param>
        public void InitParam(TransferState transferState)
        {
            // Unlike the NoFreq variant, ResetFreq and NPF_DataGroupExtend are not handled, so
            // those states change nothing.
            if (transferState == TransferState.ChangeSoftware)
            {
                BPExtendEnable = 0;
                Dclk2Phase = 30;
                VDclk1Phase = 25;
                VDclk2Phase = 25;
            }
            else if (transferState == TransferState.ChangeProject)
            {
                UpdateUIShow();
            }
        }

        /// <summary>
        /// 导入工程文件刷新该模块的属性显隐
        /// </summary>
        public void AfterInitParam()
        {
            UpdateUIShow();
        }

        /// <summary>
        /// 返回BP double dpm模块属性值
        /// </summary>
        /// <returns></returns>
        public Tuple<bool, int, int, int> GetSendData()
        {
            // Enable above zero maps to true, e.g. 1, 30, 25, 25 gives (true, 30, 25, 25).
            return new Tuple<bool, int, int, int>(BPExtendEnable > 0, Dclk2Phase, VDclk1Phase, VDclk2Phase);
        }

        /// <summary>
        /// 读取工程文件解析BP属性值，更新到该模块的属性
        /// </summary>
        /// <param name="enable"></param>
        /// <param name="data"></param>
        public void ParseData(bool enable, int[] data)
        {
            // The flag updates even when data is null or shorter than three, and the phases then
            // keep their prior values; e.g. (true, [40, 20]) only sets the flag to 1.
            BPExtendEnable = enable ? 1 : 0;
            if (data == null || data.Length < 3) return;
            // Values are stored without matching a list, so 70 stays 70 rather than becoming 0 as
            // in the NoFreq variant.
            Dclk2Phase = data[0];
            VDclk1Phase = data[1];
            VDclk2Phase = data[2];
        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        private void UpdateUIShow()
        {
            //根据数据处理属性显示隐藏
            var visibility = Helper.ConvertBoolToVisibility(ConstFunctionList.Instance.IsBPDataGroupExtend);
            // Lookups use the Primary group and expect number fields; if any of the four is
            // missing or of another type, none is changed.
            if (ExpandHelper.FindFrequencyControl("BPExtendEnable", FreqyencyGroupEnum.Primary) is NovaCheckBox BPExtendEnable_checkbox && ExpandHelper.FindFrequencyControl("Dclk2Phase", FreqyencyGroupEnum.Primary) is NovaNumberField Dclk2Phase_num && ExpandHelper.FindFrequencyControl("VDclk1Phase", FreqyencyGroupEnum.Primary) is NovaNumberField VDclk1Phase_num && ExpandHelper.FindFrequencyControl("VDclk2Phase", FreqyencyGroupEnum.Primary) is NovaNumberField VDclk2Phase_num)
            {
                BPExtendEnable_checkbox.Visibility = visibility;
                Dclk2Phase_num.Visibility = visibility;
                VDclk1Phase_num.Visibility = visibility;
                VDclk2Phase_num.Visibility = visibility;
            }
        }
    }
}
