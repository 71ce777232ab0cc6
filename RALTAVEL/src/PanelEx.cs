/*
 * Draws a solid border of configurable colour and width inside a standard panel's client area.
 * Setting either property invalidates the control so the next paint uses the new value.
 * ResizeRedraw makes a resize repaint the whole surface, so the border follows the new size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 带边框的面板：以 BorderColor 绘制 BorderSize 宽的边框（用于速度输入框的错误和焦点标记）
    /// </summary>
    public class PanelEx : Panel
    {
        private Color borderColor = Color.Black;
        private int borderSize = 1;

        public PanelEx()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public PanelEx(IContainer container) : this()
        {
            // Registering with the container lets the designer's component container dispose this
            // panel along with the form.
            container.Add(this);
        }

        /// <summary>
        /// 边框颜色，运行中改变时重绘
        /// </summary>
        [Browsable(true)]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 边框宽度（像素），0 表示不画边框
        /// </summary>
        [Browsable(true)]
        public int BorderSize
        {
            get { return borderSize; }
            set
            {
                borderSize = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Zero or negative widths leave only the base panel painting.
            if (borderSize <= 0)
                return;
            // Each pass insets one pixel: with BorderSize 3 on a 100x50 client area the rectangles
            // are 99x49 at 0, 97x47 at 1 and 95x45 at 2.
            using (Pen pen = new Pen(borderColor))
            {
                // 由外向内逐像素画，边框不超出客户区
                for (int i = 0; i < borderSize; i++)
                    e.Graphics.DrawRectangle(pen, i, i, ClientSize.Width - 1 - 2 * i, ClientSize.Height - 1 - 2 * i);
            }
        }
    }
}
