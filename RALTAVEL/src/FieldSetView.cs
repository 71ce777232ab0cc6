/*
 * Draws one field set as a small thumbnail: fixed axes, the set's name, and up to three point
 * arrays scaled to fit and filled as translucent polygons. It also has a selected state and a
 * clear button. The paint handler gets the extent of the points from GetBoundRectangle, and
 * GetScaleFactor turns that extent into contour units per pixel. The drawing transform then maps
 * data coordinates, with Y pointing up, around an origin at half the width and 4/5 of the height.
 * Setting IsSelected raises SelectedChanged, whose handler shows the clear button and tints the
 * background; clicking that button zeroes every array in the FieldSet and raises BoundaryCleared.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace RALTAVEL
{
    public partial class FieldSetView : UserControl
    {
        /// <summary>
        /// Read on every paint and zeroed in place by the clear button, so clearing changes the
        /// FieldSet object itself and not a copy of its arrays.
        /// </summary>
        public FieldSet fs;

        private bool isSelected = false;

        /// <summary>
        /// The setter raises SelectedChanged on every assignment, even when the value is unchanged.
        /// Both constructors subscribe FieldSetView_SelectedChanged, so each set also updates the
        /// button and the background and requests a repaint.
        /// </summary>
        [Browsable(true)]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                if (SelectedChanged != null)
                    SelectedChanged(this, new EventArgs());
            }
        }

        private int workMode;
        /// <summary>
        /// Compared against FieldWorkMode values cast to int. It selects which arrays
        /// GetBoundRectangle measures and the colours used for the second and third fields. Setting
        /// it does not repaint by itself.
        /// </summary>
        public int WorkMode
        {
            get { return workMode; }
            set { workMode = value; }
        }

        /// <summary>
        /// Pixel position of the data origin: the horizontal centre, and 4/5 of the height down, so
        /// most of the area lies above the axis. Both are computed once, in the constructor, from
        /// the designer size of 120 x 100, which gives (60, 80), and they are not updated on
        /// resize.
        /// </summary>
        private int centerX,centerY;

        /// <summary>
        /// Leaves fs null; painting then throws on fs.pfField1, and the catch leaves only the axes
        /// and any selection border on screen.
        /// </summary>
        public FieldSetView()
        {
            InitializeComponent();
            
            centerX = this.Width/2;
            centerY = this.Height * 4/5;

            SelectedChanged += FieldSetView_SelectedChanged;

        }

        public FieldSetView(FieldSet fieldSet,int workmode)
        {
            // InitializeComponent must run first so that Width and Height hold the designer size
            // before the origin is derived from them.
            InitializeComponent();

            fs = fieldSet;
            WorkMode = workmode;

            centerX = this.Width / 2;
            centerY = this.Height * 4 / 5;

            SelectedChanged += FieldSetView_SelectedChanged;
        }

        /// <summary>
        /// Raised after the clear button has zeroed the arrays and requested a repaint; the sender
        /// passed on is the button, not this view.
        /// </summary>
        public event EventHandler BoundaryCleared;
        public event EventHandler SelectedChanged;

        #region paint
        private void FieldSetView_Paint(object sender, PaintEventArgs e)
        {
            // Any exception, such as a null fs or a field array shorter than Program.iPointCount,
            // ends painting silently, and whatever was drawn before it stays.
            try
            {
                Graphics g = e.Graphics;
                // Axes are drawn in untransformed pixel coordinates, before the translate and
                // scale below are applied.
                g.DrawLine(Pens.Blue, new Point(5, centerY), new Point(this.Width - 10, centerY));
                g.DrawLine(Pens.Blue, centerX, 20, centerX, centerY);

                if (IsSelected)
                {
                    Rectangle rect = new Rectangle(2, 2, this.Width - 4, this.Height - 4);
                    e.Graphics.DrawRectangle(Pens.Blue, rect);
                }

                // Only pfField1 is checked for null; the name is drawn centred on the top edge in
                // a 7.8 pt font, larger than the control's own 5.4 pt font.
                if (fs.pfField1 != null)
                {
                    using (Font font = new Font("宋体", 7.8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))))
                    {
                        SizeF sizeName = g.MeasureString(fs.fieldName, font);

                        g.DrawString(fs.fieldName, font, Brushes.Black, new PointF((this.Width - sizeName.Width) / 2, 0));
                    }

                    RectangleF boundRect = GetBoundRectangle(fs.pfField1, fs.pfField2, fs.pfField3);

                    float scale = GetScaleFactor(boundRect, centerX, centerY, this.Width, this.Height);

                    g.TranslateTransform(centerX, centerY);

                    // A scale of 0 means the bound rectangle has no extent beyond the origin, for
                    // example after clearing, so scaling is skipped. The negative Y factor flips
                    // the axis so that larger Y values are drawn upward.
                    if (scale != 0)
                        g.ScaleTransform(1.0f / scale , -1.0f/scale );

                    ArrayList alField1 = new ArrayList();
                    ArrayList alField2 = new ArrayList();
                    ArrayList alField3 = new ArrayList();

                    ArrayList alOppField1 = new ArrayList();
                    ArrayList alOppField2 = new ArrayList();
                    ArrayList alOppField3 = new ArrayList();

                    // Each list starts with the origin, so a polygon runs from the origin out
                    // through its points and back, forming a fan. A count above 1 therefore means
                    // at least one real point.
                    alField1.Add(new PointF());
                    alField2.Add(new PointF());
                    alField3.Add(new PointF());

                    alOppField1.Add(new PointF());
                    alOppField2.Add(new PointF());
                    alOppField3.Add(new PointF());

                    int startPos1 = -1;
                    int startPos2 = -1;
                    int startPos3 = -1;

                    bool startFlag1 = false;
                    bool startFlag2 = false;
                    bool startFlag3 = false;
                    // Points with X and Y both zero (PointF.IsEmpty) are skipped. A point joins
                    // its main list while it lies fewer than 180 / Program.dAngleResolution
                    // indices after the previous accepted point. The first point after a larger
                    // gap switches that field to its Opp list for the rest of the scan. Example at
                    // resolution 1: points at indices 10..50 and 300..320 give a main polygon of
                    // 10..50 and an Opp polygon of 300..320, because 300 - 50 = 250 is not below
                    // 180.
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        if (!fs.pfField1[i].IsEmpty)
                        {
                            if (!startFlag1)
                            {
                                if (startPos1 == -1 || i - startPos1 < 180 / Program.dAngleResolution)
                                {
                                    startPos1 = i;
                                    alField1.Add(fs.pfField1[i]);
                                }
                                else
                                {
                                    startFlag1=true;
                                    alOppField1.Add(fs.pfField1[i]);
                                }
                            }
                            else
                            {
                                alOppField1.Add(fs.pfField1[i]);
                            }
                        }

                        if (!fs.pfField2[i].IsEmpty)
                        {
                            if (!startFlag2)
                            {
                                if (startPos2 == -1 || i - startPos2 < 180 / Program.dAngleResolution)
                                {
                                    startPos2 = i;
                                    alField2.Add(fs.pfField2[i]);
                                }
                                else
                                {
                                    startFlag2 = true;
                                    alOppField2.Add(fs.pfField2[i]);
                                }
                            }
                            else
                            {
                                alOppField2.Add(fs.pfField2[i]);
                            }
                        }

                        if (!fs.pfField3[i].IsEmpty)
                        {
                            if (!startFlag3)
                            {
                                if (startPos3 == -1 || i - startPos3 < 180 / Program.dAngleResolution)
                                {
                                    startPos3 = i;
                                    alField3.Add(fs.pfField3[i]);
                                }
                                else
                                {
                                    startFlag3 = true;
                                    alOppField3.Add(fs.pfField3[i]);
                                }
                            }
                            else 
                            {
                                alOppField3.Add(fs.pfField3[i]);
                            }
                        }
                    }
  
                    int n1=alField1.Count;
                    int n2=alField2.Count;
                    int n3=alField3.Count;

                    int n4=alOppField1.Count;
                    int n5=alOppField2.Count;
                    int n6=alOppField3.Count;

                    // The lists are copied into arrays because DrawPolygon and FillPolygon take
                    // PointF arrays.
                    PointF[] ptField1 = new PointF[n1];
                    PointF[] ptField2 = new PointF[n2];
                    PointF[] ptField3 = new PointF[n3];
                    PointF[] ptOppField1 = new PointF[n4];
                    PointF[] ptOppField2 = new PointF[n5];
                    PointF[] ptOppField3 = new PointF[n6];

                    for (int i = 0; i < n1; i++)
                    {
                        ptField1[i] = (PointF)alField1[i];
                    }

                    for (int i = 0; i < n4; i++)
                    {
                        ptOppField1[i] = (PointF)alOppField1[i];
                    }

                    for (int i = 0; i < n2; i++)
                    {
                        ptField2[i] = (PointF)alField2[i];
                    }

                    for (int i = 0; i < n5; i++)
                    {
                        ptOppField2[i] = (PointF)alOppField2[i];
                    }

                    for (int i = 0; i < n3; i++)
                    {
                        ptField3[i] = (PointF)alField3[i];
                    }

                    for (int i = 0; i < n6; i++)
                    {
                        ptOppField3[i] = (PointF)alOppField3[i];
                    }

                    // Fields are painted third, second, first, so the first field ends up on top.
                    // The third is drawn only in ProtectWarningZoneMode, in yellow at alpha 128.
                    if (WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
                    {
                        if (n3 > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, ptField3);
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(128, Color.Yellow)))
                                g.FillPolygon(myBrush, ptField3);
                        }
                        if (n6 > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, ptOppField3);
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(128, Color.Yellow)))
                                g.FillPolygon(myBrush, ptOppField3);
                        }
                    }

                    if (n2 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, ptField2);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        SolidBrush myBrush;
                        // The second field is dark red in ProtectZoneMode, the same colour as the
                        // first field, and dark orange in every other mode.
                        if (WorkMode == (int)FieldWorkMode.ProtectZoneMode)
                            myBrush = new SolidBrush(Color.FromArgb(128, Color.DarkRed));
                        else
                            myBrush = new SolidBrush(Color.FromArgb(128, Color.DarkOrange));
                        g.FillPolygon(myBrush, ptField2);
                        myBrush.Dispose();
                    }
                    if (n5 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, ptOppField2);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        SolidBrush myBrush;
                        if (WorkMode == (int)FieldWorkMode.ProtectZoneMode)
                            myBrush = new SolidBrush(Color.FromArgb(128, Color.DarkRed));
                        else
                            myBrush = new SolidBrush(Color.FromArgb(128, Color.DarkOrange));
                        g.FillPolygon(myBrush, ptOppField2);
                        myBrush.Dispose();
                    }

                    if (n1 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, ptField1);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(128, Color.DarkRed)))
                            g.FillPolygon(myBrush, ptField1);
                    }
                    if (n4 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, ptOppField1);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(128, Color.DarkRed)))
                            g.FillPolygon(myBrush, ptOppField1);
                    }
                }
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Returns the smallest rectangle, in data units, around the origin and every point of the
        /// fields. Min and max start at 0, so the origin is always inside it. A null field1 gives
        /// an empty rectangle. In ContourRecognitionMode field3 is ignored. The loop runs over
        /// field1.Length, so a shorter field2 or field3 throws, and the catch returns
        /// RectangleF.Empty. Example: points (-200, 0) and (500, 300) give X -200, Y 0, Width 700,
        /// Height 300.
        /// </summary>
        private RectangleF GetBoundRectangle(PointF[] field1, PointF[] field2, PointF[] field3)
        {
            try
            {
                RectangleF myRect = new RectangleF();
                if (field1 == null)
                    return myRect;

                int count = field1.Length;

                float minX = 0;
                float maxX = 0;
                float minY = 0;
                float maxY = 0;
                if (WorkMode == (int)FieldWorkMode.ContourRecognitionMode)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (minX > field1[i].X)
                            minX = field1[i].X;
                        if (minX > field2[i].X)
                            minX = field2[i].X;

                        if (maxX < field1[i].X)
                            maxX = field1[i].X;
                        if (maxX < field2[i].X)
                            maxX = field2[i].X;

                        if (minY > field1[i].Y)
                            minY = field1[i].Y;
                        if (minY > field2[i].Y)
                            minY = field2[i].Y;

                        if (maxY < field1[i].Y)
                            maxY = field1[i].Y;
                        if (maxY < field2[i].Y)
                            maxY = field2[i].Y;
                    }
                }
                else
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (minX > field1[i].X)
                            minX = field1[i].X;
                        if (minX > field2[i].X)
                            minX = field2[i].X;
                        if (minX > field3[i].X)
                            minX = field3[i].X;

                        if (maxX < field1[i].X)
                            maxX = field1[i].X;
                        if (maxX < field2[i].X)
                            maxX = field2[i].X;
                        if (maxX < field3[i].X)
                            maxX = field3[i].X;

                        if (minY > field1[i].Y)
                            minY = field1[i].Y;
                        if (minY > field2[i].Y)
                            minY = field2[i].Y;
                        if (minY > field3[i].Y)
                            minY = field3[i].Y;

                        if (maxY < field1[i].Y)
                            maxY = field1[i].Y;
                        if (maxY < field2[i].Y)
                            maxY = field2[i].Y;
                        if (maxY < field3[i].Y)
                            maxY = field3[i].Y;


                    }
                }

                // Y holds the smallest data Y, so Top is the lowest extent (drawn below the axis
                // after the flip) and Bottom is the highest.
                myRect.X = minX;
                myRect.Y = minY;
                myRect.Width = maxX - minX;
                myRect.Height = maxY - minY;

                return myRect;
            }
            catch
            {
                return RectangleF.Empty;
            }
        }

        /// <summary>
        /// Zeroes all twelve arrays of the field set in place. Zeroed points count as empty when
        /// painting, so only the axes and the name remain, and the bound rectangle collapses to the
        /// origin, which gives a scale of 0. A null array throws and the method ends quietly:
        /// arrays cleared before it stay cleared, and there is no repaint and no event.
        /// </summary>
        private void bnClear_Click(object sender, EventArgs e)
        {
            try
            {
                Array.Clear(fs.pfField1, 0, fs.pfField1.Length);
                Array.Clear(fs.pfField2, 0, fs.pfField2.Length);
                Array.Clear(fs.pfField3, 0, fs.pfField3.Length);

                Array.Clear(fs.pfAllField1, 0, fs.pfAllField1.Length);
                Array.Clear(fs.pfAllField2, 0, fs.pfAllField2.Length);
                Array.Clear(fs.pfAllField3, 0, fs.pfAllField3.Length);

                Array.Clear(fs.definedPolarDistance1, 0, fs.definedPolarDistance1.Length);
                Array.Clear(fs.definedPolarDistance2, 0, fs.definedPolarDistance2.Length);
                Array.Clear(fs.definedPolarDistance3, 0, fs.definedPolarDistance3.Length);

                Array.Clear(fs.allPolarDistance1, 0, fs.allPolarDistance1.Length);
                Array.Clear(fs.allPolarDistance2, 0, fs.allPolarDistance2.Length);
                Array.Clear(fs.allPolarDistance3, 0, fs.allPolarDistance3.Length);

                Invalidate();

                if (BoundaryCleared != null)
                    BoundaryCleared(sender, e);
            }
            catch
            { }
        }

        //
        // Summary:
        //     get the scale factor that fits the contour into the drawing area
        //
        // Parameters:
        //   boundRect:
        //     contour boundry
        //
        //   centerX:
        //     rectangle center X
        //
        //   centerY:
        //     rectangle center Y
        //
        //   width:
        //     rectangle width
        //
        //   height:
        //     rectangle height
        //
        // Returns:
        //     contour units per pixel
        private float GetScaleFactor(RectangleF boundRect, int centerX, int centerY, int width, int height)
        {
            try
            {
                // Takes the largest of four ratios, each being the data extent on one side over
                // the pixels available on that side. Right and left use half the width, the
                // largest Y uses centerY above the axis, and the smallest Y uses height - centerY
                // below it. Example at 120 x 100, centerY 80, rectangle X -200, Y 0, W 700, H 300:
                // 500/60 = 8.33, 200/60 = 3.33, 300/80 = 3.75. The scale is 8.33 units per pixel,
                // so x = 500 lands 60 px right of the centre. With no extent on any side it stays
                // 0.
                float scale = 0;
                if (boundRect.Right > 0 && scale < boundRect.Right / width * 2)
                    scale = boundRect.Right / width * 2;
                if (boundRect.Left < 0 && scale < Math.Abs(boundRect.Left) / width * 2)
                    scale = Math.Abs(boundRect.Left) / width * 2;
                if (boundRect.Top < 0 && scale < Math.Abs(boundRect.Top) / (height - centerY))
                    scale = Math.Abs(boundRect.Top) / (height - centerY);
                if (boundRect.Bottom > 0 && scale < boundRect.Bottom / centerY)
                    scale = boundRect.Bottom / centerY;

                return scale;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Keeps the clear button and background in step with IsSelected: button shown on AliceBlue
        /// when selected, hidden on white otherwise. The repaint also adds or removes the border
        /// rectangle.
        /// </summary>
        private void FieldSetView_SelectedChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsSelected == true)
                {
                    bnClear.Visible = true;
                    BackColor = Color.AliceBlue;
                }
                else
                {
                    bnClear.Visible = false;
                    BackColor = Color.White;
                }
                Invalidate();
            }
            catch
            { }
        }
        #endregion paint
    }
}
