/*
 * Holds the shared scan-angle and zone-distance settings as static fields, and starts the
 * application with a UI culture chosen from the command line.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// iPointCount is computed once at type initialization from the angle fields declared above it:
    /// (45 + 225) / 0.5 + 1 = 541, and later changes to those fields do not update it.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 起始角：第0个角度步位于 -dStartAngle°
        /// </summary>
        public static double dStartAngle = 45;
        /// <summary>
        /// 终止角：最后一个角度步
        /// </summary>
        public static double dEndAngle = 225;
        /// <summary>
        /// 每个角度步的度数
        /// </summary>
        public static double dAngleResolution = 0.5;
        /// <summary>
        /// 每个区域的角度步数（pfField 数组的长度）
        /// </summary>
        public static int iPointCount = (int)((dStartAngle + dEndAngle) / dAngleResolution) + 1;

        /// <summary>
        /// 保护区（及工作模式1的保护区2）的最大距离(mm)
        /// </summary>
        public static double dLaserZone1Distance = 4000;
        /// <summary>
        /// 工作模式2的警告区1的最大距离(mm)
        /// </summary>
        public static double dLaserZone2Distance = 27000;
        /// <summary>
        /// 警告区2的最大距离(mm)
        /// </summary>
        public static double dLaserZone3Distance = 27000;

        /// <summary>
        /// 应用程序的主入口点。参数 en 以英文启动，默认中文。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Only an exact "en" argument selects English; any other or no argument gives zh-CN.
            string lang = Array.IndexOf(args, "en") >= 0 ? "en" : "zh-CN";
            // The culture is set before the main form is created, so its localized resources load
            // in that language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            Application.EnableVisualStyles();
            // This must run before any window is created, which is why it comes before
            // Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMainPE());
        }
    }
}
