using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 配置差异的一行：当前配置和设备内配置的同一识别场并排绘制
    /// </summary>
    public class CmpContour : UserControl
    {
        private ContourDetectionField cdfCur;
        private ContourDetectionField cdfCfg;
        private Panel pnCur;
        private Panel pnCfg;
        private float scale;

        public CmpContour(ContourDetectionField cur, ContourDetectionField cfg)
        {
            cdfCur = cur;
            cdfCfg = cfg;
            Size = new Size(CmpText.RowWidth, 130);
            Margin = new Padding(3, 1, 3, 1);
            BackColor = Color.White;

            CmpText.AddMarkAndItem(this, Properties.Resources.recognitionField + " " + cur.contourFieldName);

            pnCur = NewView(CmpText.CurLeft, cur);
            pnCfg = NewView(CmpText.CfgLeft, cfg);

            // 两侧用同一比例，以便直接比较
            float extent = Math.Max(Extent(cur), Extent(cfg));
            scale = extent > 0 ? 100 * extent / (pnCur.Width / 2 - 8) : 0;

            Controls.Add(pnCur);
            Controls.Add(pnCfg);
        }

        private Panel NewView(int left, ContourDetectionField cdf)
        {
            Panel pn = new Panel();
            pn.Location = new Point(left, 4);
            pn.Size = new Size(CmpText.ValueWidth - 40, 122);
            pn.BorderStyle = BorderStyle.FixedSingle;
            pn.Paint += (s, e) =>
            {
                e.Graphics.DrawString(cdf.contourFieldName, Font, Brushes.Black, 2, 2);
                PointF origin = new PointF(pn.Width / 2, pn.Height * 4 / 5);
                e.Graphics.DrawLine(Pens.LightGray, 5, origin.Y, pn.Width - 5, origin.Y);
                cdf.DrawInSmallView(e.Graphics, origin, 0, scale);
            };
            return pn;
        }

        /// <summary>
        /// 轮廓点离原点的最大距离（水平按半宽，向上按高度的4/5 折算）
        /// </summary>
        private static float Extent(ContourDetectionField cdf)
        {
            float m = 0;
            foreach (ContourFieldLine line in cdf.contourFieldLines)
            {
                for (int i = 0; i < line.PointsCount; i++)
                {
                    m = Math.Max(m, Math.Abs(line[i].ptf.X));
                    m = Math.Max(m, Math.Abs(line[i].ptf.Y) * 1.3f);
                }
            }
            return m;
        }
    }
}
