/*
 * Adds nothing to ComboBox; MonitorCaseItem uses this type for its four drop-down lists.
 */
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 监控实例行中使用的下拉框
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
        }
    }
}
