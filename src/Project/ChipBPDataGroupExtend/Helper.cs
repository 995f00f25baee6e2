/*
 * Maps a flag to a WPF Visibility for showing or hiding controls.
 */
using System.Windows;

namespace ChipBPDataGroupExtend
{
    public class Helper
    {
        /// <summary>
        /// 根据传进来的参数判断返回Visible或Collapsed
        /// </summary>
        /// <param name="isSupport"></param>
        /// <returns></returns>
        public static Visibility ConvertBoolToVisibility(bool isSupport)
        {
            // False gives Collapsed rather than Hidden, so the control takes no layout space.
            if (isSupport)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }
    }
}
