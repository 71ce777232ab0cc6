/*
 * Builds one text row of the configuration comparison by placing a mark picture and three
 * fixed-size labels at absolute positions. CmpContour and CmpFieldSet also read the public column
 * constants, both through AddMarkAndItem and for their own child placement, so every kind of row
 * lines up in the same list. bMark chooses between a white difference row with a visible mark and
 * a grey title row with bold text. bMultiLine chooses the 100-pixel height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 配置差异的一行：项目、当前配置的值、设备内配置的值
    /// </summary>
    public class CmpText : UserControl
    {
        /// <summary>
        /// 各行同宽（FlowLayoutPanel 不随窗口调整行宽）；各列的位置与 CmpContour、CmpFieldSet 对齐
        /// </summary>
        public const int RowWidth = 760;
        /// <summary>
        /// The item column starts at 24, the current value at 190 and the device value at 476, and
        /// each value is 280 wide. The current value ends at 470 and the device value at 756, both
        /// inside the 760-pixel row.
        /// </summary>
        public const int ItemLeft = 24;
        public const int CurLeft = 190;
        public const int CfgLeft = 476;
        public const int ValueWidth = 280;

        public CmpText(string item, string cur, string cfg)
            : this(item, cur, cfg, true, false)
        {
        }

        /// <summary>
        /// bMark：行首显示差异标记；bMultiLine：多行的高单元格（监控实例）。标题行两者均为 false，文字加粗
        /// </summary>
        public CmpText(string item, string cur, string cfg, bool bMark, bool bMultiLine)
        {
            // The same height is passed to NewCell, which aligns text to the top for cells taller
            // than 24 and centres it vertically otherwise.
            int h = bMultiLine ? 100 : 24;
            Size = new Size(RowWidth, h);
            Margin = new Padding(3, 1, 3, 1);
            BackColor = bMark ? Color.White : Color.Gainsboro;

            PictureBox pbMark = new PictureBox();
            pbMark.Location = new Point(4, 4);
            pbMark.Size = new Size(16, 16);
            // Title rows still add the mark box, hidden and without an image, so child order and
            // label positions are the same for both kinds of row.
            pbMark.Image = bMark ? Properties.Resources.errorsymbol : null;
            pbMark.Visible = bMark;

            // The item width is 190 − 24 − 6 = 160, so the label ends at 184, six pixels before
            // the current-value column.
            Label lbItem = NewCell(item, ItemLeft, CurLeft - ItemLeft - 6, h);
            Label lbCur = NewCell(cur, CurLeft, ValueWidth, h);
            Label lbCfg = NewCell(cfg, CfgLeft, ValueWidth, h);
            // One bold Font, built from the row's font, is shared by the three labels of a title
            // row.
            if (!bMark)
            {
                Font bold = new Font(Font, FontStyle.Bold);
                lbItem.Font = bold;
                lbCur.Font = bold;
                lbCfg.Font = bold;
            }
            Controls.Add(pbMark);
            Controls.Add(lbItem);
            Controls.Add(lbCur);
            Controls.Add(lbCfg);
        }

        /// <summary>
        /// 图形行（CmpContour、CmpFieldSet）的行首：差异标记和项目名
        /// </summary>
        internal static void AddMarkAndItem(Control row, string item)
        {
            PictureBox pbMark = new PictureBox();
            pbMark.Location = new Point(4, 4);
            pbMark.Size = new Size(16, 16);
            pbMark.Image = Properties.Resources.errorsymbol;

            Label lbItem = new Label();
            lbItem.AutoSize = false;
            // Graphic rows place the caption at Y 4 with height 20, level with the mark, instead
            // of spanning the whole row as NewCell cells do.
            lbItem.Location = new Point(ItemLeft, 4);
            lbItem.Size = new Size(CurLeft - ItemLeft - 6, 20);
            lbItem.Text = item;
            row.Controls.Add(pbMark);
            row.Controls.Add(lbItem);
        }

        private static Label NewCell(string text, int left, int width, int height)
        {
            Label lb = new Label();
            lb.AutoSize = false;
            lb.Location = new Point(left, 0);
            lb.Size = new Size(width, height);
            // For example, a 100-high monitoring case cell gets TopLeft with 4 pixels of top
            // padding, so its lines start near the top. A 24-high cell gets MiddleLeft with no
            // padding.
            lb.TextAlign = height > 24 ? ContentAlignment.TopLeft : ContentAlignment.MiddleLeft;
            lb.Padding = new Padding(0, height > 24 ? 4 : 0, 0, 0);
            lb.Text = text;
            return lb;
        }
    }
}
