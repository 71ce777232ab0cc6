/*
 * Binds one MonitorCase to a custom-painted editing row. The case, the project's field sets and
 * contour fields, and the encoder settings arrive through a constructor or InitData and are held
 * by reference, so every edit lands directly in the caller's objects. Load lays out the children
 * and copies the case into them, and the Update...State methods repeat that copy. The handlers
 * write user edits back and raise the matching Case...Changed event, and UpdateState merges device
 * values in. Paint reads the case on every repaint, so a new index or WorkMode only needs
 * Invalidate, and Reset drops all references so the row can be reused after InitData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// One monitoring case shown as a row: number, name, six static input buttons, two speed
    /// ranges, a recognition field and a zone group with scaled shape previews. Positions are
    /// computed at Load, and all text and shapes are drawn in Paint. Speed checks need encodersCfg
    /// once a range is set.
    /// </summary>
    public class MonitorCaseItem : UserControl
    {
        /// <summary>
        /// This is the Win32 message number for WM_KILLFOCUS. Posting it to a child box's handle
        /// runs that box's LostFocus handling, which is where this row's name and speed boxes store
        /// their text.
        /// </summary>
        const int WM_KILLFOCUS = 0x0008;
        [DllImport("user32.dll")]
        private static extern void PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        public static void SendBlurMsg(IntPtr hWnd)
        {
            // Posts WM_KILLFOCUS with wParam 0, which names no window as the one gaining focus.
            // Because the message is posted, the window handles it later on its own thread, not
            // before this call returns.
            PostMessage(hWnd, WM_KILLFOCUS, 0, 0);
        }

        [DllImport("User32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, string lParam);

        /// <summary>
        /// These events are raised from property setters on every assignment: SelectedChanged,
        /// WorkModeChanged, LayoutChanged and the two Max...RectChanged events. The Case...Changed
        /// events below are raised after a user edit has been written into monitorCase, so
        /// listeners can read the new value there.
        /// </summary>
        public event EventHandler SelectedChanged;
        public event EventHandler WorkModeChanged;
        public event EventHandler LayoutChanged;
        public event EventHandler MaxContourFieldRectChanged;
        public event EventHandler MaxFieldSetRectChanged;
        public event EventHandler CaseNumberChanged;
        public event EventHandler CaseNameChanged;
        public event EventHandler CaseStaticInputConditionChanged;
        public event EventHandler CaseSpeed1Changed;
        public event EventHandler CaseSpeed2Changed;
        public event EventHandler CaseContourFieldChanged;
        public event EventHandler CaseFieldSetChanged;

        private bool isSelected;
        [Browsable(true)]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Raises SelectedChanged on every set, even when the value is unchanged. The
                // BackColor handler is only hooked up in Load.
                isSelected = value;
                if (SelectedChanged != null)
                    SelectedChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// workMode 2 (ProtectWarningZoneMode) draws three zone previews with the protect caption
        /// and two warning captions. Any other value draws two previews with two protect captions.
        /// </summary>
        private int workMode;
        [Browsable(true)]
        public int WorkMode
        {
            get { return workMode; }
            set
            {
                // Also raised on every set, which is why UpdateState compares first.
                workMode = value; 
                if (WorkModeChanged != null)
                    WorkModeChanged(this, new EventArgs());
            }
        }


        public Point ptStaticLine;                                  //静态输入坐标    
        public Point ptDynamicLine;                                 //动态输入坐标

        private bool bDisplayStaticInput;                           //是否显示静态输入
        [Browsable(true)]
        public bool BDisplayStaticInput
        {
            get { return bDisplayStaticInput; }
            set 
            {
                bDisplayStaticInput = value;
                if (LayoutChanged != null)
                    LayoutChanged(this, new EventArgs());
            }
        }

        private bool bDisplayDynamicInput1;                         //是否显示动态输入1
        [Browsable(true)]
        public bool BDisplayDynamicInput1
        {
            get { return bDisplayDynamicInput1; }
            set 
            { 
                bDisplayDynamicInput1 = value;
                if (LayoutChanged != null)
                    LayoutChanged(this, new EventArgs());
            }
        }

        private bool bDisplayDynamicInput2;                        //是否显示动态输入2
        [Browsable(true)]
        public bool BDisplayDynamicInput2
        {
            get { return bDisplayDynamicInput2; }
            set 
            { 
                bDisplayDynamicInput2 = value;
                if (LayoutChanged != null)
                    LayoutChanged(this, new EventArgs());
            }
        }

        private bool bDisplayContourField;                         //是否显示轮廓场
        [Browsable(true)]
        public bool BDisplayContourField
        {
            get { return bDisplayContourField; }
            set 
            { 
                bDisplayContourField = value;
                if (LayoutChanged != null)
                    LayoutChanged(this, new EventArgs());
            }
        }   

        
        private RectangleF maxContourFieldRect;
        public RectangleF MaxContourFieldRect 
        {
            get { return maxContourFieldRect; }
            set
            {
                maxContourFieldRect = value;
                if (MaxContourFieldRectChanged != null)
                    MaxContourFieldRectChanged(this, new EventArgs());
            }

        }

        private RectangleF maxFieldSetRect;
        public RectangleF MaxFieldSetRect
        {
            get { return maxFieldSetRect; }
            set
            {
                maxFieldSetRect = value;
                if (MaxFieldSetRectChanged != null)
                    MaxFieldSetRectChanged(this, new EventArgs());
            }

        }

        
        private bool hasError = false;
        public bool HasError
        {
            get { return hasError; }
            // The red border is drawn in Paint, so a repaint is requested here.
            set { hasError = value; this.Invalidate(); }
        }
        /// <summary>
        /// -1 means no error; CheckVelocity1Value lists the other codes.
        /// </summary>
        public int speed1MinError = -1;
        public int speed1MaxError = -1;
        public int speed2MinError = -1;
        public int speed2MaxError = -1;
        /// <summary>
        /// These are the X positions of the four vertical separators drawn by DrawVerticalLines.
        /// InitialBoundaryInfo sets each one to the middle of the gap it marks.
        /// </summary>
        int nameStaticX = 190;
        int staticDynamicX = 400;
        int dynamicContourX = 680;
        int contourFieldX = 940;
        /// <summary>
        /// These are defaults only; InitialBoundaryInfo replaces these positions at Load.
        /// </summary>
        PointF contourBoundaryCenter = new PointF(880.0f, 30);
        PointF contourOriginCenter = new PointF(880.0f, 45.0f);
        /// <summary>
        /// The preview size is shared by layout, axis drawing and scale fitting. It is 100 wide, 40
        /// above the axis origin and 10 below, so 50 high in all. Changing these values moves the
        /// previews and rescales the shapes together.
        /// </summary>
        int width = 100;
        int upHeight = 40;
        int downHeight = 10;
        PointF field1BoundaryCenter = new PointF(1140.0f, 30.0f);
        PointF field1OriginCenter = new PointF(1140, 45);
        PointF field2BoundaryCenter = new PointF(1260, 30);
        PointF field2OriginCenter = new PointF(1260, 45);
        PointF field3BoundaryCenter = new PointF(1380, 30);
        PointF field3OriginCenter = new PointF(1380, 45);
        /// <summary>
        /// These are frame corners for DrawBoundaryRect, in clockwise screen order starting at the
        /// top-left. InitialBoundaryInfo fills them in, and until then every corner is (0,0).
        /// </summary>
        PointF[] contourRectPoints = new PointF[4];
        PointF[] field1RectPoints = new PointF[4];
        PointF[] field2RectPoints = new PointF[4];
        PointF[] field3RectPoints = new PointF[4];
        PointF[] boundaryRectPoints = new PointF[4];
        /// <summary>
        /// These hold the corners of the four speed boxes in row coordinates, in the same order.
        /// They are taken once at Load, after the boxes have been moved.
        /// </summary>
        PointF[] speed1MinRectPoints = new PointF[4];
        PointF[] speed1MaxRectPoints = new PointF[4];
        PointF[] speed2MinRectPoints = new PointF[4];
        PointF[] speed2MaxRectPoints = new PointF[4];
        /// <summary>
        /// These are the pixel gaps between neighbouring controls, read by InitialBoundaryInfo as
        /// it places the row from left to right.
        /// </summary>
        int nuberNameMargin = 20;
        int nameStaticAMargin = 20;
        int staticStaticMargin = 5;
        int staticFDynamic1Margin = 20;
        int dynamicDynamicMargin = 20;
        int dynamicContourBxMargin = 20;
        int contourBxShapeMargin = 10;
        int contourShapeFieldBxMargin = 20;
        int fieldBxShapeMargin = 10;
        int fieldShapeMargin = 10;

        /// <summary>
        /// This is the caller's object itself, not a copy. Clicks, drop-down choices, name and
        /// speed edits and device refreshes all write into it.
        /// </summary>
        public MonitorCase monitorCase;                             //监控实例   
        public List<Control> controlList;                           //界面元素（输入输出点）有序列表，用于控制输入上移
        /// <summary>
        /// These are the project's own lists. At each paint, DrawFieldGroup and DrawContour index
        /// them with the case's stored indexes, so a stored fieldSetIndex below 64 needs a matching
        /// entry in alFieldSets.
        /// </summary>
        private List<FieldSet> alFieldSets;                         //字段集列表
        private List<ContourDetectionField> contourDetectionFieldList;
        private EncodersCfg encodersCfg;                            //编码器参数
        Stopwatch stopwatch;                                        //定时器

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.TextBox tbNumber;
        public System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_right;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_copy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_paste;
        private System.Windows.Forms.PictureBox pictureBox_mcitem_name_error;
        private System.Windows.Forms.PictureBox pictureBox_mcitem_item_error;
        private System.Windows.Forms.Label label_mcitem_item_error;
        public System.Windows.Forms.Button bnStaticInputA;
        public System.Windows.Forms.Button bnStaticInputB;
        public System.Windows.Forms.Button bnStaticInputC;
        public System.Windows.Forms.Button bnStaticInputD;
        public System.Windows.Forms.Button bnStaticInputE;
        public System.Windows.Forms.Button bnStaticInputF;
        public System.Windows.Forms.TextBox tbSpeed1Min;
        public System.Windows.Forms.TextBox tbSpeed1Max;
        public System.Windows.Forms.TextBox tbSpeed2Max;
        public System.Windows.Forms.TextBox tbSpeed2Min;
        private ComboBoxEx cmbSpeed1UseType;
        private ComboBoxEx cmbSpeed2UseType;
        private ComboBoxEx cmbContourNo;
        private ComboBoxEx cmbFieldSetNo;

        /// <summary>
        /// Builds an empty row. With no case, Load leaves the boxes empty and Paint draws nothing
        /// until InitData provides data.
        /// </summary>
        public MonitorCaseItem()
        {
            InitializeComponent();
            InitialContourFieldGroupList();
        }

        /// <summary>
        /// Sets only the case. It does not call InitialContourFieldGroupList, so the drop-downs
        /// keep the item texts that InitializeComponent loaded from resources. The field, contour
        /// and encoder references stay null until InitData.
        /// </summary>
        public MonitorCaseItem(MonitorCase mc)
        {
            InitializeComponent();
            monitorCase = mc;
            // Sets the field, not the property, so no WorkModeChanged is raised.
            workMode = (int)FieldWorkMode.ProtectWarningZoneMode;
        }

        /// <summary>
        /// WorkMode is set through the property here, but no handler can be attached during
        /// construction, so the event reaches no one. encodersCfg stays null, yet
        /// UpdateDynamicState needs it for Always speeds and the CheckVelocity methods need it for
        /// set ranges.
        /// </summary>
        public MonitorCaseItem(MonitorCase mc, List<FieldSet> fieldSets,
            List<ContourDetectionField> contourDetectionFields, int workMode)
        {
            InitializeComponent();
            monitorCase = mc;
            alFieldSets = fieldSets;
            contourDetectionFieldList = contourDetectionFields;
            WorkMode = workMode;
        }

        /// <summary>
        /// Takes the lists and the encoder settings from the project by reference, so every row
        /// built this way shares the project's objects. The control styles are set here and in the
        /// next constructor only.
        /// </summary>
        public MonitorCaseItem(MonitorCase mc, ProjectSerialize projectSerialize)
        {
            InitializeComponent();
            monitorCase = mc;
            alFieldSets = projectSerialize.alFieldSets;
            contourDetectionFieldList = projectSerialize.contourDetectionFieldList;
            encodersCfg = projectSerialize.encoderCfg;
            WorkMode = projectSerialize.WorkMode;
            // Double buffering with all painting done in WM_PAINT keeps the many lines, strings
            // and shapes drawn in Paint from flickering.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            InitialContourFieldGroupList();
        }
        public MonitorCaseItem(MonitorCase mc, ProjectSerialize projectSerialize,
            RectangleF contourFieldRect, RectangleF fieldSetRect)
        {
            InitializeComponent();
            monitorCase = mc;
            alFieldSets = projectSerialize.alFieldSets;
            contourDetectionFieldList = projectSerialize.contourDetectionFieldList;
            encodersCfg = projectSerialize.encoderCfg;
            WorkMode = projectSerialize.WorkMode;
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            InitialContourFieldGroupList();
        }

        /// <summary>
        /// 取得控件坐标
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        Point GetControlLocation(Control c)
        {
            try
            {
                Point p = new Point();
                // A control that is not in the list gives index -2 here. That misses the -1 test
                // below and ends in the catch, which returns Point.Empty.
                int index = controlList.IndexOf(c);
                // The search starts one slot before c, so c's own visibility does not matter, and
                // it walks left past hidden controls.
                index = index - 1;
                //查找定位控件的左侧紧邻控件
                while (index >= 0)
                {
                    if (controlList[index].Visible)
                        break;
                    index = index - 1;
                }
                // When no visible control lies to the left, placement starts at X 180.
                if (index == -1)
                {
                    p = new Point(180, 0);
                }
                else
                {
                    // For example, if the nearest visible control to the left sits at X 200 and is
                    // 60 wide, the result is (260, 0).
                    Point ptPre = controlList[index].Location;
                    p.X = ptPre.X + controlList[index].Size.Width;
                    p.Y = 0;
                }
                return p;
            }
            catch
            {
                // A null controlList also ends here and gives Point.Empty.
                return Point.Empty;
            }
        }

        public void ReLayout()
        {

        }

        /// <summary>
        /// 加载边界信息
        /// </summary>
        private void InitialBoundaryInfo()
        {
            // Lays out the row left to right starting from tbName.Right. Each Left uses the Right
            // of the control placed just before it, so the order of these lines matters. This runs
            // only from Load, so later size changes of the children move nothing.
            SuspendLayout();
            bnStaticInputA.Left = tbName.Right + nameStaticAMargin;
            // The buttons sit 5 pixels apart. For example, with tbName.Right at 180 and buttons 20
            // wide, A spans 200..220, B starts at 225 and F starts at 325.
            bnStaticInputB.Left = bnStaticInputA.Right + staticStaticMargin;
            bnStaticInputC.Left = bnStaticInputB.Right + staticStaticMargin;
            bnStaticInputD.Left = bnStaticInputC.Right + staticStaticMargin;
            bnStaticInputE.Left = bnStaticInputD.Right + staticStaticMargin;
            bnStaticInputF.Left = bnStaticInputE.Right + staticStaticMargin;
            cmbSpeed1UseType.Left = bnStaticInputF.Right + staticFDynamic1Margin;
            cmbSpeed2UseType.Left = cmbSpeed1UseType.Right + dynamicDynamicMargin;
            // Each speed's min box starts at its drop-down's left edge and its max box ends at the
            // drop-down's right edge, so both share the drop-down's span. These lines must come
            // after the drop-downs are moved.
            tbSpeed1Min.Left = cmbSpeed1UseType.Left;
            tbSpeed1Max.Left = cmbSpeed1UseType.Right - tbSpeed1Max.Width;
            tbSpeed2Min.Left = cmbSpeed2UseType.Left;
            tbSpeed2Max.Left = cmbSpeed2UseType.Right - tbSpeed2Max.Width;
            // The contour drop-down follows the second speed drop-down after a 20-pixel gap.
            cmbContourNo.Left = cmbSpeed2UseType.Right + dynamicContourBxMargin;
            // The gap before cmbFieldSetNo leaves room for the contour preview: a margin of 10,
            // the preview width of 100, then a margin of 20.
            cmbFieldSetNo.Left = cmbContourNo.Right + contourBxShapeMargin + width + contourShapeFieldBxMargin;
            // Each separator X sits midway across its gap. With tbName.Right at 180 and a margin
            // of 20, the first line is at 190.
            nameStaticX = (tbName.Right + bnStaticInputA.Left) / 2;
            staticDynamicX = (bnStaticInputF.Right + cmbSpeed1UseType.Left) / 2;
            dynamicContourX = (cmbSpeed2UseType.Right + cmbContourNo.Left) / 2;
            // This separator falls 10 pixels right of the contour preview and 10 pixels left of
            // the zone group drop-down, because the gap between them is 20.
            contourFieldX = (cmbContourNo.Right + contourBxShapeMargin + width + cmbFieldSetNo.Left) / 2;
            // Previews are 100 by 50 with centres at Y 30, so they span Y 5..55. The axis origin
            // at Y 45 leaves 40 above and 10 below, which are the upHeight and downHeight used for
            // scaling. The ±50 and ±25 offsets below must stay in step with width, upHeight and
            // downHeight.
            contourBoundaryCenter = new PointF(cmbContourNo.Right + contourBxShapeMargin + width / 2, 30.0f);
            contourOriginCenter = new PointF(cmbContourNo.Right + contourBxShapeMargin + width / 2, 45.0f);
            // Field previews are spaced width + fieldShapeMargin = 110 apart, with centres at
            // cmbFieldSetNo.Right + 60, + 170 and + 280.
            field1BoundaryCenter = new PointF(cmbFieldSetNo.Right + fieldBxShapeMargin + width / 2, 30.0f);
            field1OriginCenter = new PointF(cmbFieldSetNo.Right + fieldBxShapeMargin + width / 2, 45);
            field2BoundaryCenter = new PointF(cmbFieldSetNo.Right + fieldBxShapeMargin + width + fieldShapeMargin + width / 2, 30);
            field2OriginCenter = new PointF(cmbFieldSetNo.Right + fieldBxShapeMargin + width + fieldShapeMargin + width / 2, 45);
            field3BoundaryCenter = new PointF(cmbFieldSetNo.Right + fieldBxShapeMargin + width + fieldShapeMargin*2 + width*3/2, 30);
            field3OriginCenter = new PointF(cmbFieldSetNo.Right + fieldBxShapeMargin + width + fieldShapeMargin*2 + width*3/2, 45);
            // Width ends 20 pixels past the right edge of the third field preview. The space stays
            // even when workMode is not 2 and that preview is not drawn.
            Width = (int)field3BoundaryCenter.X + width / 2+20;
            // The corners lie 50 pixels to each side of the centre and 25 above and below it. For
            // example, a centre at (880, 30) gives the corners (830, 5), (930, 5), (930, 55) and
            // (830, 55).
            contourRectPoints[0].X = contourBoundaryCenter.X - 50.0f;
            contourRectPoints[0].Y = contourBoundaryCenter.Y - 25.0f;
            contourRectPoints[1].X = contourBoundaryCenter.X + 50.0f;
            contourRectPoints[1].Y = contourBoundaryCenter.Y - 25.0f;
            contourRectPoints[2].X = contourBoundaryCenter.X + 50.0f;
            contourRectPoints[2].Y = contourBoundaryCenter.Y + 25.0f;
            contourRectPoints[3].X = contourBoundaryCenter.X - 50.0f;
            contourRectPoints[3].Y = contourBoundaryCenter.Y + 25.0f;
            field1RectPoints[0].X = field1BoundaryCenter.X - 50.0f;
            field1RectPoints[0].Y = field1BoundaryCenter.Y - 25.0f;
            field1RectPoints[1].X = field1BoundaryCenter.X + 50.0f;
            field1RectPoints[1].Y = field1BoundaryCenter.Y - 25.0f;
            field1RectPoints[2].X = field1BoundaryCenter.X + 50.0f;
            field1RectPoints[2].Y = field1BoundaryCenter.Y + 25.0f;
            field1RectPoints[3].X = field1BoundaryCenter.X - 50.0f;
            field1RectPoints[3].Y = field1BoundaryCenter.Y + 25.0f;
            field2RectPoints[0].X = field2BoundaryCenter.X - 50.0f;
            field2RectPoints[0].Y = field2BoundaryCenter.Y - 25.0f;
            field2RectPoints[1].X = field2BoundaryCenter.X + 50.0f;
            field2RectPoints[1].Y = field2BoundaryCenter.Y - 25.0f;
            field2RectPoints[2].X = field2BoundaryCenter.X + 50.0f;
            field2RectPoints[2].Y = field2BoundaryCenter.Y + 25.0f;
            field2RectPoints[3].X = field2BoundaryCenter.X - 50.0f;
            field2RectPoints[3].Y = field2BoundaryCenter.Y + 25.0f;
            field3RectPoints[0].X = field3BoundaryCenter.X - 50.0f;
            field3RectPoints[0].Y = field3BoundaryCenter.Y - 25.0f;
            field3RectPoints[1].X = field3BoundaryCenter.X + 50.0f;
            field3RectPoints[1].Y = field3BoundaryCenter.Y - 25.0f;
            field3RectPoints[2].X = field3BoundaryCenter.X + 50.0f;
            field3RectPoints[2].Y = field3BoundaryCenter.Y + 25.0f;
            field3RectPoints[3].X = field3BoundaryCenter.X - 50.0f;
            field3RectPoints[3].Y = field3BoundaryCenter.Y + 25.0f;
            // Built in the row's own client coordinates from the Width set just above, so it must
            // come after that line. It is taken once and does not follow later resizes.
            boundaryRectPoints[0] = Point.Empty;
            boundaryRectPoints[1].X = Width;
            boundaryRectPoints[1].Y = 0;
            boundaryRectPoints[2].X = Width;
            boundaryRectPoints[2].Y = Height - 3;
            boundaryRectPoints[3].X = 0;
            boundaryRectPoints[3].Y = Height - 3;
            // The speed box corners are read after those boxes were moved above, so these lines
            // must stay below that placement.
            speed1MinRectPoints[0].X = tbSpeed1Min.Left;
            speed1MinRectPoints[0].Y = tbSpeed1Min.Top;
            speed1MinRectPoints[1].X = tbSpeed1Min.Right;
            speed1MinRectPoints[1].Y = tbSpeed1Min.Top;
            speed1MinRectPoints[2].X = tbSpeed1Min.Right;
            speed1MinRectPoints[2].Y = tbSpeed1Min.Bottom;
            speed1MinRectPoints[3].X = tbSpeed1Min.Left;
            speed1MinRectPoints[3].Y = tbSpeed1Min.Bottom;
            // Location plus Width and Height gives the same corners as the Left, Right, Top and
            // Bottom values used for the first box.
            speed1MaxRectPoints[0] = tbSpeed1Max.Location;
            speed1MaxRectPoints[1].X = tbSpeed1Max.Location.X + tbSpeed1Max.Width;
            speed1MaxRectPoints[1].Y = tbSpeed1Max.Location.Y;
            speed1MaxRectPoints[2].X = tbSpeed1Max.Location.X + tbSpeed1Max.Width;
            speed1MaxRectPoints[2].Y = tbSpeed1Max.Location.Y + tbSpeed1Max.Height;
            speed1MaxRectPoints[3].X = tbSpeed1Max.Location.X;
            speed1MaxRectPoints[3].Y = tbSpeed1Max.Location.Y + tbSpeed1Max.Height;
            speed2MinRectPoints[0] = tbSpeed2Min.Location;
            speed2MinRectPoints[1].X = tbSpeed2Min.Location.X + tbSpeed2Min.Width;
            speed2MinRectPoints[1].Y = tbSpeed2Min.Location.Y;
            speed2MinRectPoints[2].X = tbSpeed2Min.Location.X + tbSpeed2Min.Width;
            speed2MinRectPoints[2].Y = tbSpeed2Min.Location.Y + tbSpeed2Min.Height;
            speed2MinRectPoints[3].X = tbSpeed2Min.Location.X;
            speed2MinRectPoints[3].Y = tbSpeed2Min.Location.Y + tbSpeed2Min.Height;
            speed2MaxRectPoints[0] = tbSpeed2Max.Location;
            speed2MaxRectPoints[1].X = tbSpeed2Max.Location.X + tbSpeed2Max.Width;
            speed2MaxRectPoints[1].Y = tbSpeed2Max.Location.Y;
            speed2MaxRectPoints[2].X = tbSpeed2Max.Location.X + tbSpeed2Max.Width;
            speed2MaxRectPoints[2].Y = tbSpeed2Max.Location.Y + tbSpeed2Max.Height;
            speed2MaxRectPoints[3].X = tbSpeed2Max.Location.X;
            speed2MaxRectPoints[3].Y = tbSpeed2Max.Location.Y + tbSpeed2Max.Height; 
            // Passing false resumes layout without forcing an immediate layout pass.
            ResumeLayout(false);
        }

        void InitialContourFieldGroupList()
        {
            // Rebuilding from Properties.Resources picks up the current UI language. The item
            // order is the index map used by the Update...State and SelectionChangeCommitted
            // methods: for contours, 0 unused, 1..4 fields and 5 no-match; for field sets, 0
            // unselected and 1..64 groups.
            cmbSpeed1UseType.Items.Clear();
            cmbSpeed1UseType.Items.Add(Properties.Resources.unused);
            cmbSpeed1UseType.Items.Add(Properties.Resources.range);
            cmbSpeed2UseType.Items.Clear();
            cmbSpeed2UseType.Items.Add(Properties.Resources.unused);
            cmbSpeed2UseType.Items.Add(Properties.Resources.range);
            cmbContourNo.Items.Clear();
            cmbContourNo.Items.Add(Properties.Resources.unused);
            for (Int16 i = 0; i < 4; i++)
            {
                // Item texts carry one-based numbers, so the item for contourDetectIndex 0 reads
                // as the field caption followed by " 1".
                cmbContourNo.Items.Add(Properties.Resources.recognitionField + " " + (i + 1));
            }
            cmbContourNo.Items.Add(Properties.Resources.noRecognitionFieldMatches);
            // BeginUpdate holds redrawing while the 65 items are added.
            cmbFieldSetNo.BeginUpdate();
            cmbFieldSetNo.Items.Clear();
            cmbFieldSetNo.Items.Add(Properties.Resources.unselected);
            for (Int16 i = 0; i < 64; i++)
            {
                cmbFieldSetNo.Items.Add(Properties.Resources.zoneGroup + " " + (i + 1));
            }
            cmbFieldSetNo.EndUpdate();
        }

        private void MonitorCaseItem_Load(object sender, EventArgs e)
        {
            // Any exception is swallowed and skips every remaining step, including the event
            // hookups at the end.
            try
            {
                // The ?. lets Load run without a case; a null Text leaves the box empty.
                tbNumber.Text = monitorCase?.caseNo.ToString();
                tbName.Text = monitorCase?.caseName;
                // The designer stores these tags as strings, but StaticInput_Click unboxes them
                // with (int) and needs these int values. Before Load runs, a click on a static
                // input button fails that cast and the catch swallows it.
                bnStaticInputA.Tag = 0;
                bnStaticInputB.Tag = 1;
                bnStaticInputC.Tag = 2;
                bnStaticInputD.Tag = 3;
                bnStaticInputE.Tag = 4;
                bnStaticInputF.Tag = 5;
                InitialBoundaryInfo();
                CheckVelocity1Value();
                CheckVelocity2Value();
                // Must follow both checks, since it only reads the error fields they set.
                SetDynamicErrorBorder();
                UpdateStaticState();
                UpdateDynamicState();
                UpdatContourState();
                UpdateFieldState();
                // Handlers are attached here rather than in the constructors. Property changes
                // made before Load, such as IsSelected or WorkMode, therefore do not recolour or
                // repaint the row.
                tbName.MouseDown += new MouseEventHandler(txbx_MouseDown);
                tbName.KeyDown += new KeyEventHandler(txbx_KeyDown);
                tbName.LostFocus += new EventHandler(tbName_LostFocus);
                tbName.KeyPress += new KeyPressEventHandler(txbx_KeyPress);
                tbName.KeyUp += new KeyEventHandler(txbx_KeyUp);
                SelectedChanged += MonitorCaseItem_SelectedChanged;
                WorkModeChanged += MonitorCaseItem_WorkModeChanged;
                MaxContourFieldRectChanged += MonitorCaseItem_MaxContourFieldRectChanged;
                MaxFieldSetRectChanged += MonitorCaseItem_MaxFieldSetRectChanged;
                // The speed boxes commit their value on LostFocus. Typing alone changes only the
                // text, so the model and the error colours follow only once focus leaves the box.
                tbSpeed1Min.LostFocus += tbSpeed_LostFocus;
                tbSpeed1Max.LostFocus += tbSpeed_LostFocus;
                tbSpeed2Min.LostFocus += tbSpeed_LostFocus;
                tbSpeed2Max.LostFocus += tbSpeed_LostFocus;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Re-points an existing row at another case and project without recreating it. It attaches
        /// no handlers and does no layout, which happen only in Load, so both stay as Load left
        /// them.
        /// </summary>
        public void InitData(MonitorCase mc, ProjectSerialize projectSerialize)
        {
            monitorCase = mc;
            alFieldSets = projectSerialize.alFieldSets;
            contourDetectionFieldList = projectSerialize.contourDetectionFieldList;
            encodersCfg = projectSerialize.encoderCfg;
            WorkMode = projectSerialize.WorkMode;
            // The field is set directly, so this line does not request a repaint.
            hasError = false;
            tbNumber.Text = monitorCase?.caseNo.ToString();
            tbName.Text = monitorCase?.caseName;
            // Only the item error markers are hidden here. The name error marker keeps its state
            // until SetErrorSymbolForName changes it.
            pictureBox_mcitem_item_error.Visible = false;
            label_mcitem_item_error.Visible= false;
            // Clearing the items drops the current selection, so this has to run before the
            // Update...State calls below, which select again.
            InitialContourFieldGroupList();
            CheckVelocity1Value();
            CheckVelocity2Value();
            SetDynamicErrorBorder();
            UpdateStaticState();
            UpdateDynamicState();
            UpdatContourState();
            UpdateFieldState();
        }

        public void Reset()
        {
            // After this, Paint and the Update...State methods return early. InitData sets
            // everything again before the item is reused.
            monitorCase = null;
            alFieldSets = null;
            contourDetectionFieldList = null;
            encodersCfg = null;
        }
        private void MonitorCaseItem_SelectedChanged(object sender, EventArgs e)
        {
            try
            {
                if (isSelected)
                    BackColor = Color.AliceBlue;
                else
                    BackColor = Color.White;
            }
            catch
            {

            }
        }

        private void MonitorCaseItem_LayoutChanged(object sender, EventArgs e)
        {
            try
            {
                ReLayout();
            }
            catch
            {

            }
        }

        /// <summary>
        /// All six static buttons share this handler; the button's Tag is the index into
        /// staticInputCondition.
        /// </summary>
        private void StaticInput_Click(object sender, EventArgs e)
        {
            try
            {
                Button bn = (Button)sender;
                int nRow = (int)bn.Tag;
                // Clicking cycles the button. "1" becomes "0" and stores 2, "0" becomes "1" and
                // stores 1, and any other text, such as the Ignore "/", becomes "1" and stores 1.
                if (bn.Text == "1")
                {
                    bn.Text = "0";
                    bn.ForeColor = Color.White;
                    bn.BackColor = Color.DarkGray;
                    bn.FlatAppearance.BorderColor = Color.DarkGray;
                    // Clicking writes 2 for low and 1 for high. The Ignore code 3 comes only from
                    // device data or a new case, never from a click.
                    monitorCase.staticInputCondition[nRow] = (byte)StaticInput.LowLevel;
                }
                else if (bn.Text == "0")
                {
                    bn.Text = "1";
                    bn.BackColor = Color.SeaGreen;
                    bn.ForeColor = Color.White;
                    bn.FlatAppearance.BorderColor = Color.SeaGreen;
                    monitorCase.staticInputCondition[nRow] = (byte)StaticInput.HighLevel;
                }
                else
                {
                    bn.Text = "1";
                    bn.BackColor = Color.SeaGreen;
                    bn.ForeColor = Color.White;
                    bn.FlatAppearance.BorderColor = Color.SeaGreen;
                    monitorCase.staticInputCondition[nRow] = (byte)StaticInput.HighLevel;
                }
                // The model was updated above, so listeners read the new code from monitorCase.
                if (CaseStaticInputConditionChanged != null)
                    CaseStaticInputConditionChanged(this, new EventArgs());
                // Raises this row's own Click so the parent sees a click on the row, as
                // cmbSpeed1UseType_Click does for the other child controls.
                OnClick(new EventArgs());
            }
            catch
            {
            }
        }

        private void MonitorCaseItem_WorkModeChanged(object sender, EventArgs e)
        {
            try
            {
                // Paint reads workMode for the number of previews and their captions, so a repaint
                // is all that a mode change needs.
                Invalidate();
            }
            catch
            {

            }
        }
        
        
        /// <summary>
        /// mc only supplies the device values. They are merged into this row's own monitorCase, not
        /// into mc, and then the buttons and speed boxes are refreshed.
        /// </summary>
        public void UpdateState(MonitorCase mc, int wMode)
        {
            try
            {
                // An exception from the dynamic update skips the work-mode change.
                UpdateStaticInputSignals(mc.staticInputCondition);
                UpdateDynamicInputSignals(mc.dynamicInputCondition);
                if (WorkMode != wMode)
                    WorkMode = wMode;
            }
            catch
            {

            }
        }       

        private void MonitorCaseItem_MaxContourFieldRectChanged(object sender, EventArgs e)
        {
        }

        private void MonitorCaseItem_MaxFieldSetRectChanged(object sender, EventArgs e)
        {
        }

        private void txbx_MouseDown(object sender, MouseEventArgs e)
        {
            // With ShortcutsEnabled off the TextBox shows no built-in context menu, so this menu
            // is opened at the click point instead. Only tbName subscribes to this handler.
            if (e.Button == MouseButtons.Right)
                contextMenuStrip_right.Show((Control)sender, new Point(e.X, e.Y));
        }

        private void txbx_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is TextBox))
                return;
            // Ctrl or Return stores the name in the case without raising CaseNameChanged; only
            // tbName_LostFocus raises that event.
            if (e.KeyCode == Keys.ControlKey ||
                e.KeyCode == Keys.Return)
            {
                TextBox txbx = null;
                txbx = sender as TextBox;
                // Pressing Ctrl alone fires KeyDown with ControlKey, so the name is stored as Ctrl
                // goes down, before a Ctrl+V paste in KeyUp changes the text. The pasted name
                // reaches the case on the next Ctrl, Return or focus loss.
                monitorCase.caseName = txbx.Text;
            }
        }

        private void tbName_LostFocus(object sender, EventArgs e)
        {
            if (!(sender is TextBox))
                return;
            TextBox txbx = null;
            txbx = sender as TextBox;
            monitorCase.caseName = txbx.Text;
            // Raised on every focus loss, whether or not the text changed.
            CaseNameChanged?.Invoke(this, new EventArgs());
        }
        

        /// <summary>
        /// Backspace (8) and space (32) are let through. Return (13) is refused here, which only
        /// keeps it out of the text, because KeyDown has already stored the name.
        /// </summary>
        private void txbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed text follows the same character rule as pasted text, so punctuation and
            // letters without case are refused here too.
            if (!(char.IsLower(e.KeyChar) || char.IsUpper(e.KeyChar) || char.IsSymbol(e.KeyChar) || char.IsNumber(e.KeyChar) || e.KeyChar == 8 || e.KeyChar == 32))//判断输入是否为字母、符号、数字、空格或退格键，如果不是，忽略
            { e.Handled = true; return; }

        }

        /// <summary>
        /// tbName has ShortcutsEnabled off, so the TextBox does not paste on Ctrl+V by itself. This
        /// handler pastes instead, once the clipboard text passes the same character test as
        /// typing.
        /// </summary>
        private void txbx_KeyUp(object sender, KeyEventArgs e)//限制用户按下Ctrl+v时非法字符的输入，如果有，忽略
        {
            // ModifierKeys is read when the key comes up, so Ctrl must still be held when V is
            // released for the paste to happen.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control &&
                e.KeyCode == Keys.V &&
                (Clipboard.ContainsText()))
            {

                try
                {
                    // The clipboard is read once for the test and again for the insertion. The
                    // inserted text is trimmed of leading and trailing white space.
                    string str = Clipboard.GetText();
                    for (int i = 0; i < str.Length; i++)
                    {
                        // Any character that fails the test rejects the whole paste. Punctuation
                        // such as '-', '_' or '.' is not IsSymbol in .NET, and letters without
                        // case, such as CJK ideographs, pass neither IsLower nor IsUpper, so both
                        // are refused.
                        if (char.IsLower(str[i]) || char.IsUpper(str[i]) || char.IsSymbol(str[i]) || char.IsNumber(str[i]) || str[i] == 32) continue;

                        e.Handled = true;
                        return;
                    }
                    ((TextBox)sender).SelectedText = System.Windows.Forms.Clipboard.GetText().Trim();
                    // The limit applies to the whole text after insertion. For example, 30
                    // characters plus a 5-character paste keep the first 32 characters of the
                    // result.
                    if (((TextBox)sender).TextLength > 32)
                        ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(32);
                }
                catch (Exception)
                {
                    // Clipboard calls can throw, for example while another program holds the
                    // clipboard, and the paste is then dropped.
                    e.Handled = true;
                }
            }
        }

        private void contextMenuStrip_right_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (contextMenuStrip_right == null || contextMenuStrip_right.Items.Count <= 0)
                return;
            TextBox txbx = null;
            // The GetType() != typeof(TextBox) test also rejects classes derived from TextBox.
            if (contextMenuStrip_right.SourceControl == null ||
                contextMenuStrip_right.SourceControl.GetType() != typeof(TextBox))
                return;
            txbx = (TextBox)contextMenuStrip_right.SourceControl;
            // Items are matched by their displayed text, so changing the resource text of either
            // menu item changes which branch runs.
            switch (e.ClickedItem.Text)
            {
                case "粘贴":
                    if (!Clipboard.ContainsText())
                        return;
                    try
                    {
                        string str = Clipboard.GetText();
                        for (int i = 0; i < str.Length; i++)
                        {
                            if (char.IsLower(str[i]) || char.IsUpper(str[i]) || char.IsSymbol(str[i]) || char.IsNumber(str[i]) || str[i] == 32) continue;

                            // One disallowed character cancels the whole paste without notice.
                            return;
                        }
                        // This works the same as Ctrl+V: the trimmed text replaces the selection
                        // and the whole text is then cut to 32 characters. No event is raised, so
                        // the name reaches the case on the next Ctrl, Return or focus loss.
                        txbx.SelectedText = str.Trim();
                        if (txbx.TextLength > 32)
                            txbx.Text = txbx.Text.Remove(32);
                    }
                    catch (Exception)
                    {

                    }
                    break;
                case "复制":
                    // With nothing selected, the copy item leaves the clipboard as it was.
                    if (txbx.SelectedText != "")
                    {
                        // SetDataObject without the copy flag does not keep the text on the
                        // clipboard after the application exits.
                        Clipboard.SetDataObject(txbx.SelectedText);
                    }
                    break;
                default:
                    break;
            }

        }
        
        /// <summary>
        /// 更新语言资源
        /// </summary>
        /// <param name="resources1"></param>
        public void AppLang(System.ComponentModel.ComponentResourceManager resources1)
        {
            // The parameter is not read; a manager for this type under the current UI culture
            // applies the texts instead. Only the error label and images are re-applied, and the
            // combo box items are rebuilt from Properties.Resources and selected again.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MonitorCaseItem));
            resources.ApplyResources(this.label_mcitem_item_error, "label_mcitem_item_error");
            resources.ApplyResources(this.pictureBox_mcitem_item_error, "pictureBox_mcitem_item_error");
            resources.ApplyResources(this.pictureBox_mcitem_name_error, "pictureBox_mcitem_name_error");
            InitialContourFieldGroupList();
            // UpdateStaticState is not needed here, because the button texts 1, 0 and / are fixed
            // strings rather than resources.
            UpdateDynamicState();
            UpdatContourState();
            UpdateFieldState();
            // Update paints only what is already invalidated and does not invalidate by itself.
            this.Update();
        }
        
        public void UpdateFieldSetContourFieldShapes()
        {
        }

        

        /// <summary>
        /// Only the sign of the code matters: a code above zero shows the marker, and zero or below
        /// hides it. The code itself is not stored.
        /// </summary>
        public void SetErrorSymbolForName(int nErrorType)
        {
            if (nErrorType > 0)
            {
                pictureBox_mcitem_name_error.Visible = true;
            }
            else
            {
                pictureBox_mcitem_name_error.Visible = false;
            }
        }
        /// <summary>
        /// Same rule as SetErrorSymbolForName, applied to the row's error picture and its red label
        /// together.
        /// </summary>
        public void SetErrorSymbolForMCItem(int nErrorType)
        {
            if (nErrorType > 0)
            {
                pictureBox_mcitem_item_error.Visible = true;
                label_mcitem_item_error.Visible = true;
            }
            else
            {
                pictureBox_mcitem_item_error.Visible = false;
                label_mcitem_item_error.Visible = false;
            }
        }
#region  绘制界面
        // 画监控实例序号和名称
        void DrawCaseNumberName(Graphics graphics)
        {
            // A new Font is created on each call and disposed at the end, so every paint allocates
            // one font per caption group.
            Font font;
            // The font is chosen at each paint from the UI culture: any culture name containing
            // "zh" gets the first font, and all others get Times New Roman.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("zh"))
            {
                font = new Font("宋体", 9f);
            }
            else
            {
                font = new Font("Times New Roman", 9f);
            }
            float x;
            float y = 10.0f;
            SizeF sfSize=graphics.MeasureString(Properties.Resources.monitorCaseNo, font);
            // Captions are centred over their boxes at Y 10. For example, a box at X 60 that is
            // 100 wide, with a caption measured at 40, gives x = 60 + 50 − 20 = 90.
            x = tbNumber.Location.X + tbNumber.Width / 2 - sfSize.Width / 2;
            graphics.DrawString(Properties.Resources.monitorCaseNo, font, Brushes.Black, new PointF(x,y));
            sfSize = graphics.MeasureString(Properties.Resources.monitorCaseName, font);
            x = tbName.Location.X + tbName.Width / 2 - sfSize.Width / 2;
            graphics.DrawString(Properties.Resources.monitorCaseName, font, Brushes.Black, new PointF(x, y));
            font.Dispose();
        }
        // 静态输入名称
        void DrawStaticName(Graphics graphics)
        {
            Font font;
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("zh"))
            {
                font = new Font("宋体", 9f);
            }
            else
            {
                font = new Font("Times New Roman", 9f);
            }
            float x;
            float y = 10.0f;
            // All six letters are centred using the width of "A", not their own widths.
            SizeF sfSize = graphics.MeasureString("A", font);
            x = bnStaticInputA.Location.X + bnStaticInputA.Width / 2- sfSize.Width / 2;
            graphics.DrawString("A", font, Brushes.Black, new PointF(x, y));
            x = bnStaticInputB.Location.X + bnStaticInputB.Width / 2 - sfSize.Width / 2;
            graphics.DrawString("B", font, Brushes.Black, new PointF(x, y));
            x = bnStaticInputC.Location.X + bnStaticInputC.Width / 2 - sfSize.Width / 2;
            graphics.DrawString("C", font, Brushes.Black, new PointF(x, y));
            x = bnStaticInputD.Location.X + bnStaticInputD.Width / 2 - sfSize.Width / 2;
            graphics.DrawString("D", font, Brushes.Black, new PointF(x, y));
            x = bnStaticInputE.Location.X + bnStaticInputE.Width / 2 - sfSize.Width / 2;
            graphics.DrawString("E", font, Brushes.Black, new PointF(x, y));
            x = bnStaticInputF.Location.X + bnStaticInputF.Width / 2 - sfSize.Width / 2;
            graphics.DrawString("F", font, Brushes.Black, new PointF(x, y));
            font.Dispose();

        }
        // 动态输入名称
        void DrawDynamicName(Graphics graphics)
        {
            Font font;
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("zh"))
            {
                font = new Font("宋体", 9f);
            }
            else
            {
                font = new Font("Times New Roman", 9f);
            }
            float x;
            float y = 10.0f;
            SizeF sfSize = graphics.MeasureString(Properties.Resources.monitorCaseSpeed1Info, font);
            // Speed captions are centred over the drop-downs, not over the min and max boxes below
            // them.
            x = cmbSpeed1UseType.Location.X + cmbSpeed1UseType.Width / 2 - sfSize.Width / 2;
            graphics.DrawString(Properties.Resources.monitorCaseSpeed1Info, font, Brushes.Black, new PointF(x, y));
            sfSize = graphics.MeasureString(Properties.Resources.monitorCaseSpeed2Info, font);
            x = cmbSpeed2UseType.Location.X + cmbSpeed2UseType.Width/2 - sfSize.Width / 2;
            graphics.DrawString(Properties.Resources.monitorCaseSpeed2Info, font, Brushes.Black, new PointF(x, y));
            font.Dispose();
            
        }
        // 轮廓场名称
        void DrawContourName(Graphics graphics)
        {
            Font font;
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("zh"))
            {
                font = new Font("宋体", 9f);
            }
            else
            {
                font = new Font("Times New Roman", 9f);
            }
            float x;
            float y = 10.0f;
            // The upper caption is centred on the drop-down, while the lower caption built below
            // it is centred under the preview.
            string str = Properties.Resources.recognitionField;
            SizeF sfSize = graphics.MeasureString(str, font);
            x = cmbContourNo.Location.X + cmbContourNo.Width / 2 - sfSize.Width / 2;
            graphics.DrawString(str, font, Brushes.Black, new PointF(x, y));
            // A number is appended only for indexes below 4. Index 2 appends "3" directly after
            // the caption, with no space.
            str += monitorCase.contourDetectIndex<4?((monitorCase.contourDetectIndex+1).ToString()):"";
            sfSize = graphics.MeasureString(str, font);
            x = contourBoundaryCenter.X - sfSize.Width / 2;
            // Placed so the caption's bottom touches the bottom of the control.
            y = Height - sfSize.Height;
            graphics.DrawString(str, font, Brushes.Black, new PointF(x, y));
            font.Dispose();
        }
        // 字段组名称
        void DrawFieldName(Graphics graphics)
        {
            Font font;
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("zh"))
            {
                font = new Font("宋体", 9f);
            }
            else
            {
                font = new Font("Times New Roman", 9f);
            }
            float x, y;
            string str = Properties.Resources.zoneGroup;
            y = 10.0f;
            SizeF sfSize = graphics.MeasureString(str, font);
            x = cmbFieldSetNo.Location.X + cmbFieldSetNo.Width / 2 - sfSize.Width / 2;
            graphics.DrawString(str, font, Brushes.Black, new PointF(x, y));
            // Mode 2 labels three previews with the protect caption and two warning captions.
            // Other modes label two previews with the two protect captions, matching
            // DrawFieldGroup.
            if (WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
            {
                str = Properties.Resources.protectZone;
                sfSize = graphics.MeasureString(str, font);
                x = field1BoundaryCenter.X - sfSize.Width / 2;
                y = Height - sfSize.Height;
                graphics.DrawString(str, font, Brushes.Black, new PointF(x, y));
                str = Properties.Resources.warnZone1;
                sfSize = graphics.MeasureString(str, font);
                x = field2BoundaryCenter.X - sfSize.Width / 2;
                y = Height - sfSize.Height;
                graphics.DrawString(str, font, Brushes.Black, new PointF(x, y));
                str = Properties.Resources.warnZone2;
                sfSize = graphics.MeasureString(str, font); 
                x = field3BoundaryCenter.X - sfSize.Width / 2;
                y = Height - sfSize.Height;
                graphics.DrawString(str, font, Brushes.Black, new PointF(x, y));
            }
            else
            {
                str = Properties.Resources.protectZone1;
                sfSize = graphics.MeasureString(str, font);
                x = field1BoundaryCenter.X - sfSize.Width / 2;
                y = Height - sfSize.Height;
                graphics.DrawString(str, font, Brushes.Black, new PointF(x, y));
                str = Properties.Resources.protectZone2; 
                sfSize = graphics.MeasureString(str, font);
                x = field2BoundaryCenter.X - sfSize.Width / 2;
                y = Height - sfSize.Height;
                graphics.DrawString(str, font, Brushes.Black, new PointF(x, y));
            }
            font.Dispose();
        }
        //监控实例控件间分割线
        void DrawVerticalLines(Graphics graphics)
        {
            //静态名称到静态输入
            Point p = new Point(nameStaticX, 0);
            // Each line runs from the top to the bottom of the row, at an X that
            // InitialBoundaryInfo sets; before Load the default values above are used.
            Point pTo = new Point(nameStaticX, Height);
            graphics.DrawLine(Pens.Black, p, pTo);
            //静态输入到动态输入
            p = new Point(staticDynamicX, 0);
            pTo = new Point(staticDynamicX, Height);
            graphics.DrawLine(Pens.Black, p, pTo);
            //动态输入到轮廓场
            p = new Point(dynamicContourX, 0);
            pTo = new Point(dynamicContourX, Height);
            graphics.DrawLine(Pens.Black, p, pTo);
            //轮廓场到字段集
            p = new Point(contourFieldX, 0);
            pTo = new Point(contourFieldX, Height);
            graphics.DrawLine(Pens.Black, p, pTo);
        }
        //画坐标轴
        void DrawAxis(Graphics graphics, Pen pen, PointF originCenter, int axisWidth, int axisUpHeight, int axisDownHeight)
        {
            // The horizontal axis spans axisWidth centred on the origin, and the vertical axis
            // runs axisUpHeight above and axisDownHeight below. With 100, 40 and 10 the axes fill
            // the 100 by 50 preview exactly.
            PointF pFrom = new PointF(originCenter.X - axisWidth / 2, originCenter.Y);
            PointF pTo = new PointF(originCenter.X + axisWidth / 2, originCenter.Y);
            graphics.DrawLine(Pens.LightGray, pFrom, pTo);
            pFrom = new PointF(originCenter.X, originCenter.Y - axisUpHeight);
            pTo = new PointF(originCenter.X, originCenter.Y + axisDownHeight);
            graphics.DrawLine(Pens.LightGray, pFrom, pTo);
        }
        //绘制边框
        void DrawBoundaryRect(Graphics graphics, Pen pen, PointF[] rectPoints)
        {
            PointF ptFrom;
            PointF ptTo;
            // Draws a closed outline, and the wrap at 4 assumes exactly four corners.
            for (int i = 0; i < rectPoints.Length; i++)
            {
                ptFrom = rectPoints[i];
                if (i + 1 < 4)
                    ptTo = rectPoints[i + 1];
                else
                    ptTo = rectPoints[0];
                graphics.DrawLine(pen, ptFrom, ptTo);
            }
        }
        //绘制图形
        void DrawShape(Graphics graphics, Color color, PointF[] boundaryPoints, PointF originCenter, int width, int upHeight, int downHeight)
        {
            // The fit uses all points, empty ones included. Empty points lie at the origin, which
            // GetBoundRectangle includes anyway.
            RectangleF boundRect = GetBoundRectangle(boundaryPoints);
            float fScale = GetScaleFactor(boundRect, width, upHeight, downHeight);
            // Maps model point (x, y) to originCenter + (x / fScale, -y / fScale), so positive Y
            // goes up. With fScale 20 and origin (1140, 45), the point (400, 800) lands at (1160,
            // 5), which is the top edge of the preview.
            graphics.TranslateTransform(originCenter.X, originCenter.Y);
            // GetScaleFactor returns at least 1, so each shape here is scaled by 1 / fScale and
            // flipped in Y.
            if (fScale != 0.0)
                graphics.ScaleTransform(1 / fScale, -1 / fScale);
            SolidBrush solidBrush = new SolidBrush(color);
            PointF[] pts;
            ArrayList alPts = new ArrayList();
            for (int i = 0; i < boundaryPoints.Length; i++)
            {
                // A point equal to (0,0) counts as unused and is skipped.
                if (!boundaryPoints[i].IsEmpty)
                    alPts.Add(boundaryPoints[i]);
                
            }
            // One extra slot closes the polygon at the origin. Example: (0,0), (100,0), (100,200),
            // (0,200) become (100,0), (100,200), (0,200), (0,0).
            pts = new PointF[alPts.Count + 1];
            for (int i = 0; i < pts.Length-1; i++)
            {
                pts[i] = (PointF)alPts[i];
            }
            pts[pts.Length - 1] = new PointF();
            // GDI+ fills with the alternate rule by default, so where a self-crossing outline
            // overlaps itself, those parts are left unfilled.
            graphics.FillPolygon(solidBrush, pts);
            solidBrush.Dispose();
            // Clears every transform on the Graphics, including any set before this call, so later
            // drawing is back in plain client pixels.
            graphics.ResetTransform();
        }
        //绘制轮廓场
        void DrawContour(Graphics graphics)
        {
            //绘制轮廓场坐标轴和边界
            DrawAxis(graphics, System.Drawing.Pens.Blue, contourOriginCenter, width, upHeight, downHeight);
            DrawBoundaryRect(graphics, System.Drawing.Pens.Blue, contourRectPoints);
            // contourDetectionFieldList must hold at least four entries whenever an index of 0..3
            // is stored. The scale follows the same fit rule as DrawShape, and DrawInSmallView receives it
            // multiplied by 100.
            if (monitorCase.contourDetectIndex >= 0 && monitorCase.contourDetectIndex < 4)
            {
                RectangleF boundRect = GetBoundRectangle(contourDetectionFieldList[monitorCase.contourDetectIndex].pfContourField);
                // DrawInSmallView maps x to origin + 100·x / scale, so passing fScale·100 gives
                // origin + x / fScale, the same mapping DrawShape uses. For example, fScale 20
                // becomes scale 2000, and (400, 800) lands 20 pixels right of and 40 pixels above
                // the origin.
                float fScale = GetScaleFactor(boundRect, width, upHeight, downHeight);
                //绘制轮廓场形状
                contourDetectionFieldList[monitorCase.contourDetectIndex].DrawInSmallView(graphics, contourOriginCenter, 0, fScale*100);
            }
        }
        //绘制字段组
        void DrawFieldGroup(Graphics graphics)
        {
            // Work mode 2 draws three previews (protect, warn 1 and warn 2); any other mode draws
            // two, both filled dark red.
            if (workMode == (int)FieldWorkMode.ProtectWarningZoneMode)
            {
                DrawAxis(graphics, System.Drawing.Pens.Blue, field1OriginCenter, width, upHeight, downHeight);
                DrawBoundaryRect(graphics, System.Drawing.Pens.Blue, field1RectPoints);
                DrawAxis(graphics, System.Drawing.Pens.Blue, field2OriginCenter, width, upHeight, downHeight);
                DrawBoundaryRect(graphics, System.Drawing.Pens.Blue, field2RectPoints);
                DrawAxis(graphics, System.Drawing.Pens.Blue, field3OriginCenter, width, upHeight, downHeight);
                DrawBoundaryRect(graphics, System.Drawing.Pens.Blue, field3RectPoints);

                //绘制具体的字段集
                if (monitorCase.fieldSetIndex >= 0 && monitorCase.fieldSetIndex < 64)
                {
                    // Alpha 128 makes the fill half transparent, so the axis drawn just before
                    // stays visible through it.
                    DrawShape(graphics, Color.FromArgb(128, Color.DarkRed), alFieldSets[monitorCase.fieldSetIndex].pfField1, field1OriginCenter, width, upHeight, downHeight);
                    // Each zone fits its own scale, so the three previews do not share a scale and
                    // their sizes cannot be compared with each other.
                    DrawShape(graphics, Color.FromArgb(128, Color.DarkOrange), alFieldSets[monitorCase.fieldSetIndex].pfField2, field2OriginCenter, width, upHeight, downHeight);
                    DrawShape(graphics, Color.FromArgb(128, Color.Yellow), alFieldSets[monitorCase.fieldSetIndex].pfField3, field3OriginCenter, width, upHeight, downHeight);
                }
            }
            else
            {
                DrawAxis(graphics, System.Drawing.Pens.Blue, field1OriginCenter, width, upHeight, downHeight);
                DrawBoundaryRect(graphics, System.Drawing.Pens.Blue, field1RectPoints);
                DrawAxis(graphics, System.Drawing.Pens.Blue, field2OriginCenter, width, upHeight, downHeight);
                DrawBoundaryRect(graphics, System.Drawing.Pens.Blue, field2RectPoints);

                //绘制具体的字段集
                if (monitorCase.fieldSetIndex >= 0 && monitorCase.fieldSetIndex < 64)
                {
                    // In the two-zone modes both previews are filled dark red, and pfField3 is not
                    // drawn.
                    DrawShape(graphics, Color.FromArgb(128, Color.DarkRed), alFieldSets[monitorCase.fieldSetIndex].pfField1, field1OriginCenter, width, upHeight, downHeight);
                    DrawShape(graphics, Color.FromArgb(128, Color.DarkRed), alFieldSets[monitorCase.fieldSetIndex].pfField2, field2OriginCenter, width, upHeight, downHeight);
                }
            }
        }
        //求点列的包络
        RectangleF GetBoundRectangle(PointF[] pts)
        {
            try
            {
                RectangleF boundRect = new RectangleF();
                int nPtNum = pts.Length;
                // The extremes start at 0, so the rectangle always contains the origin. Points
                // (10,5) and (30,20) give X 0, Y 0, width 30 and height 20. An empty array gives a
                // zero-size rectangle at the origin, and a null array ends in the catch.
                float xMin = 0, xMax = 0, yMin = 0, yMax = 0;
                for (int i = 0; i < nPtNum; i++)
                {
                    if (xMin > pts[i].X)
                        xMin = pts[i].X;
                    if (xMax < pts[i].X)
                        xMax = pts[i].X;
                    if (yMin > pts[i].Y)
                        yMin = pts[i].Y;
                    if (yMax < pts[i].Y)
                        yMax = pts[i].Y;
                }
                boundRect.X = xMin;
                boundRect.Y = yMin;
                boundRect.Width = xMax - xMin;
                boundRect.Height = yMax - yMin;
                return boundRect;
            }
            catch
            {
                return RectangleF.Empty;
            }
        }

        float GetScaleFactor(RectangleF boundRect, float width, float upHeight, float downHeight)
        {
            // Returns how many model units map to one pixel so that a shape fits its preview
            // around the origin. The preview allows half of width on each side, upHeight above and
            // downHeight below. The result starts at 1 and only grows, so small shapes are never
            // enlarged, and an empty rectangle gives 1. Example with width 100, upHeight 40 and
            // downHeight 10, for a bound rect spanning X -300..200 and Y -20..800: right is 200/50
            // = 4, left is 300/50 = 6, below is 20/10 = 2 and above is 800/40 = 20, so the scale
            // is 20.
            try
            {
                float scale = 1;
                if (boundRect.Right > 0 && scale < (boundRect.Right / width * 2))
                    scale = boundRect.Right / width * 2;
                if (boundRect.Left < 0 && scale < (Math.Abs(boundRect.Left) / width * 2))
                    scale = Math.Abs(boundRect.Left) / width * 2;
                // Negative Y is checked against downHeight and positive Y against upHeight because
                // DrawShape flips the Y axis, so positive model Y is drawn upward from the origin.
                if (boundRect.Top < 0 && scale < (Math.Abs(boundRect.Top) / downHeight))
                    scale = Math.Abs(boundRect.Top) / downHeight;
                if (boundRect.Bottom > 0 && scale < (boundRect.Bottom / upHeight))
                    scale = boundRect.Bottom / upHeight;
                return scale;
            }
            catch
            {
                return 1;
            }
        }
#endregion
        //监控实例绘图
        private void MonitorCaseItem_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn until a case is set, or after Reset.
            if (monitorCase == null)
                return;
            if (hasError)
            {
                // The red border is drawn first, so text and shapes painted later lie over it.
                DrawBoundaryRect(e.Graphics, System.Drawing.Pens.Red, boundaryRectPoints); 
            }
            DrawCaseNumberName(e.Graphics);//画编号和名称

            DrawStaticName(e.Graphics);//画静态区域
            DrawDynamicName(e.Graphics);//画动态输入区域

            DrawContourName(e.Graphics);//画扫描轮廓场区域
            DrawFieldName(e.Graphics);//画字段集区域

            DrawVerticalLines(e.Graphics);//用于区分不同区域

            // Previews are drawn last, over the separator lines.
            DrawContour(e.Graphics);//画轮廓场
            DrawFieldGroup(e.Graphics);//画字段组

        }
        /// <summary>
        /// 用设备获取的输入信号更新界面
        /// </summary>
        /// <param name="inputSignals"></param>
        public void UpdateStaticInputSignals(byte[] inputSignals)
        {
            try
            {                
                // The loop runs over the device array. If that array is longer than the local one,
                // the index fails, the catch ends the loop, and UpdateStaticState is skipped.
                for (int i = 0; i < inputSignals.Length; i++)
                {
                    // Only a switch between zero and non-zero is taken from the device. When both
                    // sides are non-zero the local value stays, so a level the user set survives a
                    // refresh. Local 2 with device 1 stays 2, local 2 with device 0 becomes 0, and
                    // local 0 with device 1 becomes 1.
                    if ((inputSignals[i] == 0 && monitorCase.staticInputCondition[i] != 0) ||
                        (inputSignals[i] != 0 && monitorCase.staticInputCondition[i] == 0))
                        monitorCase.staticInputCondition[i] = inputSignals[i];
                }
                UpdateStaticState();
            }
            catch
            {

            }
        }
        /// <summary>
        /// This only reads the case: the buttons change and the model does not.
        /// </summary>
        void UpdateStaticState()
        {
            if (monitorCase == null)
                return;
            // Buttons map by position, A to index 0 through F to index 5, so the array needs at
            // least six entries.
            UpdateButtonState(bnStaticInputA, monitorCase.staticInputCondition[0]);
            UpdateButtonState(bnStaticInputB, monitorCase.staticInputCondition[1]);
            UpdateButtonState(bnStaticInputC, monitorCase.staticInputCondition[2]);
            UpdateButtonState(bnStaticInputD, monitorCase.staticInputCondition[3]);
            UpdateButtonState(bnStaticInputE, monitorCase.staticInputCondition[4]);
            UpdateButtonState(bnStaticInputF, monitorCase.staticInputCondition[5]);
        }

        void UpdateButtonState(Button bt, byte signal)
        {
            // Unknown values fall to the default branch, which blanks and disables the button so
            // it cannot be clicked into a level.
            switch (signal)
            {
                // The case labels are the StaticInput values 1, 2 and 3, so the unused code 0
                // takes the default branch.
                case (int)StaticInput.HighLevel:
                    bt.Text = "1";
                    bt.BackColor = Color.SeaGreen;
                    bt.ForeColor = Color.White;
                    bt.FlatAppearance.BorderColor = Color.SeaGreen;
                    bt.Enabled = true;
                    break;
                case (int)StaticInput.LowLevel:
                    bt.Text = "0";
                    bt.ForeColor = Color.White;
                    bt.BackColor = Color.DarkGray;
                    bt.FlatAppearance.BorderColor = Color.DarkGray;
                    bt.Enabled = true;
                    break;
                case (int)StaticInput.Ignore:
                    bt.Text = "/";
                    bt.ForeColor = Color.Gray;
                    bt.BackColor = Color.White;
                    bt.FlatAppearance.BorderColor = Color.DarkGray;
                    bt.Enabled = true;
                    break;
                default:
                    bt.Text = "";
                    bt.BackColor = Color.LightGray;
                    bt.FlatAppearance.BorderColor = Color.LightGray;
                    bt.Enabled = false;
                    break;
            }
        }
        /// <summary>
        /// Clamps each set range into the encoder limits. A min below encodersCfg.minSpeed is
        /// raised to that limit and a max above encodersCfg.maxSpeed is lowered to it, while Ignore
        /// and Always entries are left alone. For example, with limits −2000 and 2000 the range
        /// −3000..2500 becomes −2000..2000. A null encodersCfg or case throws into the catch, which
        /// stops the loop.
        /// </summary>
        void CheckDynamicInputSignal()
        {
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    if (monitorCase.dynamicInputCondition[i].minSpeed != (int)DynamicInput.Ignore &&
                        monitorCase.dynamicInputCondition[i].minSpeed != (int)DynamicInput.Always)
                    {
                        if (monitorCase.dynamicInputCondition[i].minSpeed < encodersCfg.minSpeed)
                            monitorCase.dynamicInputCondition[i].minSpeed = encodersCfg.minSpeed;
                        if (monitorCase.dynamicInputCondition[i].maxSpeed > encodersCfg.maxSpeed)
                            monitorCase.dynamicInputCondition[i].maxSpeed = encodersCfg.maxSpeed;
                    }
                }
            }
            catch
            {

            }
        }

        public void UpdateDynamicInputSignals(DynamicInputCondition[] inputSignals)
        {
            for (int i = 0; i < 2; i++)
            {
                // This follows the static rule with Ignore in place of zero. Min and max are
                // copied together only when exactly one side is Ignore; any other change from the
                // device is not applied. There is no catch here, so an exception goes to the
                // caller, and UpdateState catches it.
                if ((inputSignals[i].minSpeed == (int)DynamicInput.Ignore && monitorCase.dynamicInputCondition[i].minSpeed != (int)DynamicInput.Ignore) ||
                    (inputSignals[i].minSpeed != (int)DynamicInput.Ignore && monitorCase.dynamicInputCondition[i].minSpeed == (int)DynamicInput.Ignore))
                {
                    monitorCase.dynamicInputCondition[i].minSpeed = inputSignals[i].minSpeed;
                    monitorCase.dynamicInputCondition[i].maxSpeed = inputSignals[i].maxSpeed;
                }
            }
            // UpdateDynamicState re-runs both speed checks, so the error colours follow the merged
            // values.
            UpdateDynamicState();
        }

        void UpdateDynamicState()
        {
            if (monitorCase == null)
                return;
            // Ignore and Always both show index 0. Ignore also disables the combo box, so an
            // ignored range cannot be switched on, while Always shows the encoder limits
            // read-only. Setting SelectedIndex here does not raise SelectionChangeCommitted, so
            // this refresh never writes back into the model.
            if (monitorCase.dynamicInputCondition[0].minSpeed == (int)DynamicInput.Ignore)
            {
                // The 0 texts are for display only; the model keeps the Ignore marker.
                cmbSpeed1UseType.SelectedIndex = 0;
                tbSpeed1Min.Text = "0";
                tbSpeed1Max.Text = "0";
                tbSpeed1Min.Enabled = false;
                tbSpeed1Max.Enabled = false;
                cmbSpeed1UseType.Enabled = false;
            }
            else if (monitorCase.dynamicInputCondition[0].minSpeed == (int)DynamicInput.Always)
            {
                cmbSpeed1UseType.SelectedIndex = 0;
                // encodersCfg must be set for the Always case.
                tbSpeed1Min.Text = encodersCfg.minSpeed.ToString();
                tbSpeed1Max.Text = encodersCfg.maxSpeed.ToString();
                tbSpeed1Min.Enabled = false;
                tbSpeed1Max.Enabled = false;
                cmbSpeed1UseType.Enabled = true;
            }
            else
            {
                cmbSpeed1UseType.SelectedIndex = 1;
                tbSpeed1Min.Text = monitorCase.dynamicInputCondition[0].minSpeed.ToString();
                tbSpeed1Max.Text = monitorCase.dynamicInputCondition[0].maxSpeed.ToString();
                tbSpeed1Min.Enabled = true;
                tbSpeed1Max.Enabled = true;
                cmbSpeed1UseType.Enabled = true;
            }
            if (monitorCase.dynamicInputCondition[1].minSpeed == (int)DynamicInput.Ignore)
            {
                cmbSpeed2UseType.SelectedIndex = 0;
                tbSpeed2Min.Text = "0";
                tbSpeed2Max.Text = "0";
                tbSpeed2Min.Enabled = false;
                tbSpeed2Max.Enabled = false;
                cmbSpeed2UseType.Enabled = false;
            }
            else if (monitorCase.dynamicInputCondition[1].minSpeed == (int)DynamicInput.Always)
            {
                cmbSpeed2UseType.SelectedIndex = 0;
                tbSpeed2Min.Text = encodersCfg.minSpeed.ToString();
                tbSpeed2Max.Text = encodersCfg.maxSpeed.ToString();
                tbSpeed2Min.Enabled = false;
                tbSpeed2Max.Enabled = false;
                cmbSpeed2UseType.Enabled = true;
            }
            else
            {
                cmbSpeed2UseType.SelectedIndex = 1;
                tbSpeed2Min.Text = monitorCase.dynamicInputCondition[1].minSpeed.ToString();
                tbSpeed2Max.Text = monitorCase.dynamicInputCondition[1].maxSpeed.ToString();
                tbSpeed2Min.Enabled = true;
                tbSpeed2Max.Enabled = true;
                cmbSpeed2UseType.Enabled = true;
            }
            // The checks run after the boxes are filled, so the red text matches the values now
            // shown.
            CheckVelocity1Value();
            CheckVelocity2Value();
            SetDynamicErrorBorder();
        }

        void UpdatContourState()
        {
            if (monitorCase == null)
                return;
            // Index map for cmbContourNo: 0 is unused, 1..4 are recognition fields with
            // contourDetectIndex 0..3, and 5 is the NoBasedConsistency entry. Any other stored
            // value shows as unused.
            if (monitorCase.contourDetectIndex >= 0 && monitorCase.contourDetectIndex <= 3)
                cmbContourNo.SelectedIndex = monitorCase.contourDetectIndex + 1;
            else if (monitorCase.contourDetectIndex == ContourDetectionField.NoBasedConsistency)
                cmbContourNo.SelectedIndex = 5;
            else
                cmbContourNo.SelectedIndex = 0;
        }

        void UpdateFieldState()
        {
            if(monitorCase==null)
                return;
            // Indexes outside 0..63 show as unselected.
            if (monitorCase.fieldSetIndex < 0 || monitorCase.fieldSetIndex > 63)
                cmbFieldSetNo.SelectedIndex = 0;
            else
                cmbFieldSetNo.SelectedIndex = monitorCase.fieldSetIndex + 1;
        }

        private void cmbSpeed1UseType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Index 0 stores Always in both min and max and leaves the box text as it is. Choosing
            // the range reads both boxes back, so the previous numbers, or the encoder limits
            // shown for Always, become the new range. As on focus loss, a box whose text does not
            // parse, such as an empty box or a lone "-", leaves its value unchanged.
            if (cmbSpeed1UseType.SelectedIndex == 0)
            {
                monitorCase.dynamicInputCondition[0].minSpeed = (int)DynamicInput.Always;
                monitorCase.dynamicInputCondition[0].maxSpeed = (int)DynamicInput.Always;
                tbSpeed1Min.Enabled = false;
                tbSpeed1Max.Enabled = false;
            }
            else
            {
                if (int.TryParse(tbSpeed1Min.Text, out int min))
                    monitorCase.dynamicInputCondition[0].minSpeed = min;
                if (int.TryParse(tbSpeed1Max.Text, out int max))
                    monitorCase.dynamicInputCondition[0].maxSpeed = max;
                tbSpeed1Min.Enabled = true;
                tbSpeed1Max.Enabled = true;
            }
            // Only speed 1 is re-checked here and speed 2 keeps its codes. SetDynamicErrorBorder
            // recolours all four boxes from the current codes.
            CheckVelocity1Value();
            SetDynamicErrorBorder();
            CaseSpeed1Changed?.Invoke(this, e);
        }

        /// <summary>
        /// Mirrors the speed 1 handler, but writes dynamicInputCondition[1] and raises
        /// CaseSpeed2Changed.
        /// </summary>
        private void cmbSpeed2UseType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbSpeed2UseType.SelectedIndex == 0)
            {
                monitorCase.dynamicInputCondition[1].minSpeed = (int)DynamicInput.Always;
                monitorCase.dynamicInputCondition[1].maxSpeed = (int)DynamicInput.Always;
                tbSpeed2Min.Enabled = false;
                tbSpeed2Max.Enabled = false;
            }
            else
            {
                if (int.TryParse(tbSpeed2Min.Text, out int min))
                    monitorCase.dynamicInputCondition[1].minSpeed = min;
                if (int.TryParse(tbSpeed2Max.Text, out int max))
                    monitorCase.dynamicInputCondition[1].maxSpeed = max;
                tbSpeed2Min.Enabled = true;
                tbSpeed2Max.Enabled = true;
            }
            CheckVelocity2Value();
            SetDynamicErrorBorder();
            CaseSpeed2Changed?.Invoke(this, e);
        }

        private void cmbContourNo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This is the inverse of the map in UpdatContourState and has to stay in step with the
            // item order built in InitialContourFieldGroupList.
            if (cmbContourNo.SelectedIndex == 0)
            {
                monitorCase.contourDetectIndex = ContourDetectionField.Unused;
            }
            else if (cmbContourNo.SelectedIndex <= 4)
            {
                // For example, SelectedIndex 3, the item for recognition field 3, stores 2.
                monitorCase.contourDetectIndex = (Byte)(cmbContourNo.SelectedIndex - 1);
            }
            else
            {
                monitorCase.contourDetectIndex = ContourDetectionField.NoBasedConsistency;
            }
            this.Invalidate();
            CaseContourFieldChanged?.Invoke(this, new EventArgs());
        }

        private void cmbFieldSetNo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Index 0 stores Unselected, and indexes 1..64 store fieldSetIndex 0..63.
            if (cmbFieldSetNo.SelectedIndex == 0)
            {
                monitorCase.fieldSetIndex = FieldSet.Unselected;
            }
            else if (cmbFieldSetNo.SelectedIndex <= 64)
            {
                monitorCase.fieldSetIndex = (Byte)(cmbFieldSetNo.SelectedIndex - 1);
            }
            // Invalidate makes Paint draw the preview of the newly chosen group.
            this.Invalidate();
            CaseFieldSetChanged?.Invoke(this, new EventArgs());
        }
        #region 监控速度
        private void cmbSpeed1UseType_Click(object sender, EventArgs e)
        {
            // InitializeComponent routes Click from tbNumber, tbName, the four speed boxes and all
            // four drop-downs to this handler. A click on any of them therefore reaches the row's
            // own Click handlers.
            OnClick(e);
        }

        /// <summary>
        /// 解析速度1
        /// </summary>
        void CheckVelocity1Value()
        {
            // Error codes for each field: -1 none, 0 outside the encoder range, 1 inside the range
            // but strictly between -100 and 100, 2 inside the range with min >= max, 3 outside the
            // range with min >= max, and 4 strictly between -100 and 100 with min >= max. The max
            // field runs the range tests on its own value but uses the same min >= max test.
            // encodersCfg must be set unless the speed is Always or Ignore.
            if (monitorCase == null)
                return;

            // Cleared first so that a code from an earlier call never survives a valid value.
            speed1MinError = -1;
            speed1MaxError = -1;

            if (monitorCase.dynamicInputCondition[0].minSpeed == (int)DynamicInput.Always ||
                monitorCase.dynamicInputCondition[0].minSpeed == (int)DynamicInput.Ignore)
            {
                speed1MinError = -1;
                speed1MaxError = -1;

                return;
            }

          

            // The encoder-range test comes first, so a min outside the limits gets code 0 or 3 and
            // never the ±100 codes 1 or 4.
            if (monitorCase.dynamicInputCondition[0].minSpeed > encodersCfg.maxSpeed ||
                monitorCase.dynamicInputCondition[0].minSpeed < encodersCfg.minSpeed)
            {
                if (monitorCase.dynamicInputCondition[0].minSpeed >= monitorCase.dynamicInputCondition[0].maxSpeed)
                {
                    speed1MinError = 3;
                }
                else
                {
                    speed1MinError = 0;
                }
            }
            else
            {
                // The bounds are exclusive: 100 and -100 pass, 99 does not. Example with encoder
                // limits -2000 and 2000: min 50 and max 30 give code 4 for both fields, while min
                // 150 and max 3000 give -1 for min and 0 for max.
                if (monitorCase.dynamicInputCondition[0].minSpeed > -100 && monitorCase.dynamicInputCondition[0].minSpeed < 100)
                {
                    if (monitorCase.dynamicInputCondition[0].minSpeed >= monitorCase.dynamicInputCondition[0].maxSpeed)
                        speed1MinError = 4;
                    else
                        speed1MinError = 1;
                }
                else if (monitorCase.dynamicInputCondition[0].minSpeed >= monitorCase.dynamicInputCondition[0].maxSpeed)
                {
                    // For example, with limits −2000 and 2000, a min of 500 and a max of 300 give
                    // code 2 for min, and the max test below also gives 2.
                    speed1MinError = 2;
                }
            }

            // The max field runs the same tests, in the same order, on maxSpeed. Whenever min >=
            // max, both fields get a code other than −1, so both boxes turn red.
            if (monitorCase.dynamicInputCondition[0].maxSpeed > encodersCfg.maxSpeed ||
                monitorCase.dynamicInputCondition[0].maxSpeed < encodersCfg.minSpeed)
            {
                if (monitorCase.dynamicInputCondition[0].minSpeed >= monitorCase.dynamicInputCondition[0].maxSpeed)
                {
                    speed1MaxError = 3;
                }
                else
                {
                    speed1MaxError = 0;
                }
            }
            else
            {
                if (monitorCase.dynamicInputCondition[0].maxSpeed > -100 && monitorCase.dynamicInputCondition[0].maxSpeed < 100)
                {
                    if (monitorCase.dynamicInputCondition[0].minSpeed >= monitorCase.dynamicInputCondition[0].maxSpeed)
                        speed1MaxError = 4;
                    else
                        speed1MaxError = 1;
                }
                else if (monitorCase.dynamicInputCondition[0].minSpeed >= monitorCase.dynamicInputCondition[0].maxSpeed)
                {
                    speed1MaxError = 2;
                }
            }

        }

        /// <summary>
        /// 解析速度2
        /// </summary>
        void CheckVelocity2Value()
        {
            // Same codes and rules as CheckVelocity1Value, applied to the second speed range.
            if (monitorCase == null)
                return;
            speed2MinError = -1;
            speed2MaxError = -1;
            if (monitorCase.dynamicInputCondition[1].minSpeed == (int)DynamicInput.Always ||
               monitorCase.dynamicInputCondition[1].minSpeed == (int)DynamicInput.Ignore)
            {
                speed2MinError = -1;
                speed2MaxError = -1;

                return;
            }

           
            if (monitorCase.dynamicInputCondition[1].minSpeed > encodersCfg.maxSpeed ||
                monitorCase.dynamicInputCondition[1].minSpeed < encodersCfg.minSpeed)
            {
                if (monitorCase.dynamicInputCondition[1].minSpeed >= monitorCase.dynamicInputCondition[1].maxSpeed)
                {
                    speed2MinError = 3;
                }
                else
                {
                    speed2MinError = 0;
                }
            }
            else
            {
                if (monitorCase.dynamicInputCondition[1].minSpeed > -100 && monitorCase.dynamicInputCondition[1].minSpeed < 100)
                {
                    if (monitorCase.dynamicInputCondition[1].minSpeed >= monitorCase.dynamicInputCondition[1].maxSpeed)
                        speed2MinError = 4;
                    else
                        speed2MinError = 1;
                }
                else if (monitorCase.dynamicInputCondition[1].minSpeed >= monitorCase.dynamicInputCondition[1].maxSpeed)
                {
                    speed2MinError = 2;
                }
            }

            if (monitorCase.dynamicInputCondition[1].maxSpeed > encodersCfg.maxSpeed ||
                monitorCase.dynamicInputCondition[1].maxSpeed < encodersCfg.minSpeed)
            {
                if (monitorCase.dynamicInputCondition[1].minSpeed >= monitorCase.dynamicInputCondition[1].maxSpeed)
                {
                    speed2MaxError = 3;
                }
                else
                {
                    speed2MaxError = 0;
                }
            }
            else
            {
                if (monitorCase.dynamicInputCondition[1].maxSpeed > -100 && monitorCase.dynamicInputCondition[1].maxSpeed < 100)
                {
                    if (monitorCase.dynamicInputCondition[1].minSpeed >= monitorCase.dynamicInputCondition[1].maxSpeed)
                        speed2MaxError = 4;
                    else
                        speed2MaxError = 1;
                }
                else if (monitorCase.dynamicInputCondition[1].minSpeed >= monitorCase.dynamicInputCondition[1].maxSpeed)
                {
                    speed2MaxError = 2;
                }
            }
        }

        void SetDynamicErrorBorder()
        {
            // Every code other than -1 turns the text red; the code value itself does not change
            // the colour.
            if (speed1MinError != -1)
            {
                tbSpeed1Min.ForeColor = Color.Red;
            }
            else
            {
                tbSpeed1Min.ForeColor = SystemColors.WindowText;
            }
            if (speed1MaxError != -1)
            {
                tbSpeed1Max.ForeColor = Color.Red;
            }
            else
            {
                tbSpeed1Max.ForeColor = SystemColors.WindowText;
            }
            if (speed2MinError != -1)
            {
                tbSpeed2Min.ForeColor = Color.Red;
            }
            else
            {
                tbSpeed2Min.ForeColor = SystemColors.WindowText;
            }
            if (speed2MaxError != -1)
            {
                tbSpeed2Max.ForeColor = Color.Red;
            }
            else
            {
                tbSpeed2Max.ForeColor = SystemColors.WindowText;
            }
        }


        private void tbMinSpeed1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // These boxes have ShortcutsEnabled off, so shortcut keys and the built-in menu do not
            // paste into them. Typed characters pass through this filter.
            if (!(char.IsNumber(e.KeyChar) || e.KeyChar == (char)8 || e.KeyChar == '-' || e.KeyChar == '\r'))// 限定编辑框输入内容为整数(0-9)、负号（只可一个，且在首位）
            {
                e.Handled = true;
                return;
            }
            TextBox txt = null;
            txt = sender as TextBox;
            // '-' is accepted only at the start, and only once.
            if (e.KeyChar == '-' && (txt.Text.IndexOf('-') >= 0 || txt.SelectionStart != 0))//光标不在最前面或已有负号
            { e.Handled = true; return; }
            // A digit typed at or before an existing '-' with nothing selected is refused, so text
            // such as "5-3" cannot form. With a selection, a typed digit can replace the '-'.
            if (char.IsNumber(e.KeyChar))
            {
                int index = txt.Text.IndexOf('-');
                if (index >= 0 && txt.SelectionStart<=index&&txt.SelectionLength==0)  //光标落在负号前并且无选择对象，不能输入数字
                {
                    e.Handled = true;

                    return;
                }
            }
        }

        private void tbMinSpeed1_Leave(object sender, EventArgs e)
        {
        }
        #endregion

        private void MonitorCaseItem_Resize(object sender, EventArgs e)
        {
           
        }

        private void tbSpeed1Min_TextChanged(object sender, EventArgs e)
        {
        }

        private void tbSpeed_LostFocus(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = sender as TextBox;
                // Dispatch is by the string Tag set in InitializeComponent. Text that does not
                // parse, such as an empty box or a lone "-", leaves the model unchanged and raises
                // no event, while the box keeps showing that text.
                string strTag = (string)txt.Tag;
                bool bSucceed = int.TryParse(txt.Text, out int speed);
                if (strTag == "speed1Min")
                {
                    if (bSucceed)
                    {
                        // Each branch writes one bound, re-checks only that speed, recolours the
                        // boxes and raises that speed's event.
                        monitorCase.dynamicInputCondition[0].minSpeed = speed;
                        CheckVelocity1Value();
                        SetDynamicErrorBorder();
                        CaseSpeed1Changed?.Invoke(this, e);
                    }
                }
                else if (strTag == "speed1Max")
                {
                    if (bSucceed)
                    {
                        monitorCase.dynamicInputCondition[0].maxSpeed = speed;
                        CheckVelocity1Value();
                        SetDynamicErrorBorder();
                        CaseSpeed1Changed?.Invoke(this, e);
                    }
                }
                else if (strTag == "speed2Min")
                {
                    if (bSucceed)
                    {
                        monitorCase.dynamicInputCondition[1].minSpeed = speed;
                        CheckVelocity2Value();
                        SetDynamicErrorBorder();
                        CaseSpeed2Changed?.Invoke(this, e);
                    }
                }
                else if (strTag == "speed2Max")
                {
                    if (bSucceed)
                    {
                        monitorCase.dynamicInputCondition[1].maxSpeed = speed;
                        CheckVelocity2Value();
                        SetDynamicErrorBorder();
                        CaseSpeed2Changed?.Invoke(this, e);
                    }
                }
            }
            catch
            {

            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container, which owns the context menu, is disposed here;
            // base.Dispose disposes the child controls held in Controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and applies the per-culture resources for texts, positions
        /// and sizes. The combo item lists are replaced wherever InitialContourFieldGroupList runs,
        /// and most horizontal positions are replaced by InitialBoundaryInfo at Load. Click from
        /// every box and drop-down goes to cmbSpeed1UseType_Click, and each speed box gets a string
        /// Tag that tbSpeed_LostFocus dispatches on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorCaseItem));
            this.contextMenuStrip_right = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.label_mcitem_item_error = new System.Windows.Forms.Label();
            this.pictureBox_mcitem_item_error = new System.Windows.Forms.PictureBox();
            this.pictureBox_mcitem_name_error = new System.Windows.Forms.PictureBox();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.bnStaticInputA = new System.Windows.Forms.Button();
            this.bnStaticInputB = new System.Windows.Forms.Button();
            this.bnStaticInputC = new System.Windows.Forms.Button();
            this.bnStaticInputD = new System.Windows.Forms.Button();
            this.bnStaticInputE = new System.Windows.Forms.Button();
            this.bnStaticInputF = new System.Windows.Forms.Button();
            this.tbSpeed1Min = new System.Windows.Forms.TextBox();
            this.tbSpeed1Max = new System.Windows.Forms.TextBox();
            this.tbSpeed2Max = new System.Windows.Forms.TextBox();
            this.tbSpeed2Min = new System.Windows.Forms.TextBox();
            this.cmbFieldSetNo = new ComboBoxEx();
            this.cmbSpeed1UseType = new ComboBoxEx();
            this.cmbSpeed2UseType = new ComboBoxEx();
            this.cmbContourNo = new ComboBoxEx();
            this.contextMenuStrip_right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mcitem_item_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mcitem_name_error)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip_right
            // 
            resources.ApplyResources(this.contextMenuStrip_right, "contextMenuStrip_right");
            this.contextMenuStrip_right.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip_right.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_copy,
            this.toolStripMenuItem_paste});
            this.contextMenuStrip_right.Name = "contextMenuStrip_right";
            this.contextMenuStrip_right.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_right_ItemClicked);
            // 
            // toolStripMenuItem_copy
            // 
            resources.ApplyResources(this.toolStripMenuItem_copy, "toolStripMenuItem_copy");
            this.toolStripMenuItem_copy.Name = "toolStripMenuItem_copy";
            // 
            // toolStripMenuItem_paste
            // 
            resources.ApplyResources(this.toolStripMenuItem_paste, "toolStripMenuItem_paste");
            this.toolStripMenuItem_paste.Name = "toolStripMenuItem_paste";
            // 
            // label_mcitem_item_error
            // 
            resources.ApplyResources(this.label_mcitem_item_error, "label_mcitem_item_error");
            this.label_mcitem_item_error.ForeColor = System.Drawing.Color.Red;
            this.label_mcitem_item_error.Name = "label_mcitem_item_error";
            // 
            // pictureBox_mcitem_item_error
            // 
            resources.ApplyResources(this.pictureBox_mcitem_item_error, "pictureBox_mcitem_item_error");
            this.pictureBox_mcitem_item_error.Image = Properties.Resources.errorsymbol;
            this.pictureBox_mcitem_item_error.Name = "pictureBox_mcitem_item_error";
            this.pictureBox_mcitem_item_error.TabStop = false;
            // 
            // pictureBox_mcitem_name_error
            // 
            resources.ApplyResources(this.pictureBox_mcitem_name_error, "pictureBox_mcitem_name_error");
            this.pictureBox_mcitem_name_error.Image = Properties.Resources.errorsymbol;
            this.pictureBox_mcitem_name_error.Name = "pictureBox_mcitem_name_error";
            this.pictureBox_mcitem_name_error.TabStop = false;
            // 
            // tbNumber
            // 
            resources.ApplyResources(this.tbNumber, "tbNumber");
            this.tbNumber.BackColor = System.Drawing.Color.White;
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.ReadOnly = true;
            this.tbNumber.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            this.tbName.ShortcutsEnabled = false;
            this.tbName.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            // 
            // bnStaticInputA
            // 
            resources.ApplyResources(this.bnStaticInputA, "bnStaticInputA");
            this.bnStaticInputA.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputA.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputA.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputA.Name = "bnStaticInputA";
            this.bnStaticInputA.Tag = "0";
            this.bnStaticInputA.UseVisualStyleBackColor = false;
            this.bnStaticInputA.Click += new System.EventHandler(this.StaticInput_Click);
            // 
            // bnStaticInputB
            // 
            resources.ApplyResources(this.bnStaticInputB, "bnStaticInputB");
            this.bnStaticInputB.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputB.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputB.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputB.Name = "bnStaticInputB";
            this.bnStaticInputB.Tag = "1";
            this.bnStaticInputB.UseVisualStyleBackColor = false;
            this.bnStaticInputB.Click += new System.EventHandler(this.StaticInput_Click);
            // 
            // bnStaticInputC
            // 
            resources.ApplyResources(this.bnStaticInputC, "bnStaticInputC");
            this.bnStaticInputC.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputC.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputC.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputC.Name = "bnStaticInputC";
            this.bnStaticInputC.Tag = "2";
            this.bnStaticInputC.UseVisualStyleBackColor = false;
            this.bnStaticInputC.Click += new System.EventHandler(this.StaticInput_Click);
            // 
            // bnStaticInputD
            // 
            resources.ApplyResources(this.bnStaticInputD, "bnStaticInputD");
            this.bnStaticInputD.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputD.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputD.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputD.Name = "bnStaticInputD";
            this.bnStaticInputD.Tag = "3";
            this.bnStaticInputD.UseVisualStyleBackColor = false;
            this.bnStaticInputD.Click += new System.EventHandler(this.StaticInput_Click);
            // 
            // bnStaticInputE
            // 
            resources.ApplyResources(this.bnStaticInputE, "bnStaticInputE");
            this.bnStaticInputE.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputE.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputE.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputE.Name = "bnStaticInputE";
            this.bnStaticInputE.Tag = "4";
            this.bnStaticInputE.UseVisualStyleBackColor = false;
            this.bnStaticInputE.Click += new System.EventHandler(this.StaticInput_Click);
            // 
            // bnStaticInputF
            // 
            resources.ApplyResources(this.bnStaticInputF, "bnStaticInputF");
            this.bnStaticInputF.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputF.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputF.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputF.Name = "bnStaticInputF";
            this.bnStaticInputF.Tag = "5";
            this.bnStaticInputF.UseVisualStyleBackColor = false;
            this.bnStaticInputF.Click += new System.EventHandler(this.StaticInput_Click);
            // 
            // tbSpeed1Min
            // 
            resources.ApplyResources(this.tbSpeed1Min, "tbSpeed1Min");
            this.tbSpeed1Min.BackColor = System.Drawing.SystemColors.Window;
            this.tbSpeed1Min.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSpeed1Min.Name = "tbSpeed1Min";
            this.tbSpeed1Min.ShortcutsEnabled = false;
            this.tbSpeed1Min.Tag = "speed1Min";
            this.tbSpeed1Min.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            this.tbSpeed1Min.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMinSpeed1_KeyPress);
            // 
            // tbSpeed1Max
            // 
            resources.ApplyResources(this.tbSpeed1Max, "tbSpeed1Max");
            this.tbSpeed1Max.BackColor = System.Drawing.SystemColors.Window;
            this.tbSpeed1Max.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSpeed1Max.Name = "tbSpeed1Max";
            this.tbSpeed1Max.ShortcutsEnabled = false;
            this.tbSpeed1Max.Tag = "speed1Max";
            this.tbSpeed1Max.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            this.tbSpeed1Max.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMinSpeed1_KeyPress);
            // 
            // tbSpeed2Max
            // 
            resources.ApplyResources(this.tbSpeed2Max, "tbSpeed2Max");
            this.tbSpeed2Max.BackColor = System.Drawing.SystemColors.Window;
            this.tbSpeed2Max.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSpeed2Max.Name = "tbSpeed2Max";
            this.tbSpeed2Max.ShortcutsEnabled = false;
            this.tbSpeed2Max.Tag = "speed2Max";
            this.tbSpeed2Max.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            this.tbSpeed2Max.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMinSpeed1_KeyPress);
            // 
            // tbSpeed2Min
            // 
            resources.ApplyResources(this.tbSpeed2Min, "tbSpeed2Min");
            this.tbSpeed2Min.BackColor = System.Drawing.SystemColors.Window;
            this.tbSpeed2Min.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSpeed2Min.Name = "tbSpeed2Min";
            this.tbSpeed2Min.ShortcutsEnabled = false;
            this.tbSpeed2Min.Tag = "speed2Min";
            this.tbSpeed2Min.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            this.tbSpeed2Min.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMinSpeed1_KeyPress);
            // 
            // cmbFieldSetNo
            // 
            resources.ApplyResources(this.cmbFieldSetNo, "cmbFieldSetNo");
            this.cmbFieldSetNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFieldSetNo.FormattingEnabled = true;
            this.cmbFieldSetNo.Items.AddRange(new object[] {
            resources.GetString("cmbFieldSetNo.Items"),
            resources.GetString("cmbFieldSetNo.Items1"),
            resources.GetString("cmbFieldSetNo.Items2"),
            resources.GetString("cmbFieldSetNo.Items3"),
            resources.GetString("cmbFieldSetNo.Items4"),
            resources.GetString("cmbFieldSetNo.Items5"),
            resources.GetString("cmbFieldSetNo.Items6"),
            resources.GetString("cmbFieldSetNo.Items7"),
            resources.GetString("cmbFieldSetNo.Items8"),
            resources.GetString("cmbFieldSetNo.Items9"),
            resources.GetString("cmbFieldSetNo.Items10"),
            resources.GetString("cmbFieldSetNo.Items11"),
            resources.GetString("cmbFieldSetNo.Items12"),
            resources.GetString("cmbFieldSetNo.Items13"),
            resources.GetString("cmbFieldSetNo.Items14"),
            resources.GetString("cmbFieldSetNo.Items15"),
            resources.GetString("cmbFieldSetNo.Items16"),
            resources.GetString("cmbFieldSetNo.Items17"),
            resources.GetString("cmbFieldSetNo.Items18"),
            resources.GetString("cmbFieldSetNo.Items19"),
            resources.GetString("cmbFieldSetNo.Items20"),
            resources.GetString("cmbFieldSetNo.Items21"),
            resources.GetString("cmbFieldSetNo.Items22"),
            resources.GetString("cmbFieldSetNo.Items23"),
            resources.GetString("cmbFieldSetNo.Items24"),
            resources.GetString("cmbFieldSetNo.Items25"),
            resources.GetString("cmbFieldSetNo.Items26"),
            resources.GetString("cmbFieldSetNo.Items27"),
            resources.GetString("cmbFieldSetNo.Items28"),
            resources.GetString("cmbFieldSetNo.Items29"),
            resources.GetString("cmbFieldSetNo.Items30"),
            resources.GetString("cmbFieldSetNo.Items31"),
            resources.GetString("cmbFieldSetNo.Items32"),
            resources.GetString("cmbFieldSetNo.Items33"),
            resources.GetString("cmbFieldSetNo.Items34"),
            resources.GetString("cmbFieldSetNo.Items35"),
            resources.GetString("cmbFieldSetNo.Items36"),
            resources.GetString("cmbFieldSetNo.Items37"),
            resources.GetString("cmbFieldSetNo.Items38"),
            resources.GetString("cmbFieldSetNo.Items39"),
            resources.GetString("cmbFieldSetNo.Items40"),
            resources.GetString("cmbFieldSetNo.Items41"),
            resources.GetString("cmbFieldSetNo.Items42"),
            resources.GetString("cmbFieldSetNo.Items43"),
            resources.GetString("cmbFieldSetNo.Items44"),
            resources.GetString("cmbFieldSetNo.Items45"),
            resources.GetString("cmbFieldSetNo.Items46"),
            resources.GetString("cmbFieldSetNo.Items47"),
            resources.GetString("cmbFieldSetNo.Items48"),
            resources.GetString("cmbFieldSetNo.Items49"),
            resources.GetString("cmbFieldSetNo.Items50"),
            resources.GetString("cmbFieldSetNo.Items51"),
            resources.GetString("cmbFieldSetNo.Items52"),
            resources.GetString("cmbFieldSetNo.Items53"),
            resources.GetString("cmbFieldSetNo.Items54"),
            resources.GetString("cmbFieldSetNo.Items55"),
            resources.GetString("cmbFieldSetNo.Items56"),
            resources.GetString("cmbFieldSetNo.Items57"),
            resources.GetString("cmbFieldSetNo.Items58"),
            resources.GetString("cmbFieldSetNo.Items59"),
            resources.GetString("cmbFieldSetNo.Items60"),
            resources.GetString("cmbFieldSetNo.Items61"),
            resources.GetString("cmbFieldSetNo.Items62"),
            resources.GetString("cmbFieldSetNo.Items63"),
            resources.GetString("cmbFieldSetNo.Items64")});
            this.cmbFieldSetNo.Name = "cmbFieldSetNo";
            this.cmbFieldSetNo.SelectionChangeCommitted += new System.EventHandler(this.cmbFieldSetNo_SelectionChangeCommitted);
            this.cmbFieldSetNo.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            // 
            // cmbSpeed1UseType
            // 
            resources.ApplyResources(this.cmbSpeed1UseType, "cmbSpeed1UseType");
            this.cmbSpeed1UseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed1UseType.FormattingEnabled = true;
            this.cmbSpeed1UseType.Items.AddRange(new object[] {
            resources.GetString("cmbSpeed1UseType.Items"),
            resources.GetString("cmbSpeed1UseType.Items1")});
            this.cmbSpeed1UseType.Name = "cmbSpeed1UseType";
            this.cmbSpeed1UseType.SelectionChangeCommitted += new System.EventHandler(this.cmbSpeed1UseType_SelectionChangeCommitted);
            this.cmbSpeed1UseType.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            // 
            // cmbSpeed2UseType
            // 
            resources.ApplyResources(this.cmbSpeed2UseType, "cmbSpeed2UseType");
            this.cmbSpeed2UseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed2UseType.FormattingEnabled = true;
            this.cmbSpeed2UseType.Items.AddRange(new object[] {
            resources.GetString("cmbSpeed2UseType.Items"),
            resources.GetString("cmbSpeed2UseType.Items1")});
            this.cmbSpeed2UseType.Name = "cmbSpeed2UseType";
            this.cmbSpeed2UseType.SelectionChangeCommitted += new System.EventHandler(this.cmbSpeed2UseType_SelectionChangeCommitted);
            this.cmbSpeed2UseType.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            // 
            // cmbContourNo
            // 
            resources.ApplyResources(this.cmbContourNo, "cmbContourNo");
            this.cmbContourNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContourNo.FormattingEnabled = true;
            this.cmbContourNo.Items.AddRange(new object[] {
            resources.GetString("cmbContourNo.Items"),
            resources.GetString("cmbContourNo.Items1"),
            resources.GetString("cmbContourNo.Items2"),
            resources.GetString("cmbContourNo.Items3"),
            resources.GetString("cmbContourNo.Items4"),
            resources.GetString("cmbContourNo.Items5")});
            this.cmbContourNo.Name = "cmbContourNo";
            this.cmbContourNo.SelectionChangeCommitted += new System.EventHandler(this.cmbContourNo_SelectionChangeCommitted);
            this.cmbContourNo.Click += new System.EventHandler(this.cmbSpeed1UseType_Click);
            // 
            // MonitorCaseItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label_mcitem_item_error);
            this.Controls.Add(this.cmbFieldSetNo);
            this.Controls.Add(this.cmbContourNo);
            this.Controls.Add(this.cmbSpeed2UseType);
            this.Controls.Add(this.cmbSpeed1UseType);
            this.Controls.Add(this.tbSpeed2Min);
            this.Controls.Add(this.tbSpeed2Max);
            this.Controls.Add(this.tbSpeed1Min);
            this.Controls.Add(this.tbSpeed1Max);
            this.Controls.Add(this.bnStaticInputF);
            this.Controls.Add(this.bnStaticInputE);
            this.Controls.Add(this.bnStaticInputD);
            this.Controls.Add(this.bnStaticInputC);
            this.Controls.Add(this.bnStaticInputB);
            this.Controls.Add(this.bnStaticInputA);
            this.Controls.Add(this.pictureBox_mcitem_item_error);
            this.Controls.Add(this.pictureBox_mcitem_name_error);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbNumber);
            this.Name = "MonitorCaseItem";
            this.Load += new System.EventHandler(this.MonitorCaseItem_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MonitorCaseItem_Paint);
            this.Resize += new System.EventHandler(this.MonitorCaseItem_Resize);
            this.contextMenuStrip_right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mcitem_item_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mcitem_name_error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
