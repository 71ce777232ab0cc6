/*
 * Builds the main window from partial pieces and holds the open project in ps. The constructor
 * wires the two language menu items, runs each Init part for the field-set, contour and case
 * pages, the device link and print preview, and then shows ps on every page. ChangeLanguage sets
 * the thread's UI culture and then asks each page to reapply its resources.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 主窗口：打开的项目、区域组、轮廓场、监控实例页，以及设备连接
    /// </summary>
    public partial class frmMainPE : Form
    {
        /// <summary>
        /// 打开的项目
        /// </summary>
        public ProjectSerialize ps = new ProjectSerialize();

        public frmMainPE()
        {
            InitializeComponent();
            tsmiChinese.Click += (s, e) => ChangeLanguage("zh-CN");
            tsmiEnglish.Click += (s, e) => ChangeLanguage("en");
            InitFieldSetPage();
            InitContourPage();
            InitCasePage();
            InitDeviceLink();
            InitPrintPreview();
            // ShowProject comes after every Init call, so the pages show ps only after their setup
            // has run.
            ShowProject();
        }

        /// <summary>
        /// 在各页显示 ps（启动时和打开项目后）
        /// </summary>
        public void ShowProject()
        {
            ShowFieldSetPage();
            ShowContourPage();
            ShowCasePage();
        }

        /// <summary>
        /// 切换界面语言，并让有 AppLang 的视图重新应用资源
        /// </summary>
        public void ChangeLanguage(string lang)
        {
            // The culture is set before the AppLang calls, so resources looked up on this thread
            // afterwards use the new language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            AppLangFieldSetPage(lang);
            AppLangContourPage(lang);
            AppLangCasePage(lang);
        }

        partial void InitFieldSetPage();
        partial void InitContourPage();
        partial void InitCasePage();
        partial void InitDeviceLink();
        partial void InitPrintPreview();
        partial void ShowFieldSetPage();
        partial void ShowContourPage();
        partial void ShowCasePage();
        partial void AppLangFieldSetPage(string lang);
        partial void AppLangContourPage(string lang);
        partial void AppLangCasePage(string lang);
    }
}
