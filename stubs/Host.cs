// Plain stand-ins for the host program's own types that the plug-in uses (the host itself is not rebuilt):
// only the members that the plug-in calls, and what the host does with them.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using ChipCommon.Attributes;
using ChipCommon.Enums;
using Common.Public.Enums;

namespace Common.Public.Enums
{
    public enum FreVerionEnum { NoFreq, Freq, FuncFreq }

    public enum FreqyencyGroupEnum { None, Primary }
}

namespace ChipCommon.Enums
{
    public enum TransferState { ChangeSoftware, ChangeProject, ResetFreq, NPF_DataGroupExtend }
}

namespace ChipCommon.Attributes
{
    /// <summary>
    /// Marks a chip plug-in class; the host picks the class whose VsFreqVersion is the chip's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ChipPluginAttribute : Attribute
    {
        public ChipPluginAttribute(string name, string description, bool enable, string version, string remark)
        {
        }

        public FreVerionEnum VsFreqVersion { get; set; }
    }
}

namespace ChipCommon.Interfaces
{
    public interface IBPDataGroupExtend
    {
        ChipPluginAttribute ChipPlugin { get; set; }

        void InitParam(TransferState transferState);

        void AfterInitParam();

        Tuple<bool, int, int, int> GetSendData();

        void ParseData(bool enable, int[] data);
    }
}

namespace Common.Params
{
    /// <summary>
    /// The chip's function list; the host sets it from what the chip supports.
    /// </summary>
    public class ConstFunctionList
    {
        public static ConstFunctionList Instance { get; } = new ConstFunctionList();

        public bool IsBPDataGroupExtend { get; set; }
    }
}

namespace Nova.PDLayer.Plugins.ChipCommon.Helper
{
    public static class ExpandHelper
    {
        /// <summary>
        /// The controls of the host's frequency page by name and group; the host fills it.
        /// </summary>
        public static Dictionary<(string, FreqyencyGroupEnum), Control> FrequencyControls { get; } = new Dictionary<(string, FreqyencyGroupEnum), Control>();

        public static Control FindFrequencyControl(string name, FreqyencyGroupEnum group)
        {
            FrequencyControls.TryGetValue((name, group), out var control);
            return control;
        }
    }
}

namespace Nova.SampleFrameWork.UI.Wpf.Controls
{
    public class NovaCheckBox : CheckBox
    {
    }

    public class NovaComboBox : ComboBox
    {
    }
}

namespace Common.Controls
{
    public class NovaNumberField : Control
    {
    }
}
