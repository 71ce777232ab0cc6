/*
 * Starts the example. The argument "en" anywhere in args selects English, and otherwise Chinese is
 * used. The UI culture is set before the form is created, and the same lang is passed to the form
 * for its own texts.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace UIControlsExample
{
    static class Program
    {
        /// <summary>
        /// 示例程序：一个窗体承载两个编码器面板。参数 en 以英文启动，默认中文。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string lang = Array.IndexOf(args, "en") >= 0 ? "en" : "zh-CN";
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ExampleForm(lang));
        }
    }
}
