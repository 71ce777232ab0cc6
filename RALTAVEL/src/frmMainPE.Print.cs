/*
 * Hooks the print-preview menu item so each click opens a modal frmPrv for the open project ps and
 * disposes it once the dialog closes.
 */
namespace RALTAVEL
{
    public partial class frmMainPE
    {
        /// <summary>
        /// 文件 > 打印预览：按打开的项目显示报表
        /// </summary>
        partial void InitPrintPreview()
        {
            tsmiPrintPreview.Click += (s, e) =>
            {
                using (frmPrv fp = new frmPrv(ps))
                {
                    fp.ShowDialog(this);
                }
            };
        }
    }
}
