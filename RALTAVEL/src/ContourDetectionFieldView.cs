/*
 * A WinForms user control that previews one contour detection field. It draws blue axes meeting at
 * an origin centred horizontally and four-fifths of the way down, writes the field's name centred
 * at the top, and draws the field's lines through the field's own DrawInSmallView. Setting
 * IsSelected raises SelectedChanged, whose handler shows or hides the clear button, swaps the
 * background colour and repaints. Setting ContDetectionField raises FieldChanged, which also
 * repaints. For drawing, painting takes the bounding box of every line point, turns it into a
 * scale factor and passes that on with the origin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    public partial class ContourDetectionFieldView : UserControl
    {
        /// <summary>
        /// Backs ContDetectionField; assigning this field directly does not raise FieldChanged, so
        /// the view is not repainted.
        /// </summary>
        public ContourDetectionField cdf;

        /// <summary>
        /// Axis origin in client pixels, set only in the constructors from the size the control has
        /// right after InitializeComponent applies its resources.
        /// </summary>
        bool isSelected;
        int centerX;
        int centerY;

        public event EventHandler BoundaryCleared;

        public event EventHandler SelectedChanged;

        public event EventHandler FieldChanged;

        [Browsable(true)]
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            // Raises SelectedChanged on every assignment, even when the value does not change.
            set
            {
                isSelected = value;

                if (SelectedChanged != null)
                    SelectedChanged(this, new EventArgs());
            }
        }

        public ContourDetectionField ContDetectionField
        {
            get
            {
                return cdf;
            }
            // Raises FieldChanged on every assignment, including assigning the same field again.
            set
            {
                cdf = value;
                if (FieldChanged != null)
                    FieldChanged(this, new EventArgs());
            }
        }

        public ContourDetectionFieldView()
        {
            InitializeComponent();
            // Integer arithmetic: a 150 by 200 control gives centerX 75 and centerY 160.
            this.centerX = this.Width / 2;
            this.centerY = this.Height * 4 / 5;

            this.SelectedChanged += new EventHandler(ContourField_SelectedChanged);
            this.FieldChanged += new EventHandler(ContourField_FieldChanged);
        }

        public ContourDetectionFieldView(ContourDetectionField contourDetectionField)
        {
            InitializeComponent();

            this.centerX = this.Width / 2;
            this.centerY = this.Height * 4 / 5;
            // Assigned before the handlers below are attached, so this FieldChanged reaches no
            // repaint handler.
            this.ContDetectionField = contourDetectionField;

            this.SelectedChanged += new EventHandler(ContourField_SelectedChanged);
            this.FieldChanged += new EventHandler(ContourField_FieldChanged);
        }

        /// <summary>
        /// Exceptions, such as a null field, are swallowed, and BoundaryCleared is then not raised;
        /// the button, not this control, is passed on as sender.
        /// </summary>
        private void bnClear_Click(object sender, EventArgs e)
        {
            try
            {
                ContDetectionField.Clear();
                this.Invalidate();

                if (BoundaryCleared != null)
                    BoundaryCleared(sender, e);
            }
            catch { }
        }

        /// <summary>
        /// The extremes start at zero, so the box always contains the origin: points (2,3) and
        /// (5,7) give X 0, Y 0, width 5, height 7. A null array gives an empty rectangle.
        /// </summary>
        private RectangleF GetBoundRectangle(PointF[] contourField)
        {
            try
            {
                RectangleF retRect = new RectangleF();


                if (contourField == null)
                    return retRect;

                int size = contourField.Length;
                float minX = 0.0f;
                float maxX = 0.0f;
                float minY = 0.0f;
                float maxY = 0.0f;

                for (int i = 0; i < size; i++)
                {
                    if (minX > contourField[i].X)
                        minX = contourField[i].X;
                    if (maxX < contourField[i].X)
                        maxX = contourField[i].X;
                    if (minY > contourField[i].Y)
                        minY = contourField[i].Y;
                    if (maxY < contourField[i].Y)
                        maxY = contourField[i].Y;
                }

                retRect.X = minX;
                retRect.Y = minY;
                retRect.Width = maxX - minX;
                retRect.Height = maxY - minY;

                return retRect;
            }
            catch
            {
                return RectangleF.Empty;
            }
        }

        /// <summary>
        /// Same origin-including box over every point of every line in the field; a null field or
        /// one with no lines gives an empty rectangle.
        /// </summary>
        private RectangleF GetBoundRectangle()
        {
            try
            {
                RectangleF retRect = new RectangleF();

                if (ContDetectionField == null || ContDetectionField.contourFieldLines.Count == 0)
                    return retRect;

                int lineCount = ContDetectionField.contourFieldLines.Count;
                int pointCount;

                float minX = 0.0f;
                float maxX = 0.0f;
                float minY = 0.0f;
                float maxY = 0.0f;

                for (int i = 0; i < lineCount; i++)
                {

                    pointCount = ContDetectionField.contourFieldLines[i].PointsCount;

                    for (int j = 0; j < pointCount; j++)
                    {
                        if (minX > ContDetectionField.contourFieldLines[i][j].ptf.X)
                            minX = ContDetectionField.contourFieldLines[i][j].ptf.X;

                        if (maxX < ContDetectionField.contourFieldLines[i][j].ptf.X)
                            maxX = ContDetectionField.contourFieldLines[i][j].ptf.X;

                        if (minY > ContDetectionField.contourFieldLines[i][j].ptf.Y)
                            minY = ContDetectionField.contourFieldLines[i][j].ptf.Y;

                        if (maxY < ContDetectionField.contourFieldLines[i][j].ptf.Y)
                            maxY = ContDetectionField.contourFieldLines[i][j].ptf.Y;
                    }
                }

                retRect.X = minX;
                retRect.Y = minY;
                retRect.Width = maxX - minX;
                retRect.Height = maxY - minY;

                return retRect;
            }
            catch
            {
                return RectangleF.Empty;
            }
        }

        /// <summary>
        /// Returns the largest of four ratios, each comparing how far the box reaches in one
        /// direction with the room the view has there. Right and left reach are divided by half the
        /// width. Negative Y reach is divided by the room below the origin, and positive Y reach by
        /// the room above it. Example: width 150, height 200, centerY 160, right 30, bottom 80
        /// gives 0.4 and 0.5, so the result is 0.5. A box with no reach gives 0.
        /// </summary>
        private float GetScaleFactor(RectangleF boundRect, int centerX, int centerY, int width, int height)
        {
            try
            {
                float scaleFactor = 0.0f;

                // Right / width * 2 equals Right divided by half the width.
                if (boundRect.Right > 0)
                {
                    if (scaleFactor < boundRect.Right / width * 2)
                    {
                        scaleFactor = boundRect.Right / width * 2;
                    }
                }

                if (boundRect.Left < 0)
                {
                    if (scaleFactor < Math.Abs(boundRect.Left) / width * 2)
                    {
                        scaleFactor = Math.Abs(boundRect.Left) / width * 2;
                    }
                }

                if (boundRect.Top < 0)
                {
                    if (scaleFactor < Math.Abs(boundRect.Top) / (height - centerY))
                    {
                        scaleFactor = Math.Abs(boundRect.Top) / (height - centerY);
                    }
                }

                if (boundRect.Bottom > 0)
                {
                    if (scaleFactor < boundRect.Bottom / centerY)
                    {
                        scaleFactor = boundRect.Bottom / centerY;
                    }
                }
                return scaleFactor;
            }
            catch
            {
                // Reached only if an exception is thrown, not for a division that yields infinity.
                return 1.0f;
            }

        }

        private void ContourDetectionFieldView_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;

                // Drawn before the field is touched, so the axes still appear if a null field
                // throws later in this method.
                graphics.DrawLine(Pens.Blue, new Point(5, this.centerY), new Point(this.Width - 10, this.centerY));
                graphics.DrawLine(Pens.Blue, this.centerX, 20, this.centerX, this.centerY);

                // A frame inset by 2 pixels marks the selected view.
                if (IsSelected)
                {
                    Rectangle rect = new Rectangle(2, 2, this.Width - 4, this.Height - 4);
                    e.Graphics.DrawRectangle(Pens.Blue, rect);
                }

                using (Font fontCD = new Font("Times New Roman", 6.8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))))
                {
                    // A null field throws here; the exception is swallowed and no name or lines
                    // are drawn.
                    SizeF sizeCD = graphics.MeasureString(ContDetectionField.contourFieldName, fontCD);
                    graphics.DrawString(ContDetectionField.contourFieldName, fontCD, Brushes.Black, new PointF((Width - sizeCD.Width) / 2.0f, 0.0f));
                }

                if (ContDetectionField.contourFieldLines.Count > 0)
                {
                    RectangleF boundRect = GetBoundRectangle();
                    // The computed ratio is scaled by 100 before it is handed to the field's
                    // drawing routine.
                    float scaleFactor = GetScaleFactor(boundRect, this.centerX, this.centerY, this.Width, this.Height) * 100;

                    cdf.DrawInSmallView(graphics, new PointF(this.centerX, this.centerY), 0, scaleFactor);
                }
            }
            catch { }
        }

        /// <summary>
        /// The clear button is visible only while the view is selected.
        /// </summary>
        private void ContourField_SelectedChanged(Object sender, EventArgs e)
        {
            try
            {
                if (IsSelected)
                {
                    bnClear.Visible = true;
                    this.BackColor = System.Drawing.Color.AliceBlue;
                }
                else
                {
                    bnClear.Visible = false;
                    this.BackColor = System.Drawing.Color.White;
                }
                this.Invalidate();
            }
            catch { }
        }

        private void ContourField_FieldChanged(Object sender, EventArgs e)
        {
            try
            {
                this.Invalidate();
            }
            catch { }
        }

        /// <summary>
        /// Reloads the button's text and layout from this control's resources for the current UI
        /// culture, then Update repaints any invalidated area at once.
        /// </summary>
        public void AppLang(System.ComponentModel.ComponentResourceManager resources1)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContourDetectionFieldView));

            resources.ApplyResources(this.bnClear, "bnClear");
            this.Update();
        }



    }
}
