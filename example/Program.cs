// Does the host program's part for the plug-in: picks the class of a frequency version, then
// drives it as for a new project and as when a project file is read.
using System;
using System.Linq;
using ChipCommon.Attributes;
using ChipCommon.Enums;
using ChipCommon.Interfaces;
using Common.Public.Enums;

namespace HostExample
{
    public class Program
    {
        public static int Main(string[] args)
        {
            // Only the version and the enable flag are required. The tests show that a plug-in
            // given fewer than three phase values changes only the enable flag.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: <NoFreq|Freq|FuncFreq> <enable 0|1> <Dclk2Phase> <VDclk1Phase> <VDclk2Phase>");
                return 1;
            }
            // Enum.Parse is case-sensitive here and throws on a name that FreVerionEnum does not
            // define.
            var version = (FreVerionEnum)Enum.Parse(typeof(FreVerionEnum), args[0]);
            var found = typeof(ChipBPDataGroupExtend.Helper).Assembly.GetTypes()
                .Select(t => new { Type = t, ChipPlugin = (ChipPluginAttribute)Attribute.GetCustomAttribute(t, typeof(ChipPluginAttribute), false) })
                .First(p => p.ChipPlugin?.VsFreqVersion == version);
            var plugin = (IBPDataGroupExtend)Activator.CreateInstance(found.Type);
            // Activator only constructs the class, so the host has to hand it its attribute.
            plugin.ChipPlugin = found.ChipPlugin;
            Console.WriteLine(found.Type.FullName);

            plugin.InitParam(TransferState.ChangeSoftware);
            Console.WriteLine("new project: " + plugin.GetSendData());

            // int.Parse throws on any phase value that is not a whole number.
            plugin.ParseData(args[1] == "1", args.Skip(2).Select(int.Parse).ToArray());
            Console.WriteLine("to the chip: " + plugin.GetSendData());
            return 0;
        }
    }
}
