/*
 * Builds one fixed 760 by 108 row of the configuration comparison for a recognition field.
 * CmpText.AddMarkAndItem adds the mark and the caption, and the caption takes its name from cur
 * only. Two ContourDetectionFieldView previews then sit at the shared CurLeft and CfgLeft columns,
 * with the current field on the left and the device field on the right.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 配置差异的一行：当前配置和设备内配置的同一识别场，各用一个 ContourDetectionFieldView 绘制
    /// </summary>
    public class CmpContour : UserControl
    {
        public CmpContour(ContourDetectionField cur, ContourDetectionField cfg)
        {
            Size = new Size(CmpText.RowWidth, 108);
            Margin = new Padding(3, 1, 3, 1);
            BackColor = Color.White;

            CmpText.AddMarkAndItem(this, Properties.Resources.recognitionField + " " + cur.contourFieldName);

            ContourDetectionFieldView cdfvCur = new ContourDetectionFieldView(cur);
            cdfvCur.Location = new Point(CmpText.CurLeft, 4);
            ContourDetectionFieldView cdfvCfg = new ContourDetectionFieldView(cfg);
            cdfvCfg.Location = new Point(CmpText.CfgLeft, 4);

            Controls.Add(cdfvCur);
            Controls.Add(cdfvCfg);
        }
    }
}
