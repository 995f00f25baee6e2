/*
 * Checks with xUnit how the three frequency-version plug-ins are found and how they behave. The
 * aliases NoFreq, Freq and FuncFreq name the classes under test, and each test builds fresh
 * instances, so no state passes between tests. Most tests drive the plug-ins through
 * IBPDataGroupExtend, calling InitParam and ParseData in varying orders. They then read
 * GetSendData, whose tuple holds the enable flag followed by the three values given to ParseData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChipCommon.Attributes;
using ChipCommon.Enums;
using ChipCommon.Interfaces;
using Common.Public.Enums;
using Xunit;
using NoFreq = ChipBPDataGroupExtend.NoSupportFrequency.DataGroupExtend;
using Freq = ChipBPDataGroupExtend.SupportFrequencyV2.DataGroupExtend;
using FuncFreq = ChipBPDataGroupExtend.SupportFrequencyV3.DataGroupExtend;

namespace ChipBPDataGroupExtend.Tests
{
    public class DataGroupExtendTests
    {
        [Fact]
        public void EachFrequencyVersionHasOnePlugin()
        {
            // Single fails the test if a class lacks the attribute or has it twice, and
            // ToDictionary fails it if two classes share a version.
            var plugins = typeof(Helper).Assembly.GetTypes()
                .Where(t => typeof(IBPDataGroupExtend).IsAssignableFrom(t))
                .ToDictionary(t => t.GetCustomAttributes(typeof(ChipPluginAttribute), false).Cast<ChipPluginAttribute>().Single().VsFreqVersion);

            Assert.Equal(typeof(NoFreq), plugins[FreVerionEnum.NoFreq]);
            Assert.Equal(typeof(Freq), plugins[FreVerionEnum.Freq]);
            Assert.Equal(typeof(FuncFreq), plugins[FreVerionEnum.FuncFreq]);
            // A count of 3 means no further class in the assembly implements the interface.
            Assert.Equal(3, plugins.Count);
        }

        [Fact]
        public void ChangeSoftwareSetsTheDefaults()
        {
            var noFreq = new NoFreq();
            ((IBPDataGroupExtend)noFreq).InitParam(TransferState.ChangeSoftware);
            Assert.Equal(Enumerable.Range(0, 62), noFreq.Dclk2Phase_ItemSourse);
            Assert.Equal(Enumerable.Range(0, 62), noFreq.VDclk1Phase_ItemSourse);
            Assert.Equal(Enumerable.Range(0, 62), noFreq.VDclk2Phase_ItemSourse);
            Assert.Equal(Tuple.Create(false, 2, 1, 1), noFreq.GetSendData());

            IBPDataGroupExtend funcFreq = new FuncFreq();
            funcFreq.ParseData(true, new[] { 1, 2, 3 });
            // ParseData runs first, so this shows that ChangeSoftware overwrites parsed values
            // with the defaults.
            funcFreq.InitParam(TransferState.ChangeSoftware);
            Assert.Equal(Tuple.Create(false, 30, 25, 25), funcFreq.GetSendData());
        }

        [Theory]
        [InlineData(TransferState.ResetFreq)]
        [InlineData(TransferState.NPF_DataGroupExtend)]
        public void ResetFillsOnlyEmptyLists(TransferState state)
        {
            // A plug-in with nothing parsed gets the defaults (false, 2, 1, 1) from either state.
            IBPDataGroupExtend empty = new NoFreq();
            empty.InitParam(state);
            Assert.Equal(Tuple.Create(false, 2, 1, 1), empty.GetSendData());

            IBPDataGroupExtend parsed = new NoFreq();
            parsed.ParseData(true, new[] { 10, 20, 30 });
            // Parsed values survive both states unchanged.
            parsed.InitParam(state);
            Assert.Equal(Tuple.Create(true, 10, 20, 30), parsed.GetSendData());
        }

        [Fact]
        public void ParseDataTakesTheProjectValues()
        {
            IBPDataGroupExtend noFreq = new NoFreq();
            // The test expects 62, one past the 0 to 61 lists checked at 192, to come back as 0,
            // while 61 and 0 stay.
            noFreq.ParseData(true, new[] { 61, 0, 62 });
            Assert.Equal(Tuple.Create(true, 61, 0, 0), noFreq.GetSendData());

            IBPDataGroupExtend funcFreq = new FuncFreq();
            // FuncFreq keeps 100, -1 and 62 as given.
            funcFreq.ParseData(true, new[] { 100, -1, 62 });
            Assert.Equal(Tuple.Create(true, 100, -1, 62), funcFreq.GetSendData());
        }

        [Fact]
        public void ParseDataWithoutThreeValuesSetsOnlyEnable()
        {
            IBPDataGroupExtend noFreq = new NoFreq();
            noFreq.InitParam(TransferState.ChangeSoftware);
            // With only two values, enable is set but the defaults 2, 1, 1 stay.
            noFreq.ParseData(true, new[] { 10, 20 });
            Assert.Equal(Tuple.Create(true, 2, 1, 1), noFreq.GetSendData());

            IBPDataGroupExtend funcFreq = new FuncFreq();
            // A null array acts the same, and the fresh FuncFreq already reports 30, 25, 25
            // without any InitParam call.
            funcFreq.ParseData(true, null);
            Assert.Equal(Tuple.Create(true, 30, 25, 25), funcFreq.GetSendData());
        }

        [Fact]
        public void FreqSendsTheSameThroughClassAndInterface()
        {
            var freq = new Freq();
            freq.ParseData(true, new[] { 3, 4, 5 });
            Assert.Equal(Tuple.Create(true, 3, 4, 5), freq.GetSendData());
            // Both the class member and the interface member must return the same tuple.
            Assert.Equal(Tuple.Create(true, 3, 4, 5), ((IBPDataGroupExtend)freq).GetSendData());
        }

        [Fact]
        public void SettingAPropertyNotifiesTheView()
        {
            var funcFreq = new FuncFreq();
            var names = new List<string>();
            funcFreq.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            // Each set must raise exactly one notification, named after its property.
            funcFreq.Dclk2Phase = 1;
            funcFreq.VDclk2Phase = 2;
            Assert.Equal(new[] { "Dclk2Phase", "VDclk2Phase" }, names);
        }
    }
}
