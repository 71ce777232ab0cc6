/*
 * Draws up to three field outlines as small thumbnails inside a user control and offers a combo
 * box for picking a field set number. Point arrays arrive through InitData or the PfField
 * properties. Setting WorkMode, FieldSetNumber or IsSelected, or calling InitData, raises an event
 * that the control handles itself: it recomputes a shared bounding rectangle and scale factor,
 * then redraws the bitmaps shown in the picture boxes. WorkMode also rebuilds the combo list,
 * labels, picture positions and control width for a contour, two-zone or three-zone layout. The
 * bitmaps and the drawing centre are only created in the Load handler, so drawing requests made
 * before Load do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    public partial class FieldSetSelectSubItem : UserControl
    {
        /// <summary>
        /// Compared against FieldWorkMode values cast to int. Only ContourRecognitionMode and
        /// ProtectZoneMode get their own layout; any other value gets the three-zone layout.
        /// GetBoundaryRect treats ProtectWarningZoneMode like ProtectZoneMode and measures only
        /// pfField1 for every other value.
        /// </summary>
        private int workMode;
        private int fieldSetNumber;
        /// <summary>
        /// One point array per thumbnail, in field units. A point equal to (0,0) counts as empty:
        /// the drawing methods skip it, and in contour mode it ends a region.
        /// </summary>
        private PointF[] pfField1;
        /// <summary>
        /// ft1 to ft3 choose the fill colour only in the first drawing done in Load;
        /// RefreshFieldBoundary uses fixed field types for each mode instead.
        /// </summary>
        public FieldType ft1;
        private PointF[] pfField2;
        public FieldType ft2;
        private PointF[] pfField3;
        public FieldType ft3;

        /// <summary>
        /// Drawing origin in bitmap pixels, set in Load to half the width and three quarters of the
        /// height, which leaves more room above the origin than below it; both stay 0 until Load
        /// runs.
        /// </summary>
        private int centerX;
        private int centerY;

        private bool isSelected;
        /// <summary>
        /// Always contains (0,0), because GetBoundaryRect starts its minimum and maximum at zero.
        /// </summary>
        private RectangleF maxFieldRect;//Record all maximum rectangle bounds of fields
        /// <summary>
        /// Entries 0 to 2 back pbFiled1 to pbFiled3; they stay null until Load, and every drawing
        /// method returns early on a null bitmap.
        /// </summary>
        private System.Drawing.Bitmap[] bmps = new System.Drawing.Bitmap[3] ;
        /// <summary>
        /// Field units per pixel, shared by all thumbnails of this item; 0 means no scale transform
        /// and no y flip are applied.
        /// </summary>
        private float scaleFactor;
        public event EventHandler WorkModeChanged;
        public event EventHandler FieldSetChanged;
        public event EventHandler SelectionChangeCommitted;

        /// <summary>
        /// The internal handlers are subscribed first, so they run before any outside subscriber to
        /// the same events.
        /// </summary>
        public FieldSetSelectSubItem()
        {
            InitializeComponent();
            WorkModeChanged += new EventHandler(WorkModeChangedHandle);
            FieldSetChanged += new EventHandler(FieldSetChangedHandle);
            SelectedChanged += new EventHandler(FieldSetSubItem_SelectedChanged);
        }
        //Notify the FieldsetItem that boundary Rectangle of all fields has been changed,so it can calcute scale factor.
        public event EventHandler MaxFieldRectChanged;
        public event EventHandler SelectedChanged;

        /// <summary>
        /// Setting raises WorkModeChanged even when the value is unchanged, which rebuilds the
        /// combo items and redraws every thumbnail.
        /// </summary>
        public int WorkMode
        {
            get
            {
                return this.workMode;
            }
            set
            {
                workMode = value;
                this.OnWorkModeChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Setting triggers FieldSetChanged and so a full redraw, even for the same value.
        /// </summary>
        public int FieldSetNumber
        {
            get { return fieldSetNumber; }
            set
            {
                fieldSetNumber = value;
                this.OnFieldSetChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Plain accessors: unlike InitData they raise no event, so the thumbnails keep showing the
        /// old points until something else triggers RefreshFieldBoundary.
        /// </summary>
        public PointF[] PfField1
        {
            get { return pfField1; }
            set { pfField1 = value; }
        }
        public PointF[] PfField2
        {
            get { return pfField2; }
            set { pfField2 = value; }
        }
        public PointF[] PfField3
        {
            get { return pfField3; }
            set { pfField3 = value; }
        }
        /// <summary>
        /// The SelectedChanged handler switches the background and redraws, because ClearBitmap
        /// paints the thumbnails in the matching colour.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                this.SelectedChanged?.Invoke(this, new EventArgs());
            }
        }
        /// <summary>
        /// The internal listener is attached only in Load, and it calls RefreshFieldBoundary, which
        /// recomputes maxFieldRect from the point arrays. An assigned rectangle is therefore
        /// replaced once the bitmaps exist.
        /// </summary>
        public RectangleF MaxFieldRect
        {
            get { return maxFieldRect; }
            set
            {
                maxFieldRect = value;
                this.MaxFieldRectChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Creates the bitmaps, fixes the drawing centre and draws a first version of each
        /// thumbnail; any exception is swallowed, so for example a zero picture size leaves the
        /// remaining bitmaps null.
        /// </summary>
        private void FieldSetItem_Load(object sender, EventArgs e)
        {
            try
            {
                for(int i = 0;i < 3;++i)
                {
                    // All three bitmaps take pbFiled1's size, so the centre computed from bmps[0]
                    // serves every thumbnail. Example: 100x80 pixels gives centerX 50 and centerY
                    // 60.
                    bmps[i] = new Bitmap(pbFiled1.Width,pbFiled1.Height);
                }
                centerX = bmps[0].Width / 2;
                centerY = bmps[0].Height * 3 / 4;
                // Before this, RefreshFieldBoundary could only have stored scaleFactor 0, because
                // the bitmaps were null, so these first drawings are unscaled. Any later WorkMode,
                // FieldSetNumber, IsSelected, InitData or MaxFieldRect change redraws them with a
                // computed scale.
                DrawImage(bmps[0], PfField1, ft1);
                DrawImage(bmps[1], PfField2, ft2);
                DrawImage(bmps[2], PfField3, ft3);
                pbFiled1.Image = bmps[0];
                pbFiled2.Image = bmps[1];
                pbFiled3.Image = bmps[2];

                // Subscribed here rather than in the constructor, so setting MaxFieldRect before
                // Load triggers no internal redraw.
                this.MaxFieldRectChanged += new EventHandler(FieldSetSubItem_MaxFieldRectChanged);
            }
            catch
            { }
        }

        /// <summary>
        /// Each overload replaces only the arrays it receives, and omitted fields keep their
        /// earlier points. The FieldSetChanged event then leads to RefreshFieldBoundary.
        /// </summary>
        public void InitData(PointF[] ptField1, PointF[] ptField2, PointF[] ptField3)
        {
            try
            {
                this.pfField1 = ptField1;
                this.pfField2 = ptField2;
                this.pfField3 = ptField3;
                this.OnFieldSetChanged(this, new EventArgs());
            }
            catch
            { }
        }

        /// <summary>
        /// pfField3 keeps its old value, and in the zone modes it still counts towards the shared
        /// bounding rectangle.
        /// </summary>
        public void InitData(PointF[] ptField1, PointF[] ptField2)
        {
            try
            {
                this.pfField1 = ptField1;
                this.pfField2 = ptField2;
                this.OnFieldSetChanged(this, new EventArgs());
            }
            catch
            { }
        }

        /// <summary>
        /// Sets only pfField1, which is the only array drawn and measured in contour mode.
        /// </summary>
        public void InitData(PointF[] ptField)
        {
            try
            {
                this.pfField1 = ptField;
                this.OnFieldSetChanged(this, new EventArgs());
            }
            catch
            { }
        }

        /// <summary>
        /// This variant derives its bound rectangle and scale factor from pts alone, with the
        /// centre passed in. Each bitmap drawn this way gets its own scale instead of the shared
        /// scaleFactor field.
        /// </summary>
        private void DrawImage(Bitmap bitmap, PointF[] pts, int centerX, int centerY, FieldType ft)
        {
            try
            {
                if (bitmap == null)
                {
                    return;
                }
                Graphics graphics = Graphics.FromImage(bitmap);
                // The axes are drawn before the null check, so a thumbnail without points still
                // shows them: a horizontal line along the origin row from x=5 to width-10, and a
                // vertical line from the top margin down to the origin.
                graphics.DrawLine(Pens.Blue, new Point(5, centerY), new Point(bitmap.Width - 10, centerY));
                graphics.DrawLine(Pens.Blue, new Point(centerX, 5), new Point(centerX, centerY));
                if (pts == null)
                {
                    graphics.Dispose();
                    return;
                }
                RectangleF boundRect = GetBoundRectangle(pts);
                float fScaleFactor = GetScaleFactor(boundRect, centerX, centerY, bitmap.Width, bitmap.Height);//Calculate scale factor to scale fence points to make sure they can be displayed in picturebox
                graphics.TranslateTransform(centerX, centerY);//center graph
                // A zero factor, when all points lie on the origin, skips the scale and the y
                // flip.
                if (fScaleFactor != 0)
                {
                    graphics.ScaleTransform(1 / fScaleFactor, -1 / fScaleFactor);//Fence point is expressed in pixels. So the fence point is scaled to make it appear in picturebox. Original point define as both horizontal and the vertical axes reflect and precisely located in the center of picturebox
                }
                Color color;
                // Protect and contour fields are dark red, level-1 alarms orange and every other
                // type yellow, all with alpha 128 so they are half transparent.
                if (ft == FieldType.Protect || ft == FieldType.ContourRecognition)
                {
                    color = Color.FromArgb(128, Color.DarkRed);
                }
                else if(ft == FieldType.Alarm_Lvl1)
                {
                    color = Color.FromArgb(128, Color.DarkOrange);
                }
                else
                {
                    color = Color.FromArgb(128, Color.Yellow);
                }
                SolidBrush alpBrush = new SolidBrush(color);
                PointF[] points;
                System.Collections.ArrayList ptArray = new System.Collections.ArrayList();
                int validPtCount = 0;
                // Empty points are dropped, and an extra (0,0) is appended after the loop so the
                // polygon closes through the origin. Example: {(100,50),(0,0),(-100,50)} becomes
                // {(100,50),(-100,50),(0,0)}, a triangle with its tip at the origin.
                for (int i = 0; i < pts.Length; ++i)
                {
                    if (pts[i].IsEmpty == false)
                    {
                        ++validPtCount;
                        ptArray.Add(pts[i]);
                    }
                }
                points = new PointF[validPtCount + 1];
                for (int i = 0; i < points.Length - 1; ++i)
                {
                    points[i] = (PointF)ptArray[i];
                }
                points[points.Length - 1] = new PointF();
                graphics.FillPolygon(alpBrush, points);
                alpBrush.Dispose();
                graphics.Dispose();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same drawing as the five-argument overload, but it uses the shared centerX, centerY and
        /// scaleFactor fields, so all thumbnails of one item appear at one scale.
        /// RefreshFieldBoundary sets scaleFactor for the current points before calling this.
        /// </summary>
        private void DrawImage(Bitmap bitmap, PointF[] pts, FieldType ftp)
        {
            try
            {
                if (bitmap == null)
                {
                    return;
                }
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.DrawLine(Pens.Blue, new Point(5, centerY), new Point(bitmap.Width - 10, centerY));
                graphics.DrawLine(Pens.Blue, new Point(centerX, 5), new Point(centerX, centerY));
                if (pts == null)
                {
                    graphics.Dispose();
                    return;
                }
                graphics.TranslateTransform(centerX, centerY);//center graph
                if (scaleFactor != 0)
                {
                    graphics.ScaleTransform(1 / scaleFactor, -1 / scaleFactor);//Fence point is expressed in pixels. So the fence point is scaled to make it appear in picturebox. Original point define as both horizontal and the vertical axes reflect and precisely located in the center of picturebox
                }
                Color color;
                if (ftp == FieldType.Protect || ftp == FieldType.ContourRecognition)
                {
                    color = Color.FromArgb(128, Color.DarkRed);
                }
                else if(ftp == FieldType.Alarm_Lvl1)
                {
                    color = Color.FromArgb(128, Color.DarkOrange);
                }
                else
                {
                    color = Color.FromArgb(128, Color.Yellow);
                }
                SolidBrush alpBrush = new SolidBrush(color);
                PointF[] points;
                System.Collections.ArrayList ptArray =
                    new System.Collections.ArrayList();
                int validPtCount = 0;
                for (int i = 0; i < pts.Length; ++i)
                {
                    if (pts[i].IsEmpty == false)
                    {
                        ++validPtCount;
                        ptArray.Add(pts[i]);
                    }
                }
                points = new PointF[validPtCount + 1];
                for (int i = 0; i < points.Length - 1; ++i)
                {
                    points[i] = (PointF)ptArray[i];
                }
                points[points.Length - 1] = new PointF();
                graphics.FillPolygon(alpBrush, points);
                alpBrush.Dispose();
                graphics.Dispose();

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Treats pts as several regions separated by empty points and fills each region as its own
        /// dark red polygon closed at the origin. Example:
        /// {(10,10),(20,10),(0,0),(5,30),(15,30),(0,0)} fills two triangles. A region is filled
        /// only when an empty point follows it, so the final run needs a trailing empty point.
        /// </summary>
        private void DrawContourDetectionFieldImage(Bitmap bitmap, PointF[] pts)
        {
            try
            {
                if (bitmap == null)
                {
                    return;
                }
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.DrawLine(Pens.Blue, new Point(5, centerY), new Point(bitmap.Width - 10, centerY));
                graphics.DrawLine(Pens.Blue, new Point(centerX, 5), new Point(centerX, centerY));
                if (pts == null)
                {
                    graphics.Dispose();
                    return;
                }
                
                graphics.TranslateTransform(centerX, centerY);//center graph
                if (scaleFactor != 0)
                {
                    graphics.ScaleTransform(1 / scaleFactor, -1 / scaleFactor);//Fence point is expressed in pixels. So the fence point is scaled to make it appear in picturebox. Original point define as both horizontal and the vertical axes reflect and precisely located in the center of picturebox
                }
                SolidBrush alpBrush = new SolidBrush(Color.FromArgb(128,Color.DarkRed));
                PointF[] points;
                List<PointF> ptList = new List<PointF>();
                // True while collecting a run of non-empty points; leading and repeated empty
                // points leave it false and are ignored.
                bool inRegion = false;
                for(int i = 0;i < pts.Length;++i)
                {
                    if(inRegion == false)
                    {
                        if(pts[i].IsEmpty == false)//Find the 1st region
                        {
                            inRegion = true;
                            ptList.Add(pts[i]);
                        }
                    }
                    else
                    {
                        if(pts[i].IsEmpty == false)
                        {
                            ptList.Add(pts[i]);
                        }
                        else//Meet the last region ou-side points
                        {
                            inRegion = false;
                            // The run plus one appended origin point form the polygon, as in
                            // DrawImage.
                            points = new PointF[ptList.Count + 1];
                            for (int j = 0; j < points.Length - 1; ++j)
                            {
                                points[j] = ptList[j];
                            }
                            points[points.Length - 1] = new PointF();
                            graphics.FillPolygon(alpBrush, points);
                            // Cleared so the next region starts with no leftover points.
                            ptList.Clear();
                        }
                    }
                }
                alpBrush.Dispose();
                graphics.Dispose();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Minimum and maximum start at 0, so the rectangle always includes the origin, and empty
        /// points need no filtering since they lie on it. Example: {(10,20),(30,5)} gives X 0, Y 0,
        /// width 30, height 20. A null array throws inside the try and yields RectangleF.Empty.
        /// </summary>
        private RectangleF GetBoundRectangle(PointF[] pts)
        {
            try
            {
                RectangleF rect = new RectangleF();
                //Find point with max x value and y value in fence point array, they define the max and min fence bound rectangle.
                int iCount = pts.Length;
                float fMinX = 0, fMaxX = 0, fMinY = 0, fMaxY = 0;
                //Find out the maximum of top,bottom,left,right bound
                for (int i = 0; i < iCount; ++i)
                {
                    if (fMinX > pts[i].X)
                        fMinX = pts[i].X;
                    if (fMaxX < pts[i].X)
                        fMaxX = pts[i].X;
                    if (fMinY > pts[i].Y)
                        fMinY = pts[i].Y;
                    if (fMaxY < pts[i].Y)
                        fMaxY = pts[i].Y;
                }
                rect.X = fMinX;
                rect.Y = fMinY;
                rect.Width = fMaxX - fMinX;
                rect.Height = fMaxY - fMinY;
                return rect;
            }
            catch
            {
                return RectangleF.Empty;
            }
        }
        /// <summary>
        /// Returns field units per pixel: the largest ratio of a bound's distance from the origin
        /// to the pixels available in that direction. For x that is half the width. Because y is
        /// flipped when drawing, positive y (Bottom) gets centerY pixels above the origin and
        /// negative y (Top) gets height minus centerY below it. Example: width 100, height 80,
        /// centerY 60, Right 200, Bottom 300 gives 200/100*2 = 4 and 300/60 = 5, so 5. An all-zero
        /// rectangle gives 0.
        /// </summary>
        private float GetScaleFactor(RectangleF boundRect, int centerX, int centerY, int width, int height)
        {
            try
            {
                float fScaleFactor = 0;
                //The fence point that shows in picturebox is scaled version of the fence point array. We need to get a suitable scale factor to make sure the fence point show suitably in picturebox
                if (boundRect.Right > 0)
                {
                    if (fScaleFactor < boundRect.Right / width * 2)
                    {
                        fScaleFactor = boundRect.Right / width * 2;
                    }
                }
                if (boundRect.Left < 0)
                {
                    if (fScaleFactor < Math.Abs(boundRect.Left) / width * 2)
                    {
                        fScaleFactor = Math.Abs(boundRect.Left) / width * 2;
                    }
                }
                if (boundRect.Top < 0)
                {
                    if (fScaleFactor < Math.Abs(boundRect.Top) / (height - centerY))
                    {
                        fScaleFactor = Math.Abs(boundRect.Top) / (height - centerY);
                    }
                }
                if (boundRect.Bottom > 0)
                {
                    if (fScaleFactor < boundRect.Bottom / centerY)
                    {
                        fScaleFactor = boundRect.Bottom / centerY;
                    }
                }
                return fScaleFactor;
            }
            catch
            {
                // The fallback of 1 draws points one unit per pixel, still flipped vertically.
                return 1;
            }
        }

        private void ReLayout()
        {
            //Here layout content, mainly change the components' position according to layout type;
            try
            {
                // Saved because Items.Clear drops the selection; it is restored at the end.
                int iSelectedIndex = cmbFieldSetNo.SelectedIndex;
                if (WorkMode == (int)FieldWorkMode.ContourRecognitionMode)
                {
                    lbFieldSetName.Text = Properties.Resources.contourFieldText;
                    cmbFieldSetNo.Items.Clear();
                    cmbFieldSetNo.Items.Add(Properties.Resources.unused);
                    // Contour list: an unused entry, four recognition fields and a no-match entry,
                    // six items in all. Index 0 means unused and indexes 1 to 4 are the fields.
                    for (int i = 0; i < 4; ++i)
                    {
                        cmbFieldSetNo.Items.Add(Properties.Resources.recognitionField + " " + (i + 1).ToString());
                    }
                    cmbFieldSetNo.Items.Add(Properties.Resources.noRecognitionFieldMatches);
                    lbField1.Text = Properties.Resources.recognitionField;
                    lbField2.Visible = false;
                    lbField3.Visible = false;
                    pbFiled1.Location = new System.Drawing.Point(138, 5);
                    pbFiled2.Visible = false;
                    pbFiled3.Visible = false;
                    // Widths 240, 368 and 470 fit one, two or three thumbnails placed at x 138,
                    // 242 and 345.
                    Width = 240;
                }
                else if (WorkMode == (int)FieldWorkMode.ProtectZoneMode)
                {
                    lbFieldSetName.Text = Properties.Resources.zoneGroup;
                    cmbFieldSetNo.Items.Clear();
                    cmbFieldSetNo.Items.Add(Properties.Resources.unselected);
                    // 65 items: the unselected entry at index 0, then groups 1 to 64 at indexes 1
                    // to 64.
                    for (int i = 0; i < 64; ++i)
                    {
                        cmbFieldSetNo.Items.Add(Properties.Resources.zoneGroup + " " + (i + 1).ToString());
                    }
                    lbField1.Text = Properties.Resources.protectZone1;
                    lbField2.Text = Properties.Resources.protectZone2;
                    lbField2.Visible = true;
                    lbField3.Visible = false;
                    pbFiled1.Location = new System.Drawing.Point(138, 5);
                    pbFiled2.Location = new System.Drawing.Point(242, 5);
                    pbFiled2.Visible = true;
                    pbFiled3.Visible = false;
                    Width = 368;
                }
                else
                {
                    lbFieldSetName.Text = Properties.Resources.zoneGroup;
                    cmbFieldSetNo.Items.Clear();
                    cmbFieldSetNo.Items.Add(Properties.Resources.unselected);
                    for (int i = 0; i < 64; ++i)
                    {
                        cmbFieldSetNo.Items.Add(Properties.Resources.zoneGroup + " " + (i + 1).ToString());
                    }
                    lbField1.Text = Properties.Resources.protectZone;
                    lbField2.Text = Properties.Resources.warnZone1;
                    lbField3.Text = Properties.Resources.warnZone2;
                    lbField1.Visible = true;
                    lbField2.Visible = true;
                    lbField3.Visible = true;
                    pbFiled1.Location = new System.Drawing.Point(138, 5);
                    pbFiled2.Location = new System.Drawing.Point(242, 5);
                    pbFiled2.Visible = true;
                    pbFiled3.Location = new System.Drawing.Point(345, 5);
                    pbFiled3.Visible = true;
                    Width = 470;
                }
                // An index beyond the new list, such as 10 after switching to the six-item contour
                // list, makes the setter throw. The catch swallows it, and the combo stays without
                // a selection.
                cmbFieldSetNo.SelectedIndex = iSelectedIndex;
            }
            catch
            { }
        }

        /// <summary>
        /// Order matters here. GetBoundaryRect must update maxFieldRect before the scale is taken,
        /// and each bitmap is cleared before drawing because drawing only paints over the existing
        /// pixels.
        /// </summary>
        private void RefreshFieldBoundary()
        {
            try
            {
                //Firstly calcute Max boundary. 
                GetBoundaryRect();
                if (bmps[0] == null)
                {
                    this.scaleFactor = 0;
                }
                else
                {
                    // One scale, taken from the union rectangle and bmps[0]'s size, is used for
                    // every thumbnail, so the fields of one item are drawn to the same scale.
                    this.scaleFactor = GetScaleFactor(this.maxFieldRect, centerX, centerY, bmps[0].Width, bmps[0].Height);
                }

                if (this.WorkMode == (int)FieldWorkMode.ContourRecognitionMode)
                {
                    //First fence can use max bounddary as display area, because the zoom factor is calculated with maxfence.
                    ClearBitmap(bmps[0]);
                    DrawContourDetectionFieldImage(bmps[0], pfField1);
                    pbFiled1.Image = bmps[0];
                }
                else if (this.WorkMode == (int)FieldWorkMode.ProtectZoneMode)
                {
                    ClearBitmap(bmps[0]);
                    ClearBitmap(bmps[1]);
                    // Field types are fixed by mode here; ft1 to ft3 are not consulted.
                    DrawImage(bmps[0], pfField1, FieldType.Protect);
                    DrawImage(bmps[1], pfField2, FieldType.Protect);
                    pbFiled1.Image = bmps[0];
                    pbFiled2.Image = bmps[1];
                }
                else
                {
                    ClearBitmap(bmps[0]);
                    ClearBitmap(bmps[1]);
                    ClearBitmap(bmps[2]);
                    DrawImage(bmps[0], pfField1, FieldType.Protect);
                    DrawImage(bmps[1], pfField2, FieldType.Alarm_Lvl1);
                    // Alarm_Lvl2 falls into the default colour branch and is filled yellow.
                    DrawImage(bmps[2], pfField3, FieldType.Alarm_Lvl2);
                    pbFiled1.Image = bmps[0];
                    pbFiled2.Image = bmps[1];
                    pbFiled3.Image = bmps[2];
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Fills the whole bitmap with the colour the selection handler gives the control
        /// background: AliceBlue when selected, White otherwise.
        /// </summary>
        private void ClearBitmap(Bitmap bitmap)
        {
            try
            {
                if (bitmap == null)
                {
                    return;
                }
                Graphics g = Graphics.FromImage(bitmap);
                Rectangle r = new Rectangle();
                r.Width = bitmap.Width;
                r.Height = bitmap.Height;
                Brush b ;
                if (IsSelected == true)
                {
                    b = new SolidBrush(Color.AliceBlue);
                }
                else
                {
                    b = new SolidBrush(Color.White);
                }
                g.FillRectangle(b, r);
                b.Dispose();
                g.Dispose();
            }
            catch
            { }
        }
        protected virtual void OnWorkModeChanged(object sender, EventArgs e)
        {
            WorkModeChanged?.Invoke(sender, e);
        }
        protected virtual void OnFieldSetChanged(object sender, EventArgs e)
        {
            FieldSetChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Layout comes first, so the combo list and the visible pictures match the new mode before
        /// the thumbnails are redrawn.
        /// </summary>
        private void WorkModeChangedHandle(object sender, EventArgs e)
        {
            try
            {
                ReLayout();
                RefreshFieldBoundary();
            }
            catch
            { }
        }

        /// <summary>
        /// The designer wires the combo, the picture boxes and the labels to this handler, so a
        /// click on any child raises Click on the control itself.
        /// </summary>
        private void cmbFieldSetNo_Click(object sender, EventArgs e)
        {
            try
            {
                this.OnClick(new EventArgs());
            }
            catch
            { }
        }

        private void FieldSetChangedHandle(object sender, EventArgs e)
        {
            try
            {
                RefreshFieldBoundary();
            }
            catch
            { }
        }

        /// <summary>
        /// The background is set here, and RefreshFieldBoundary repaints the thumbnails to match
        /// through ClearBitmap.
        /// </summary>
        private void FieldSetSubItem_SelectedChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsSelected)
                {
                    BackColor = Color.AliceBlue;
                }
                else
                {
                    BackColor = Color.White;
                }
                RefreshFieldBoundary();
            }
            catch
            { }
        }

        private void FieldSetSubItem_MaxFieldRectChanged(object sender, EventArgs e)
        {
            try
            {
                // Returns early while the bitmaps have not been created.
                if (bmps[0] == null)
                {
                    return;
                }
                RefreshFieldBoundary();
            }
            catch
            { }
        }

        /// <summary>
        /// The combo box, not this control, is passed on as the sender.
        /// </summary>
        private void cmbFieldSetNo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.SelectionChangeCommitted?.Invoke(sender, e);
        }

        /// <summary>
        /// In the zone modes the rectangle covers the non-empty points of all three arrays,
        /// pfField3 included even in ProtectZoneMode; in every other mode only pfField1 counts. The
        /// field is written directly rather than through MaxFieldRect. Raising MaxFieldRectChanged
        /// here would run RefreshFieldBoundary, which calls this method again, endlessly.
        /// </summary>
        private void GetBoundaryRect()
        {
            float minX = 0;
            float maxX = 0;
            float minY = 0;
            float maxY = 0;
            if (this.workMode == (int)FieldWorkMode.ProtectZoneMode || this.workMode == (int)FieldWorkMode.ProtectWarningZoneMode)
            {
                if (this.pfField1 != null)
                {
                    for (int i = 0; i < this.pfField1.Length; ++i)
                    {
                        if (this.pfField1[i].IsEmpty == false)
                        {
                            if (minX > this.pfField1[i].X)
                                minX = this.pfField1[i].X;
                            if (maxX < this.pfField1[i].X)
                                maxX = this.pfField1[i].X;
                            if (minY > this.pfField1[i].Y)
                                minY = this.pfField1[i].Y;
                            if (maxY < this.pfField1[i].Y)
                                maxY = this.pfField1[i].Y;
                        }
                    }
                }
                if (this.pfField2 != null)
                {
                    for (int i = 0; i < this.pfField2.Length; ++i)
                    {
                        if (this.pfField2[i].IsEmpty == false)
                        {
                            if (minX > this.pfField2[i].X)
                                minX = this.pfField2[i].X;
                            if (maxX < this.pfField2[i].X)
                                maxX = this.pfField2[i].X;
                            if (minY > this.pfField2[i].Y)
                                minY = this.pfField2[i].Y;
                            if (maxY < this.pfField2[i].Y)
                                maxY = this.pfField2[i].Y;
                        }
                    }
                }
                if (this.pfField3 != null)
                {
                    for (int i = 0; i < this.pfField3.Length; ++i)
                    {
                        if (this.pfField3[i].IsEmpty == false)
                        {
                            if (minX > this.pfField3[i].X)
                                minX = this.pfField3[i].X;
                            if (maxX < this.pfField3[i].X)
                                maxX = this.pfField3[i].X;
                            if (minY > this.pfField3[i].Y)
                                minY = this.pfField3[i].Y;
                            if (maxY < this.pfField3[i].Y)
                                maxY = this.pfField3[i].Y;
                        }
                    }
                }
                this.maxFieldRect = new RectangleF(minX, minY, maxX - minX, maxY - minY);
            }
            else
            {
                minX = 0;
                minY = 0;
                maxX = 0;
                maxY = 0;
                //field mode and contour mode
                if (this.pfField1 != null)
                {
                    for (int i = 0; i < this.pfField1.Length; ++i)
                    {
                        if (this.pfField1[i].IsEmpty == false)
                        {
                            if (minX > this.pfField1[i].X)
                                minX = this.pfField1[i].X;
                            if (maxX < this.pfField1[i].X)
                                maxX = this.pfField1[i].X;
                            if (minY > this.pfField1[i].Y)
                                minY = this.pfField1[i].Y;
                            if (maxY < this.pfField1[i].Y)
                                maxY = this.pfField1[i].Y;
                        }
                    }
                }
                this.maxFieldRect = new RectangleF(minX, minY, maxX - minX, maxY - minY);
            }
        }

        /// <summary>
        /// Re-applies the designer resources for the current UI culture to each child and to the
        /// control itself, then Update repaints any invalidated areas at once. The combo items and
        /// mode texts built by ReLayout are not rebuilt here.
        /// </summary>
        public void AppLang(System.ComponentModel.ComponentResourceManager resources1)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FieldSetSelectSubItem));
            resources.ApplyResources(this.cmbFieldSetNo, "cmbFieldSetNo");
            resources.ApplyResources(this.pbFiled1, "pbFiled1");
            resources.ApplyResources(this.pbFiled2, "pbFiled2");
            resources.ApplyResources(this.pbFiled3, "pbFiled3");
            resources.ApplyResources(this.lbField1, "lbField1");
            resources.ApplyResources(this.lbField2, "lbField2");
            resources.ApplyResources(this.lbField3, "lbField3");
            resources.ApplyResources(this.lbFieldSetName, "lbFieldSetName");
            resources.ApplyResources(this, "$this");
            this.Update();
        }
    }
}
