/*
 * Builds one 108-pixel-high comparison row for a zone group. CmpText.AddMarkAndItem adds the mark
 * and a caption named from cur, and then a FieldSetView for each side is placed at the shared
 * value columns. Both views draw with the same workMode.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 配置差异的一行：当前配置和设备内配置的同一区域组，各用一个 FieldSetView 绘制
    /// </summary>
    public class CmpFieldSet : UserControl
    {
        public CmpFieldSet(FieldSet cur, FieldSet cfg, int workMode)
        {
            Size = new Size(CmpText.RowWidth, 108);
            Margin = new Padding(3, 1, 3, 1);
            BackColor = Color.White;

            CmpText.AddMarkAndItem(this, Properties.Resources.zoneGroup + " " + cur.fieldName);

            FieldSetView fsvCur = new FieldSetView(cur, workMode);
            fsvCur.Location = new Point(CmpText.CurLeft, 4);
            // At Y 4 the 100-pixel view ends at 104, inside the 108-pixel row, and its 120-pixel
            // width stays inside the 280-pixel value column.
            fsvCur.Size = new Size(120, 100);
            FieldSetView fsvCfg = new FieldSetView(cfg, workMode);
            fsvCfg.Location = new Point(CmpText.CfgLeft, 4);
            fsvCfg.Size = new Size(120, 100);

            Controls.Add(fsvCur);
            Controls.Add(fsvCfg);
        }
    }
}
