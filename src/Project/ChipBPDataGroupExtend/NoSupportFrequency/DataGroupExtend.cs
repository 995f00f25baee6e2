/*
 * Holds the enable flag and three clock phase values of a BP data group extension, each phase
 * chosen from a list of 0 to 61. InitParam reacts to the transfer state either by building the
 * lists with default picks or by refreshing control visibility, and AfterInitParam only refreshes
 * visibility. ParseData loads saved values into the properties, and GetSendData packs them back
 * into a tuple of the flag and three phases. The phase setters match against their lists, so the
 * lists must exist before any phase is set.
 */
using ChipCommon.Attributes;
using ChipCommon.Interfaces;
using ChipCommon.Enums;
using GalaSoft.MvvmLight;
using Nova.SampleFrameWork.UI.Wpf.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Public.Enums;
using Nova.PDLayer.Plugins.ChipCommon.Helper;
using Common.Params;
using System.Windows;
using System.Collections.Generic;

namespace ChipBPDataGroupExtend.NoSupportFrequency
{
    /// <summary>
    /// The attribute marks this variant with the NoFreq frequency version; the V2 subclass carries
    /// Freq instead.
    /// </summary>
    [ChipPluginAttribute("", "", true, "1.0.0", "", VsFreqVersion = FreVerionEnum.NoFreq)]
    public class DataGroupExtend : ViewModelBase, IBPDataGroupExtend
    {
        private int _BPExtendEnable;
        private ObservableCollection<int> dclk2Phase_ItemSourse;
        private int _dclk2Phase;
        private ObservableCollection<int> vDclk1Phase_ItemSourse;
        private int _vDclk1Phase;
        private ObservableCollection<int> vDclk2Phase_ItemSourse;
        private int _vDclk2Phase;

        public int BPExtendEnable
        {
            get { return _BPExtendEnable; }
            set
            {
                _BPExtendEnable = value;
                RaisePropertyChanged(nameof(BPExtendEnable));
            }
        }

        public ObservableCollection<int> Dclk2Phase_ItemSourse
        {
            get { return dclk2Phase_ItemSourse; }
            set
            {
                dclk2Phase_ItemSourse = value;
                RaisePropertyChanged(nameof(Dclk2Phase_ItemSourse));
            }
        }

        public int Dclk2Phase
        {
            get { return _dclk2Phase; }
            set
            {
                // Until the list exists the assignment is dropped without notification, which is
                // why ParseData builds the lists before setting phases.
                if (dclk2Phase_ItemSourse == null)
                    return;
                // A value not in the list falls back to 0: with the list 0 to 61, setting 45
                // stores 45 but setting 62 or -1 stores 0.
                _dclk2Phase = dclk2Phase_ItemSourse.FirstOrDefault(x => x == value);
                RaisePropertyChanged(nameof(Dclk2Phase));
            }
        }

        public ObservableCollection<int> VDclk1Phase_ItemSourse
        {
            get { return vDclk1Phase_ItemSourse; }
            set
            {
                vDclk1Phase_ItemSourse = value;
                RaisePropertyChanged(nameof(VDclk1Phase_ItemSourse));
            }
        }

        public int VDclk1Phase
        {
            get { return _vDclk1Phase; }
            set
            {
                if (vDclk1Phase_ItemSourse == null)
                    return;
                _vDclk1Phase = vDclk1Phase_ItemSourse.FirstOrDefault(x => x == value);
                RaisePropertyChanged(nameof(VDclk1Phase));
            }
        }

        public ObservableCollection<int> VDclk2Phase_ItemSourse
        {
            get { return vDclk2Phase_ItemSourse; }
            set
            {
                vDclk2Phase_ItemSourse = value;
                RaisePropertyChanged(nameof(VDclk2Phase_ItemSourse));
            }
        }

        public int VDclk2Phase
        {
            get { return _vDclk2Phase; }
            set
            {
                if (vDclk2Phase_ItemSourse == null)
                    return;
                _vDclk2Phase = vDclk2Phase_ItemSourse.FirstOrDefault(x => x == value);
                RaisePropertyChanged(nameof(VDclk2Phase));
            }
        }

        public ChipPluginAttribute ChipPlugin { get; set; }

        /// <summary>
        /// 功能调整显示与隐藏
        /// </summary>
        /// <param name="transferState"></param>
        public void InitParam(TransferState transferState)
        {
            //新建工程把List都初始化一遍,其他改工程不重建list
            if (transferState == TransferState.ChangeSoftware)
            {
                // A software change always rebuilds the lists and resets the phases to their
                // defaults, discarding current picks.
                InitDclkPhaseList();
            }
            else if (transferState == TransferState.ResetFreq || transferState == TransferState.NPF_DataGroupExtend)
            {
                // Only the Dclk2Phase list is checked; a populated list is kept along with the
                // current picks.
                if (dclk2Phase_ItemSourse == null || dclk2Phase_ItemSourse.Count == 0)
                {
                    InitDclkPhaseList();
                }
            }
            else if (transferState == TransferState.ChangeProject)
            {
                // A project change keeps the data and only re-evaluates which controls are
                // visible; any other state does nothing.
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
            // Example: BPExtendEnable 1 with phases 2, 1, 1 gives (true, 2, 1, 1); an enable of 0
            // or below gives false.
            return new Tuple<bool, int, int, int>(BPExtendEnable > 0, Dclk2Phase, VDclk1Phase, VDclk2Phase);
        }

        /// <summary>
        /// 读取工程文件解析BP属性值，更新到该模块的属性
        /// </summary>
        /// <param name="enable"></param>
        /// <param name="data"></param>
        public void ParseData(bool enable, int[] data)
        {
            // The flag is stored before the length check, so a null or short array still updates
            // it while leaving the phases untouched.
            BPExtendEnable = enable ? 1 : 0;
            if (data == null || data.Length < 3) return;
            if (Dclk2Phase_ItemSourse == null ||
                VDclk1Phase_ItemSourse == null ||
                VDclk2Phase_ItemSourse == null)
            {
                // Building the lists also resets the phases to 2, 1, 1, but the lines below
                // overwrite them; without the lists the setters would ignore the data.
                InitDclkPhaseList();
            }
            // Entries are read in the fixed order Dclk2, VDclk1, VDclk2; entries past the third
            // are ignored and out-of-range ones become 0.
            Dclk2Phase = data[0];
            VDclk1Phase = data[1];
            VDclk2Phase = data[2];
        }

        /// <summary>
        /// 填充下拉列表
        /// </summary>
        private void InitDclkPhaseList()
        {
            // Builds the 62 options 0 through 61 once and copies them into three separate
            // collections.
            var source = new List<int>();
            for (int i = 0; i < 62; i++)
            {
                source.Add(i);
            }
            Dclk2Phase_ItemSourse = new ObservableCollection<int>(source);
            VDclk1Phase_ItemSourse = new ObservableCollection<int>(source);
            VDclk2Phase_ItemSourse = new ObservableCollection<int>(source);

            // Default picks are index 2 and index 1, which equal the values 2 and 1 since the list
            // starts at 0.
            Dclk2Phase = Dclk2Phase_ItemSourse[2];
            VDclk1Phase = VDclk1Phase_ItemSourse[1];
            VDclk2Phase = VDclk2Phase_ItemSourse[1];
        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        private void UpdateUIShow()
        {
            //根据数据处理属性显示隐藏
            var visibility = Helper.ConvertBoolToVisibility(ConstFunctionList.Instance.IsBPDataGroupExtend);
            // All four controls must be found with the expected types in the None group; if any
            // lookup fails, no visibility is changed.
            if (ExpandHelper.FindFrequencyControl("BPExtendEnable", FreqyencyGroupEnum.None) is NovaCheckBox BPExtendEnable_checkbox && ExpandHelper.FindFrequencyControl("Dclk2Phase", FreqyencyGroupEnum.None) is NovaComboBox Dclk2Phase_combo && ExpandHelper.FindFrequencyControl("VDclk1Phase", FreqyencyGroupEnum.None) is NovaComboBox VDclk1Phase_combo && ExpandHelper.FindFrequencyControl("VDclk2Phase", FreqyencyGroupEnum.None) is NovaComboBox VDclk2Phase_combo)
            {
                BPExtendEnable_checkbox.Visibility = visibility;
                Dclk2Phase_combo.Visibility = visibility;
                VDclk1Phase_combo.Visibility = visibility;
                VDclk2Phase_combo.Visibility = visibility;
            }
        }
    }
}
