/*
 * A WinForms user control for editing the pulse count and travel of four encoders, a speed
 * tolerance for each encoder pair, and a minimum and maximum speed limit. It checks each edit as
 * it is typed and reports the result to the host through events. The private fields hold the
 * accepted values and the text boxes mirror them; ResetEncoder, or InitData followed by
 * UpdateAllData, loads both. A text change in an encoder box runs UpdateTextValue_encoder: it
 * stores the number, recomputes every pulse-per-travel ratio and flags the edited encoder.
 * CalculateCriticalVelocity then takes the smallest velocity of the valid encoders, and
 * CheckSpeedErrors tests both speed limits against plus or minus that velocity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using UIControls.Properties;

namespace UIControls
{
    public partial class DoubleEncoderNaturePanel : UserControl
    {
        // 电机的最高频率
        const int FrequencyOfEncoder = 200000;

        // 默认编码器参数（100脉冲/10行程）下的速度上限
        const int DefaultCriticalVelocity = 20000;

        // 公差 speedTolerance12、speedTolerance34 的最小和最大范围
        const int MinToleranceOfSpeeds = 0;
        /// <summary>
        /// Both bounds are inclusive in UpdateTextValue_speedTolerance: 0 and 50 pass, while 51 or
        /// more shows the error icon.
        /// </summary>
        const int MaxToleranceOfSpeeds = 50;

        /// <summary>
        /// Raised by textBox_KeyDown when Enter or Ctrl is pressed in an encoder or tolerance box.
        /// errInfo is the message from that check, or empty when the value passed or was already
        /// stored.
        /// </summary>
        public delegate void OnSubEnterKeyDown(object sender, EventArgs e, string errInfo);
        public event OnSubEnterKeyDown onSubEnterKeyDown;
        /// <summary>
        /// Raised from textBox_Leave on each text change of an encoder box, not on focus loss, with
        /// that check's message.
        /// </summary>
        public delegate void OnSubFocusLeave(object sender, EventArgs e, string errInfo);
        public event OnSubFocusLeave onSubFocusLeave;
        /// <summary>
        /// Raised from textBox_Leave on each text change of a tolerance box, with "公差值必须在0%-50%之间。"
        /// when the stored tolerance is outside 0 to 50.
        /// </summary>
        public delegate void OnSpeedToleranceChanged(object sender, EventArgs e, string errInfo);
        public event OnSpeedToleranceChanged speedToleranceChanged;
        /// <summary>
        /// Raised after the minimum or maximum box holds parsable text, by typing or by Enter. A
        /// change of the critical velocity alone does not raise it, even when it turns a limit into
        /// an error.
        /// </summary>
        public event EventHandler LimitingSpeedChanged; // 速度上限改变时发送此事件

        public DoubleEncoderNaturePanel()
        {
            // The handlers are attached after InitializeComponent, so text the resources put into
            // the boxes is neither checked nor reported. The encoder boxes show the fields only
            // after ResetEncoder, InitData or UpdateAllData writes them.
            InitializeComponent();

            // 编码器参数的初始值
            m_nPulseValue_e1 = 100;
            m_nRouteValue_e1 = 10;
            m_nPulseValue_e2 = 100;
            m_nRouteValue_e2 = 10;
            m_nPulseValue_e3 = 100;
            m_nRouteValue_e3 = 10;
            m_nPulseValue_e4 = 100;
            m_nRouteValue_e4 = 10;
            m_nTolerance_speed12 = 25;
            m_nTolerance_speed34 = 25;
            // 20000 is 200000 × 10 / 100, the velocity CalculateCriticalVelocity gives for the
            // default 100 pulses over a travel of 10.
            m_nCriticalVelocity = DefaultCriticalVelocity;
            m_bCorrect_value_e1 = true;
            m_bCorrect_value_e2 = true;
            m_bCorrect_value_e3 = true;
            m_bCorrect_value_e4 = true;
            m_bCorrect_value_tolerance12 = true;
            m_bCorrect_value_tolerance34 = true;
            // 100 / 10 = 10, the lowest ratio the encoder check accepts.
            m_nPulsePerRoute_e1 = 10;
            m_nPulsePerRoute_e2 = 10;
            m_nPulsePerRoute_e3 = 10;
            m_nPulsePerRoute_e4 = 10;
            // The limits start at plus and minus the default critical velocity, so
            // CheckSpeedErrors finds no error until an encoder lowers the velocity.
            minSpeed = -DefaultCriticalVelocity;
            maxSpeed = DefaultCriticalVelocity;
            MinSpeedOutOfLimit = false;
            MaxSpeedOutOfLimit = false;
            MinSpeedGreaterThanMaxSpeed = false;

            // 编码器和公差文本框的事件
            TextBox[] numberBoxes =
            {
                textBox_encoder1_pulse, textBox_encoder1_route,
                textBox_encoder2_pulse, textBox_encoder2_route,
                textBox_encoder3_pulse, textBox_encoder3_route,
                textBox_encoder4_pulse, textBox_encoder4_route,
                txtBx_speedTolerance_e1e2, txtBx_speedTolerance_e3e4
            };
            // Each of the ten boxes gets the same set of handlers. TextChanged goes to
            // textBox_Leave, which tells tolerance boxes from encoder boxes by their Tag.
            foreach (TextBox numberBox in numberBoxes)
            {
                numberBox.MouseDown += textBox_MouseDown;
                numberBox.KeyDown += textBox_KeyDown;
                numberBox.TextChanged += textBox_Leave;
                numberBox.KeyPress += txtNumber_KeyPress;
                numberBox.KeyUp += txtNumber_KeyUp;
                numberBox.ContextMenu = null;    // Mono 的文本框自带菜单，它盖过 contextMenuStrip_right，其粘贴不经检查。
            }

            // TextChanged, not Leave, is bound above. Every keystroke therefore validates the box
            // and raises the matching event to the host. A click on empty space in a group box
            // moves focus to the panel, so the edited text box loses focus.
            groupBox_encoder12.MouseDown += panel_main_MouseDown;
            groupBox_encoder34.MouseDown += panel_main_MouseDown;

            // 限制速度
            textBox_minSpeed.KeyPress += Speed_KeyPress;
            // The speed boxes get neither textBox_MouseDown nor txtNumber_KeyUp. textBox_KeyDown
            // also leaves their native Ctrl+V and Shift+Insert paste alone.
            textBox_maxSpeed.KeyPress += Speed_KeyPress;
            textBox_minSpeed.TextChanged += Speed_Leave;
            textBox_maxSpeed.TextChanged += Speed_Leave;
            textBox_minSpeed.KeyDown += textBox_KeyDown;
            textBox_maxSpeed.KeyDown += textBox_KeyDown;
            textBox_minSpeed.ContextMenu = textBox_maxSpeed.ContextMenu = null;
        }

        private int m_pinNum_e1;
        public int PinNum_E1
        {
            get { return m_pinNum_e1; }
            set { m_pinNum_e1 = value; }
        }

        private int m_pinNum_e2;
        public int PinNum_E2
        {
            get { return m_pinNum_e2; }
            set { m_pinNum_e2 = value; }
        }

        private int m_pinNum_e3;
        public int PinNum_E3
        {
            get { return m_pinNum_e3; }
            set { m_pinNum_e3 = value; }
        }

        private int m_pinNum_e4;
        public int PinNum_E4
        {
            get { return m_pinNum_e4; }
            set { m_pinNum_e4 = value; }
        }


        /// <summary>
        /// These setters write only the field. The ratio, the validity flag, the critical velocity
        /// and the box text stay as they were until UpdateAllData runs.
        /// </summary>
        private int m_nPulseValue_e1 = 100;
        public int PulseValue_E1
        {
            get { return m_nPulseValue_e1; }
            set { m_nPulseValue_e1 = value; }
        }

        private int m_nRouteValue_e1 = 10;

        public int RouteValue_E1
        {
            get { return m_nRouteValue_e1; }
            set { m_nRouteValue_e1 = value; }
        }

        private int m_nPulseValue_e2 = 100;

        public int PulseValue_E2
        {
            get { return m_nPulseValue_e2; }
            set { m_nPulseValue_e2 = value; }
        }

        private int m_nRouteValue_e2 = 10;

        public int RouteValue_E2
        {
            get { return m_nRouteValue_e2; }
            set { m_nRouteValue_e2 = value; }
        }



        private int m_nPulseValue_e3 = 100;

        public int PulseValue_E3
        {
            get { return m_nPulseValue_e3; }
            set { m_nPulseValue_e3 = value; }
        }

        private int m_nRouteValue_e3 = 10;

        public int RouteValue_E3
        {
            get { return m_nRouteValue_e3; }
            set { m_nRouteValue_e3 = value; }
        }

        private int m_nPulseValue_e4 = 100;

        public int PulseValue_E4
        {
            get { return m_nPulseValue_e4; }
            set { m_nPulseValue_e4 = value; }
        }

        private int m_nRouteValue_e4 = 10;

        public int RouteValue_E4
        {
            get { return m_nRouteValue_e4; }
            set { m_nRouteValue_e4 = value; }
        }

        /// <summary>
        /// pulse / travel by integer division. UpdateTextValue_encoder recomputes it on every call,
        /// so a value set here lasts only until the next check.
        /// </summary>
        private int m_nPulsePerRoute_e1 = 10;

        public int PulsePerRoute_E1
        {
            get { return m_nPulsePerRoute_e1; }
            set { m_nPulsePerRoute_e1 = value; }
        }

        private int m_nPulsePerRoute_e2 = 10;

        public int PulsePerRoute_E2
        {
            get { return m_nPulsePerRoute_e2; }
            set { m_nPulsePerRoute_e2 = value; }
        }

        private int m_nPulsePerRoute_e3 = 10;

        public int PulsePerRoute_E3
        {
            get { return m_nPulsePerRoute_e3; }
            set { m_nPulsePerRoute_e3 = value; }
        }

        private int m_nPulsePerRoute_e4 = 10;

        public int PulsePerRoute_E4
        {
            get { return m_nPulsePerRoute_e4; }
            set { m_nPulsePerRoute_e4 = value; }
        }

        /// <summary>
        /// The setter does no range check. UpdateTextValue_speedTolerance sets
        /// m_bCorrect_value_tolerance12 from the stored value.
        /// </summary>
        private int m_nTolerance_speed12 = 25;

        public int ToleranceSpeed12
        {
            get { return m_nTolerance_speed12; }
            set { m_nTolerance_speed12 = value; }
        }

        private int m_nTolerance_speed34 = 25;

        public int ToleranceSpeed34
        {
            get { return m_nTolerance_speed34; }
            set { m_nTolerance_speed34 = value; }
        }

        /// <summary>
        /// CalculateCriticalVelocity overwrites this on every encoder check. CheckSpeedErrors uses
        /// it as the symmetric bound for both speed limits.
        /// </summary>
        private int m_nCriticalVelocity = DefaultCriticalVelocity;

        public int CriticalVelocity
        {
            get { return m_nCriticalVelocity; }
            set { m_nCriticalVelocity = value; }
        }

        /// <summary>
        /// Set from the minimum box by Speed_Leave or Enter, or directly by InitData. It is
        /// compared only inside CheckSpeedErrors.
        /// </summary>
        private int minSpeed;
        /// <summary>
        /// 最低速度限制
        /// </summary>
        public int MinSpeed { get => minSpeed; set => minSpeed = value; }

        private int maxSpeed;
        /// <summary>
        /// 最高速度限制
        /// </summary>
        public int MaxSpeed { get => maxSpeed; set => maxSpeed = value; }

        /// <summary>
        /// CalculateCriticalVelocity includes an encoder only while its flag is true. A flagged
        /// encoder therefore cannot lower the speed range.
        /// </summary>
        private bool m_bCorrect_value_e1 = true;
                
        public bool BeCorrectValueE1
        {
            get { return m_bCorrect_value_e1; }
            set { m_bCorrect_value_e1 = value; }
        }

        private bool m_bCorrect_value_e2 = true;
                
        public bool BeCorrectValueE2
        {
            get { return m_bCorrect_value_e2; }
            set { m_bCorrect_value_e2 = value; }
        }

        private bool m_bCorrect_value_e3 = true;
                
        public bool BeCorrectValueE3
        {
            get { return m_bCorrect_value_e3; }
            set { m_bCorrect_value_e3 = value; }
        }

        private bool m_bCorrect_value_e4 = true;
        public bool BeCorrectValueE4
        {
            get { return m_bCorrect_value_e4; }
            set { m_bCorrect_value_e4 = value; }
        }

        /// <summary>
        /// 编码器1和编码器2的公差值是否正常
        /// </summary>
        private bool m_bCorrect_value_tolerance12 = true;
        /// <summary>
        /// This control only sets the tolerance flags and never reads them; they report the last
        /// range check to the host.
        /// </summary>
        public bool BeCorrectValueTolerance12
        {
            get { return m_bCorrect_value_tolerance12; }
            set { m_bCorrect_value_tolerance12 = value; }
        }

        /// <summary>
        /// 编码器3和编码器4的公差值是否正常
        /// </summary>
        private bool m_bCorrect_value_tolerance34 = true;
        public bool BeCorrectValueTolerance34
        {
            get { return m_bCorrect_value_tolerance34; }
            set { m_bCorrect_value_tolerance34 = value; }
        }


        /// <summary>
        /// 用于速度上限的检测和更新（注：speedMin 和 speedMax 这两个参数用于记录以初始值）
        /// </summary>
        /// <param name="e1Pulse">编码器1脉冲参数</param>
        /// <param name="e1Route">编码器1路径参数</param>
        /// <param name="e2Pulse">编码器2脉冲参数</param>
        /// <param name="e2Route">编码器2径参数</param>
        /// <param name="e3Pulse">编码器3脉冲参数</param>
        /// <param name="e3Route">编码器3径参数</param>
        /// <param name="e4Pulse">编码器4脉冲参数</param>
        /// <param name="e4Route">编码器4径参数</param>
        /// <param name="speedTolerance12">编码器1和编码器2的公差值</param>
        /// <param name="speedTolerance34">编码器3和编码器4的公差值</param>
        /// <param name="speedMin">负速度位置（初始值）</param>
        /// <param name="speedMax">正速度位置（初始值）</param>
        public void InitData(int e1Pulse, int e1Route, int e2Pulse, int e2Route, int e3Pulse, int e3Route, int e4Pulse, int e4Route, int speedTolerance12, int speedTolerance34, int speedMin, int speedMax)
        {
            // A non-positive pulse or travel is replaced with the defaults 100 and 10. This keeps
            // every later division by pulse or travel nonzero. The ratios and validity flags are
            // set by the checks in UpdateAllData.
            if (e1Pulse <= 0)
            {
                m_nPulseValue_e1 = 100;
            }
            else
            {
                m_nPulseValue_e1 = e1Pulse;
            }
            if (e1Route <= 0)
            {
                m_nRouteValue_e1 = 10;
            }
            else
            {
                m_nRouteValue_e1 = e1Route;
            }

            if (e2Pulse <= 0)
            {
                m_nPulseValue_e2 = 100;
            }
            else
            {
                m_nPulseValue_e2 = e2Pulse;
            }
            if (e2Route <= 0)
            {
                m_nRouteValue_e2 = 10;
            }
            else
            {
                m_nRouteValue_e2 = e2Route;
            }

            if (e3Pulse <= 0)
            {
                m_nPulseValue_e3 = 100;
            }
            else
            {
                m_nPulseValue_e3 = e3Pulse;
            }
            if (e3Route <= 0)
            {
                m_nRouteValue_e3 = 10;
            }
            else
            {
                m_nRouteValue_e3 = e3Route;
            }

            if (e4Pulse <= 0)
            {
                m_nPulseValue_e4 = 100;
            }
            else
            {
                m_nPulseValue_e4 = e4Pulse;
            }
            if (e4Route <= 0)
            {
                m_nRouteValue_e4 = 10;
            }
            else
            {
                m_nRouteValue_e4 = e4Route;
            }

            // A negative tolerance becomes 0, but a value above 50 is kept as it is, so
            // UpdateAllData then flags it and shows the icon.
            if (speedTolerance12 < 0)
            {
                m_nTolerance_speed12 = 0;
            }
            else
            {
                m_nTolerance_speed12 = speedTolerance12;
            }
            if (speedTolerance34 < 0)
            {
                m_nTolerance_speed34 = 0;
            }
            else
            {
                m_nTolerance_speed34 = speedTolerance34;
            }
            // Speed limits are stored unchecked. UpdateAllData writes them to the boxes and tests
            // them against the new critical velocity.
            minSpeed = speedMin;
            maxSpeed = speedMax;

            // 以上是数据初始化，以下是根据初始化后的已有数据，更新窗体控件的显示
            UpdateAllData();
        }

        /// <summary>
        /// 起初，请先重置编码器参数中的所有项。这样以避免无故显示错误。
        /// </summary>
        public void ResetEncoder()
        {
            // 正常编码器脉冲参数
            m_nPulseValue_e1 = 100;
            m_nRouteValue_e1 = 10;
            m_nPulseValue_e2 = 100;
            m_nRouteValue_e2 = 10;
            m_nPulseValue_e3 = 100;
            m_nRouteValue_e3 = 10;
            m_nPulseValue_e4 = 100;
            m_nRouteValue_e4 = 10;
            m_nPulsePerRoute_e1 = 10;
            m_nPulsePerRoute_e2 = 10;
            m_nPulsePerRoute_e3 = 10;
            m_nPulsePerRoute_e4 = 10;
            m_nTolerance_speed12 = 25;
            m_nTolerance_speed34 = 25;
            m_nCriticalVelocity = DefaultCriticalVelocity;
            m_bCorrect_value_e1 = true;
            m_bCorrect_value_e2 = true;
            m_bCorrect_value_e3 = true;
            m_bCorrect_value_e4 = true;
            m_bCorrect_value_tolerance12 = true;
            m_bCorrect_value_tolerance34 = true;

            // 编码器值
            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
            // The fields are set before the boxes. Writing a box raises TextChanged, and the
            // handler finds the text equal to the stored value and returns at once, still raising
            // onSubFocusLeave or speedToleranceChanged with an empty errInfo. That early return
            // also skips the range checks, so the icons are hidden explicitly below.
            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
            textBox_encoder3_pulse.Text = m_nPulseValue_e3.ToString();
            textBox_encoder3_route.Text = m_nRouteValue_e3.ToString();
            textBox_encoder4_pulse.Text = m_nPulseValue_e4.ToString();
            textBox_encoder4_route.Text = m_nRouteValue_e4.ToString();

            // 公差
            txtBx_speedTolerance_e1e2.Text = m_nTolerance_speed12.ToString();
            txtBx_speedTolerance_e3e4.Text = m_nTolerance_speed34.ToString();

            // 是否隐藏编码器值错误提示
            pictureBox_err11.Visible = false;
            pictureBox_err12.Visible = false;
            pictureBox_err13.Visible = false;
            pictureBox_err14.Visible = false;
            pictureBox_err21.Visible = false;
            pictureBox_err22.Visible = false;
            pictureBox_err23.Visible = false;
            pictureBox_err24.Visible = false;

            // 是否隐藏公差值错误提示
            pictureBox_errorTip_tolerance12.Visible = false;
            pictureBox_errorTip_tolerance34.Visible = false;

            // 负向速度上限
            this.minSpeed = -DefaultCriticalVelocity;

            // 正向速度上限
            this.maxSpeed = DefaultCriticalVelocity;

            // 重置所有错误标识
            MinSpeedOutOfLimit = false;
            MaxSpeedOutOfLimit = false;
            MinSpeedGreaterThanMaxSpeed = false;

            // If the text differs, writing it runs Speed_Leave. That stores the same number,
            // rechecks it against the restored 20000 and raises LimitingSpeedChanged.
            textBox_maxSpeed.Text = this.maxSpeed.ToString();
            textBox_minSpeed.Text = this.minSpeed.ToString();

            // 隐藏速度出错提示
            pictureBox_errorTip_minSpeed.Visible = false;
            pictureBox_errorTip_maxSpeed.Visible = false;
        }

        /// <summary>
        /// 更新控件
        /// </summary>
        public void UpdateAllData()
        {
            // -------- 编码器值 --------
            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
            textBox_encoder3_pulse.Text = m_nPulseValue_e3.ToString();
            textBox_encoder3_route.Text = m_nRouteValue_e3.ToString();
            textBox_encoder4_pulse.Text = m_nPulseValue_e4.ToString();
            textBox_encoder4_route.Text = m_nRouteValue_e4.ToString();

            // -------- 公差 --------
            txtBx_speedTolerance_e1e2.Text = m_nTolerance_speed12.ToString();
            txtBx_speedTolerance_e3e4.Text = m_nTolerance_speed34.ToString();

            // -------- 检查编码器值是否异常 --------
            string errInfo = "";

            // With bOnlySecCheck true nothing is parsed. Each call recomputes all four ratios and
            // checks the one encoder named by the pulse box's Tag, so one call per encoder covers
            // both of its boxes. CalculateCriticalVelocity runs after each call, so only the last
            // call sees all four fresh flags. Example: e1 pulse 50, travel 10 gives ratio 5, so
            // encoder 1 is flagged and left out of the minimum velocity.
            UpdateTextValue_encoder(this.textBox_encoder1_pulse, (string)textBox_encoder1_pulse.Tag, ref errInfo, true);         
            UpdateTextValue_encoder(this.textBox_encoder2_pulse, (string)textBox_encoder2_pulse.Tag, ref errInfo, true);
            UpdateTextValue_encoder(this.textBox_encoder3_pulse, (string)textBox_encoder3_pulse.Tag, ref errInfo, true);
            UpdateTextValue_encoder(this.textBox_encoder4_pulse, (string)textBox_encoder4_pulse.Tag, ref errInfo, true);

            // -------- 检查公差值是否异常 --------
            UpdateTextValue_speedTolerance(this.txtBx_speedTolerance_e1e2, (string)txtBx_speedTolerance_e1e2.Tag, ref errInfo, true);
            // The tolerances are only range-checked here. A 60 passed to InitData shows its icon
            // at this point, and the message in errInfo is discarded.
            UpdateTextValue_speedTolerance(this.txtBx_speedTolerance_e3e4, (string)txtBx_speedTolerance_e3e4.Tag, ref errInfo, true);


            // -------- 检查速度限制是否需要弹出提示 --------
            UpdateSpeedState();
        }

        /// <summary>
        /// 设置四个编码器的说明文字
        /// </summary>
        /// <param name="sEncoder1"></param>
        /// <param name="sEncoder2"></param>
        public void SetEncoderInfo(string sEncoder1, string sEncoder2, string sEncoder3, string sEncoder4)
        {
            // Only the first description label of each encoder is set. AppLang reapplies resources
            // to these labels too, so text from the resources can replace what was written here.
            label_encoder1_desc1.Text = sEncoder1;
            label_encoder2_desc1.Text = sEncoder2;
            label_encoder3_desc1.Text = sEncoder3;
            label_encoder4_desc1.Text = sEncoder4;
        }

        #region 以下是右键菜单的两个菜单项的单击事件处理函数

        // 鼠标左右键，单击的时候
        private void panel_main_MouseDown(object sender, MouseEventArgs e)
        {
            // Registered for the panel and for both group boxes, so a click on empty space in any
            // of them takes focus off the edited text box.
            this.panel_main.Focus();
        }

        // 弹出右键菜单的文本框
        private TextBox txtBx_rightClicked = null;

        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            // The clicked box is kept in txtBx_rightClicked after the menu closes.
            // contextMenuStrip_right_ItemClicked falls back to it when SourceControl is null.
            if (e.Button == MouseButtons.Right)
            {
                txtBx_rightClicked = (TextBox)sender;
                // 在鼠标右键的位置上弹出菜单
                contextMenuStrip_right.Show((Control)sender, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// “复制、粘贴”菜单项的单击事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip_right_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Guards against a missing or empty menu before any item is looked at.
            if (contextMenuStrip_right == null || !(contextMenuStrip_right.Items.Count > 0)) return;

            // Mono 下 Show(控件, 位置) 弹出的菜单没有 SourceControl，改用右键点中的文本框。
            Control source = contextMenuStrip_right.SourceControl ?? txtBx_rightClicked;
            TextBox txtBx = null;
            // GetType is compared exactly, so a control derived from TextBox is ignored.
            if (source == null || source.GetType() != typeof(TextBox)) return;

            txtBx = (TextBox)source;
            // The cases match the item's displayed text, "粘贴" for paste and "复制" for copy. Any
            // other text falls into default and does nothing.
            switch (e.ClickedItem.Text)
            {
                case "粘贴":
                    // 如果是粘贴…… 
                    if (Clipboard.ContainsText())
                    {
                        // 检测是否是整数
                        try
                        {
                            // Clipboard text that is not an integer makes Convert.ToInt64 throw.
                            // The catch below then drops the paste and leaves the box unchanged.
                            Convert.ToInt64(Clipboard.GetText());
                            string sPaste = Clipboard.GetText().Trim();

                            // 插入前先截短粘贴的文本，使文本框最多 9 位数，不会出现 1000000000这样位数的数字（Mono 下 SelectedText 不受 MaxLength 限制）
                            sPaste = sPaste.Substring(0, Math.Min(sPaste.Length, 9 - txtBx.TextLength + txtBx.SelectionLength));
                            // 插入后的文本也须是整数：数字后面粘贴带负号的数会使文本无法解析，而 TextChanged 中的异常在这里被丢弃
                            int.Parse(txtBx.Text.Remove(txtBx.SelectionStart, txtBx.SelectionLength).Insert(txtBx.SelectionStart, sPaste));
                            // Replacing the selection raises TextChanged, so the pasted number is
                            // stored and checked at once. Example: the box holds "1234567" with
                            // two characters selected and the clipboard holds "98765". The room is
                            // 9 - 7 + 2 = 4, so "9876" is inserted and the result is nine
                            // characters long. If the room is negative, Substring throws and the
                            // catch drops the paste.
                            txtBx.SelectedText = sPaste;
                        }
                        catch (Exception)
                        {
                            return;
                        }
                    }
                    break;
                // Copy writes to the clipboard only when something is selected; an empty selection
                // leaves the clipboard as it was.
                case "复制":
                    // 如果是复制……
                    if (txtBx.SelectedText != "") Clipboard.SetDataObject(txtBx.SelectedText);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region 以下是对窗体中 TextBox 的操作的事件处理函数

        /// <summary>
        /// 当用户修改了某个数值时（TextChanged），做此事件的处理函数。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_Leave(object sender, EventArgs e)
        {
            // Despite its name this handler is bound to TextChanged, so it runs on every
            // keystroke, paste and programmatic write.
            if (!(sender is TextBox)) return;

            TextBox txBx = null;
            txBx = sender as TextBox;
            string errInfo = "";
            string tag = (string)txBx.Tag;
            // The Tag strings come from the designer. Any tag other than the two tolerance tags is
            // treated as an encoder tag.
            if (tag == "speedTolerance34" || tag == "speedTolerance12") // 公差
            {
                // 当用户第二次鼠标定位进入控件后，不用此函数来更新数据。
                // 即：此函数只负责检查出错数据的变化，然后更新错误提示。
                UpdateTextValue_speedTolerance(txBx, tag, ref errInfo, false);

                // The event is raised after every change, even when the value was unchanged or was
                // refused and written back. In those cases errInfo is empty.
                if (null != speedToleranceChanged)
                {
                    speedToleranceChanged(sender, new EventArgs(), errInfo);
                }
            }
            else // 编码器
            {
                // 当用户第二次鼠标定位进入控件后，不用此函数来更新数据。
                // 即：此函数只负责检查出错数据的变化，然后更新错误提示。
                UpdateTextValue_encoder(txBx, tag, ref errInfo, false);

                // Raised even when the check returned early, which happens for each nested
                // TextChanged caused by writing a refused value back.
                if (null != onSubFocusLeave)
                {
                    onSubFocusLeave(sender, new EventArgs(), errInfo);
                }
            }
        }

        private void textBox_Validated(object sender, EventArgs e)
        {
            if (!(sender is TextBox)) return;

            TextBox txBx = null;
            txBx = sender as TextBox;
            string errInfo = "";
            string tag = (string)txBx.Tag;
            if (tag == "speedTolerance34" || tag == "speedTolerance12") // 公差
            {
                // 修改对应的数据，并检测是否输入了不正常的数据
                UpdateTextValue_speedTolerance(txBx, tag, ref errInfo, false);

                if (null != speedToleranceChanged)
                {
                    speedToleranceChanged(sender, new EventArgs(), errInfo);
                }
            }
            else
            {
                // 修改对应的数据，并检测是否输入了不正常的数据
                UpdateTextValue_encoder(txBx, tag, ref errInfo, false);

                if (null != onSubFocusLeave)
                {
                    onSubFocusLeave(sender, new EventArgs(), errInfo);
                }
            }
        }

        /// <summary>
        /// 用于更新min和max的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Speed_Leave(object sender, EventArgs e)
        {
            // Bound to TextChanged of both speed boxes, so it runs on every keystroke.
            TextBox txtBx = null;
            txtBx = sender as TextBox;
            int nValue;
            // Text such as "", "-", "12-3", or a number outside the int range fails to parse. The
            // handler then returns silently and keeps the old limit, icons and event state.
            // Example: typing "-500" first sees "-" and returns, then stores -5, -50 and -500 in
            // turn.
            if (!int.TryParse(txtBx.Text, out nValue))
            {
                return;
            }
            string tag = (string)txtBx.Tag;
            // Any tag other than "minSpeed" updates the maximum.
            if (tag == "minSpeed")
            {
                this.MinSpeed = nValue;
            }
            else
            {
                this.MaxSpeed = nValue;
            }

            // Each parsed value is checked against the current critical velocity, so intermediate
            // keystrokes can show the icons briefly.
            CheckSpeedErrors();

            LimitingSpeedChanged?.Invoke(sender, new EventArgs());
        }

        /// <summary>
        /// 未挂接到任何事件。
        /// </summary>
        private void textBox_MouseLeave(object sender, EventArgs e)
        {
            TextBox txtBx = null;
            if (sender as TextBox == null || (sender as TextBox).Focused == false)
            {
                return;
            }
            txtBx = sender as TextBox;
            string errInfo = "";

            string tag = (string)txtBx.Tag;
            if (tag == "speedTolerance34" || tag == "speedTolerance12")
            {
                // 更新公差
                UpdateTextValue_speedTolerance(txtBx, tag, ref errInfo, false);
                if (speedToleranceChanged != null)
                {
                    speedToleranceChanged(sender, new EventArgs(), errInfo); // 委托
                }
                return;
            }

            // 更新编码器
            UpdateTextValue_encoder(txtBx, tag, ref errInfo, false);
            if (onSubFocusLeave != null)
            {
                onSubFocusLeave(sender, new EventArgs(), errInfo); // 委托
            }
        }

        /// <summary>
        /// 未挂接到任何事件。
        /// </summary>
        private void Speed_MouseLeave(object sender, EventArgs e)
        {
            TextBox txtBx = null;
            if (sender as TextBox == null || (sender as TextBox).Text == "")
            {
                if (sender as TextBox != null && (sender as TextBox).Focused == false)
                {
                    return;
                }
            }
            txtBx = sender as TextBox;

            string tag = (string)txtBx.Tag;
            if (txtBx.Focused)
            {
                if (tag == "minSpeed")
                {
                    MinSpeed = int.Parse(txtBx.Text);
                }
                else
                {
                    MaxSpeed = int.Parse(txtBx.Text);
                }
                CheckSpeedErrors();
                if (LimitingSpeedChanged != null)
                {
                    LimitingSpeedChanged(sender, new EventArgs()); // 委托
                }
            }
        }

        /// <summary>
        /// 当用户在编码器的四个文本框中输入值后，按下“Ctrl”或“Enter”，就会触发到此处理函数。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is TextBox)) return;

            // Mono 的文本框在 Ctrl+V 或 Shift+Insert 按下时就粘贴。编码器和公差文本框不这样粘贴：Ctrl+V 只走 txtNumber_KeyUp 中检查过的粘贴。
            if ((e.KeyData == (Keys.V | Keys.Control) || e.KeyData == (Keys.Insert | Keys.Shift)) && sender != textBox_minSpeed && sender != textBox_maxSpeed)
                e.SuppressKeyPress = true;

            // Enter commits the value as a text change does, but raises onSubEnterKeyDown
            // instead of the text-change events.
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Return)
            {
                TextBox txBx = null;
                txBx = sender as TextBox;
                string errInfo = "";
                string tag = (string)txBx.Tag;
                if (tag == "speedTolerance34" || tag == "speedTolerance12") // 公差
                {
                    // 修改对应的数据，并检测是否输入了不正常的数据
                    UpdateTextValue_speedTolerance(txBx, tag, ref errInfo, false);

                    // TextChanged has usually stored this text already, so the check returns early
                    // and errInfo is empty even when the tolerance is out of range. The flag
                    // properties still hold the current state.
                    if (null != onSubEnterKeyDown)
                    {
                        onSubEnterKeyDown(sender, new EventArgs(), errInfo);
                    }
                }
                else if (tag == "minSpeed")
                {
                    int nValue;
                    // Enter with unparsable text returns without rechecking and without raising
                    // LimitingSpeedChanged.
                    if (!int.TryParse(textBox_minSpeed.Text, out nValue)) return;
                    this.MinSpeed = nValue;
                    CheckSpeedErrors();
                    LimitingSpeedChanged?.Invoke(sender, new EventArgs());
                }
                else if (tag == "maxSpeed")
                {
                    int nValue;
                    // The maximum box follows the same rule as the minimum: unparsable text
                    // returns without a check or an event.
                    if (!int.TryParse(textBox_maxSpeed.Text, out nValue)) return;
                    this.MaxSpeed = nValue;
                    CheckSpeedErrors();
                    LimitingSpeedChanged?.Invoke(sender, new EventArgs());
                }
                else
                {
                    // 修改对应的数据，并检测是否输入了不正常的数据
                    UpdateTextValue_encoder(txBx, tag, ref errInfo, false);

                    // As with tolerances, errInfo is empty here whenever TextChanged has already
                    // accepted the same number.
                    if (null != onSubEnterKeyDown)
                    {
                        onSubEnterKeyDown(sender, new EventArgs(), errInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 根据 TextBox 按 tag 属性的不同，而更新对应编码器的【每转脉冲数和分辨率】 或 【公差】，并检查值是否合理
        /// </summary>
        /// <param name="txBx"></param>
        /// <param name="tag"></param>
        private bool UpdateTextValue_encoder(TextBox txBx, string tag, ref string errInfo, bool bOnlySecCheck)
        {
            // The method returns false only for an unchanged value and true otherwise; no shown
            // caller uses the result. errInfo is cleared first, so a passing check reports an
            // empty message.
            errInfo = "";
            int tempValue = 0;

            // 只检查数据是否有错误
            if (!bOnlySecCheck)
            {
                // 编码器的值（脉冲数、行程）的变化

                if (tag == "encoder1_pulse")
                {
                    if (textBox_encoder1_pulse.Text != "") tempValue = int.Parse(textBox_encoder1_pulse.Text);

                    // An unchanged value returns at once and skips the range check, the velocity
                    // recalculation and the speed check. Empty text compares as 0 here.
                    if (tempValue == m_nPulseValue_e1) return false;

                    // Empty text or zero is refused: the box is reset to the stored value and the
                    // stored value is kept. The box's MaxLength of 9 (in the resources) keeps the
                    // text below 2147483647, so int.Parse does not overflow.
                    if (textBox_encoder1_pulse.Text == "" || tempValue == 0)
                        textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
                    else
                        // 更新对应的编码器参数。图核确认“每转脉冲数和分辨率”的更新操作，只针对自然方向舵
                        m_nPulseValue_e1 = tempValue;
                }
                else if (tag == "encoder1_route")
                {
                    // Each travel box and each further encoder follows the same rules as encoder
                    // 1's pulse box.
                    if (textBox_encoder1_route.Text != "") tempValue = int.Parse(textBox_encoder1_route.Text);

                    if (tempValue == m_nRouteValue_e1) return false;

                    // Writing the stored value back raises TextChanged again. That nested call
                    // finds equal values, returns early and raises its own event before this call
                    // continues. So a box cannot be cleared: stored 150, backspace stores 15, then
                    // 1, and one more backspace writes "1" back.
                    if (textBox_encoder1_route.Text == "" || tempValue == 0)
                        textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
                    else
                        // 更新对应的编码器参数。图核确认“每转脉冲数和分辨率”的更新操作，只针对自然方向舵
                        m_nRouteValue_e1 = tempValue;
                }
                else if (tag == "encoder2_pulse")
                {
                    if (textBox_encoder2_pulse.Text != "") tempValue = int.Parse(textBox_encoder2_pulse.Text);

                    if (tempValue == m_nPulseValue_e2) return false;

                    if (textBox_encoder2_pulse.Text == "" || tempValue == 0)
                        textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
                    else
                        // 更新对应的编码器参数。图核确认“每转脉冲数和分辨率”的更新操作，只针对自然方向舵
                        m_nPulseValue_e2 = tempValue;
                }
                else if (tag == "encoder2_route")
                {
                    if (textBox_encoder2_route.Text != "") tempValue = int.Parse(textBox_encoder2_route.Text);

                    if (tempValue == m_nRouteValue_e2) return false;

                    if (textBox_encoder2_route.Text == "" || tempValue == 0)
                        textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
                    else
                        // 更新对应的编码器参数。图核确认“每转脉冲数和分辨率”的更新操作，只针对自然方向舵
                        m_nRouteValue_e2 = tempValue;
                }
                else if (tag == "encoder3_pulse")
                {
                    if (textBox_encoder3_pulse.Text != "") tempValue = int.Parse(textBox_encoder3_pulse.Text);

                    if (tempValue == m_nPulseValue_e3) return false;

                    if (textBox_encoder3_pulse.Text == "" || tempValue == 0)
                        textBox_encoder3_pulse.Text = m_nPulseValue_e3.ToString();
                    else
                        // 更新对应的编码器参数。图核确认“每转脉冲数和分辨率”的更新操作，只针对自然方向舵
                        m_nPulseValue_e3 = tempValue;
                }
                else if (tag == "encoder3_route")
                {
                    if (textBox_encoder3_route.Text != "") tempValue = int.Parse(textBox_encoder3_route.Text);

                    if (tempValue == m_nRouteValue_e3) return false;

                    if (textBox_encoder3_route.Text == "" || tempValue == 0)
                        textBox_encoder3_route.Text = m_nRouteValue_e3.ToString();
                    else
                        // 更新对应的编码器参数。图核确认“每转脉冲数和分辨率”的更新操作，只针对自然方向舵
                        m_nRouteValue_e3 = tempValue;
                }
                else if (tag == "encoder4_pulse")
                {
                    if (textBox_encoder4_pulse.Text != "") tempValue = int.Parse(textBox_encoder4_pulse.Text);

                    if (tempValue == m_nPulseValue_e4) return false;

                    if (textBox_encoder4_pulse.Text == "" || tempValue == 0)
                        textBox_encoder4_pulse.Text = m_nPulseValue_e4.ToString();
                    else
                        // 更新对应的编码器参数。图核确认“每转脉冲数和分辨率”的更新操作，只针对自然方向舵
                        m_nPulseValue_e4 = tempValue;
                }
                else if (tag == "encoder4_route")
                {
                    if (textBox_encoder4_route.Text != "") tempValue = int.Parse(textBox_encoder4_route.Text);

                    if (tempValue == m_nRouteValue_e4) return false;

                    if (textBox_encoder4_route.Text == "" || tempValue == 0)
                        textBox_encoder4_route.Text = m_nRouteValue_e4.ToString();
                    else
                        // 更新对应的编码器参数。图核确认“每转脉冲数和分辨率”的更新操作，只针对自然方向舵
                        m_nRouteValue_e4 = tempValue;
                }
            }

            // -------- 更新“每转脉冲数和分辨率” --------
            if (m_nPulseValue_e1 != 0 && m_nRouteValue_e1 != 0)
            {
                // Integer division truncates. 105 / 10 = 10 and 1009 / 10 = 100 are both accepted,
                // while 99 / 10 = 9 is rejected.
                m_nPulsePerRoute_e1 = m_nPulseValue_e1 / m_nRouteValue_e1;
            }
            else
            {
                // A zero pulse or travel gives a ratio of 0. That is below 10, so the encoder is
                // flagged if it is the one being checked.
                m_nPulsePerRoute_e1 = 0;
            }

            if (m_nPulseValue_e2 != 0 && m_nRouteValue_e2 != 0)
            {
                m_nPulsePerRoute_e2 = m_nPulseValue_e2 / m_nRouteValue_e2;
            }
            else
            {
                m_nPulsePerRoute_e2 = 0;
            }


            if (m_nPulseValue_e3 != 0 && m_nRouteValue_e3 != 0)
            {
                m_nPulsePerRoute_e3 = m_nPulseValue_e3 / m_nRouteValue_e3;
            }
            else
            {
                m_nPulsePerRoute_e3 = 0;
            }

            if (m_nPulseValue_e4 != 0 && m_nRouteValue_e4 != 0)
            {
                m_nPulsePerRoute_e4 = m_nPulseValue_e4 / m_nRouteValue_e4;
            }
            else
            {
                m_nPulsePerRoute_e4 = 0;
            }


            // 当 (Encoder1 AND Encoder2)有任何一个为零，将视为逻辑错误……
            // 检查“每转脉冲数和分辨率”是否出现越界（注：需要注意“Count/10”和“Count/100”这两种双精度小数的表示，这不是整除的表示法。）
            if ("encoder1_pulse" == (string)txBx.Tag || "encoder1_route" == (string)txBx.Tag)
            {
                // Only the encoder named by the box's Tag is checked, from 10 to 100 inclusive;
                // the other encoders keep their flags and icons. Each encoder owns two icons:
                // err11 and err12 for encoder 1, err13 and err14 for 2, err21 and err22 for 3,
                // err23 and err24 for 4.
                if (m_nPulsePerRoute_e1 > 100 || m_nPulsePerRoute_e1 < 10)
                {
                    m_bCorrect_value_e1 = false;
                    pictureBox_err11.Visible = true;
                    pictureBox_err12.Visible = true;

                    errInfo = "编码器1的值（每cm行程的脉冲数）必须介于100和1000之间。";
                }
                else
                {
                    m_bCorrect_value_e1 = true;
                    pictureBox_err11.Visible = false;
                    pictureBox_err12.Visible = false;
                }
            }
            else if ("encoder2_pulse" == (string)txBx.Tag || "encoder2_route" == (string)txBx.Tag)
            {
                if (m_nPulsePerRoute_e2 > 100 || m_nPulsePerRoute_e2 < 10)
                {
                    m_bCorrect_value_e2 = false;
                    pictureBox_err13.Visible = true;
                    pictureBox_err14.Visible = true;

                    errInfo = "编码器2的值（每cm行程的脉冲数）必须介于100和1000之间。";
                }
                else
                {
                    m_bCorrect_value_e2 = true;
                    pictureBox_err13.Visible = false;
                    pictureBox_err14.Visible = false;
                }
            }
            else if ("encoder3_pulse" == (string)txBx.Tag || "encoder3_route" == (string)txBx.Tag)
            {
                if (m_nPulsePerRoute_e3 > 100 || m_nPulsePerRoute_e3 < 10)
                {
                    m_bCorrect_value_e3 = false;
                    pictureBox_err21.Visible = true;
                    pictureBox_err22.Visible = true;

                    errInfo = "编码器3的值（每cm行程的脉冲数）必须介于100和1000之间。";
                }
                else
                {
                    m_bCorrect_value_e3 = true;
                    pictureBox_err21.Visible = false;
                    pictureBox_err22.Visible = false;
                }
            }
            else if ("encoder4_pulse" == (string)txBx.Tag || "encoder4_route" == (string)txBx.Tag)
            {
                if (m_nPulsePerRoute_e4 > 100 || m_nPulsePerRoute_e4 < 10)
                {
                    m_bCorrect_value_e4 = false;
                    pictureBox_err23.Visible = true;
                    pictureBox_err24.Visible = true;

                    errInfo = "编码器4的值（每cm行程的脉冲数）必须介于100和1000之间。";
                }
                else
                {
                    m_bCorrect_value_e4 = true;
                    pictureBox_err23.Visible = false;
                    pictureBox_err24.Visible = false;
                }
            }

            // This runs in both modes. CheckSpeedErrors runs only for a user edit, because
            // UpdateAllData calls UpdateSpeedState itself once all encoders are checked.
            CalculateCriticalVelocity();

            if (!bOnlySecCheck)
            {
                CheckSpeedErrors();
            }

            return true;
        }

        /// <summary>
        /// 计算编码器1和编码器2的脉冲速度的最大值（INT64）
        /// </summary>
        /// <returns>
        /// Result = 1（200kHz）/小编码器脉冲/小编码器行程
        /// </returns>
        private void CalculateCriticalVelocity()
        {
            // Each valid encoder's velocity is 200000 × travel / pulse. Example: encoder 1 at 1000
            // pulses over 10 gives 2000, the others at 100 over 10 give 20000, so the critical
            // velocity becomes 2000.
            int velocity_e1;
            int velocity_e2;
            int velocity_e3;
            int velocity_e4;
            long prod = 0;
            List<int> velocities = new List<int>();
            if (m_bCorrect_value_e1)
            {
                // The product is built in long, because a travel of up to nine digits times 200000
                // overflows int.
                prod = (long)FrequencyOfEncoder * m_nRouteValue_e1;
                // The cast back to int fits. A valid ratio of at least 10 means the pulse count is
                // at least ten times the travel, which keeps the result at or below 20000.
                velocity_e1 = (int)(prod / m_nPulseValue_e1);
                velocities.Add(velocity_e1);
            }
            if (m_bCorrect_value_e2)
            {
                prod = (long)FrequencyOfEncoder * m_nRouteValue_e2;
                velocity_e2 = (int)(prod / m_nPulseValue_e2);
                velocities.Add(velocity_e2);
            }
            if (m_bCorrect_value_e3)
            {
                prod = (long)FrequencyOfEncoder * m_nRouteValue_e3;
                velocity_e3 = (int)(prod / m_nPulseValue_e3);
                velocities.Add(velocity_e3);
            }
            if (m_bCorrect_value_e4)
            {
                prod = (long)FrequencyOfEncoder * m_nRouteValue_e4;
                velocity_e4 = (int)(prod / m_nPulseValue_e4);
                velocities.Add(velocity_e4);
            }

            // When no encoder is valid, the default of 20000 is used instead of a minimum over an
            // empty list, which would throw.
            if (velocities.Count <= 0)
            {
                m_nCriticalVelocity = DefaultCriticalVelocity;
            }
            else
            {
                m_nCriticalVelocity = velocities.Min();
            }
        }

        // 编码器TextBox文本框中，限制只能输入数字
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // char.IsNumber rejects '-' and every control character except backspace, including
            // the one Ctrl+V produces. Paste in these boxes therefore goes through txtNumber_KeyUp
            // or the context menu.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8) // 8 是键编码数据里的退格键
            {
                // 如果按下的不是数字 或 退格键，那么就取消事件的传递
                e.Handled = true;
            }
        }

        /// <summary>
        /// 限制只能输入数字和“-”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Speed_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '-' is accepted at any position. Misplaced signs are caught later when Speed_Leave
            // fails to parse the text.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 同意粘贴的处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNumber_KeyUp(object sender, KeyEventArgs e)
        {
            // Only exactly Ctrl+V matches. Shift+Insert is suppressed in textBox_KeyDown and is
            // not handled here, so it pastes nothing in these boxes.
            if (e.KeyData == (Keys.V | Keys.Control))
            {
                if (Clipboard.ContainsText())
                {
                    // 检测是否是整数
                    try
                    {
                        Convert.ToInt64(Clipboard.GetText());
                        string sPaste = Clipboard.GetText().Trim();

                        // 插入前先截短粘贴的文本，使文本框最多 9 位数，不会出现 1000000000这样位数的数字（Mono 下 SelectedText 不受 MaxLength 限制）
                        sPaste = sPaste.Substring(0, Math.Min(sPaste.Length, 9 - ((TextBox)sender).TextLength + ((TextBox)sender).SelectionLength));
                        // 插入后的文本也须是整数，同右键菜单的粘贴
                        int.Parse(((TextBox)sender).Text.Remove(((TextBox)sender).SelectionStart, ((TextBox)sender).SelectionLength).Insert(((TextBox)sender).SelectionStart, sPaste));
                        ((TextBox)sender).SelectedText = sPaste;
                    }
                    catch (Exception)
                    {
                        // Any failed check, from non-integer clipboard text to a result that does
                        // not parse, leaves the box untouched.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 根据 TxtBx_sender 按 tag 属性的不同，而更新对应的公差百分比，并检查值是否合理
        /// </summary>
        /// <param name="txBx">触发按键事件的 TextBox 控件实例</param>
        /// <param name="tag">触发按键事件的 TextBox 控件的 tag 属性</param>
        private void UpdateTextValue_speedTolerance(TextBox txBx, string tag, ref string errInfo, bool bOnlySecCheck)
        {
            // Unlike the encoder check, 0 is a valid tolerance here and nothing is returned; empty
            // text is the only refused input.
            errInfo = "";
            int tempValue = 0;

            // 只检查数据是否有错误
            if (!bOnlySecCheck)
            {
                // 公差的值（0%-50%）的变化

                if (tag == "speedTolerance12")
                {
                    if (txtBx_speedTolerance_e1e2.Text != "") tempValue = int.Parse(txtBx_speedTolerance_e1e2.Text);

                    // An unchanged value returns before the range check, leaving the icon and flag
                    // as they were and errInfo empty.
                    if (tempValue == m_nTolerance_speed12) return;

                    // Empty text writes the stored value back, which raises TextChanged again for
                    // a nested call that returns early.
                    if (txtBx_speedTolerance_e1e2.Text == "") txtBx_speedTolerance_e1e2.Text = m_nTolerance_speed12.ToString(); else m_nTolerance_speed12 = tempValue;
                }
                else if (tag == "speedTolerance34")
                {
                    if (txtBx_speedTolerance_e3e4.Text != "") tempValue = int.Parse(txtBx_speedTolerance_e3e4.Text);

                    if (tempValue == m_nTolerance_speed34) return;
                                      
                    if (txtBx_speedTolerance_e3e4.Text == "") txtBx_speedTolerance_e3e4.Text = m_nTolerance_speed34.ToString(); else m_nTolerance_speed34 = tempValue;
                }
            }

            // -------- 检查“公差值”是否在正确范围 --------
            if (tag == "speedTolerance12")
            {
                // 假如公差不在正常的范围内……
                if (m_nTolerance_speed12 > MaxToleranceOfSpeeds || m_nTolerance_speed12 < MinToleranceOfSpeeds)
                {
                    // An out-of-range value stays stored and is only flagged. For example, 51
                    // keeps m_nTolerance_speed12 at 51 and shows the icon.
                    m_bCorrect_value_tolerance12 = false;
                    pictureBox_errorTip_tolerance12.Visible = true;                                        
                    errInfo = "公差值必须在0%-50%之间。";
                }
                else
                {
                    m_bCorrect_value_tolerance12 = true;
                    pictureBox_errorTip_tolerance12.Visible = false;
                }
            }
            else if (tag == "speedTolerance34")
            {
                // 假如公差不在正常的范围内……
                if (m_nTolerance_speed34 > MaxToleranceOfSpeeds || m_nTolerance_speed34 < MinToleranceOfSpeeds)
                {
                    m_bCorrect_value_tolerance34 = false;
                    pictureBox_errorTip_tolerance34.Visible = true;                  
                    errInfo = "公差值必须在0%-50%之间。";
                }
                else
                {
                    m_bCorrect_value_tolerance34 = true;
                    pictureBox_errorTip_tolerance34.Visible = false;
                }
            }
        }
        #endregion

        #region 更新窗体显示的方式，以自动适应软件缩放设置
        public void UpdateAllBounds()
        {
            // UpdateBounds re-reads this control's size and location from the window.
            this.UpdateBounds();
        }

        #endregion

        /// <summary>
        /// 切换窗口显示的语言
        /// </summary>
        /// <param name="lang">"zh" 为中文，"en" 为英文。</param>
        /// <param name="resources">提供界面文字的 ComponentResourceManager 对象</param>
        public void AppLang(string lang, System.ComponentModel.ComponentResourceManager resources)
        {
            // This sets the UI culture of the whole calling thread, not just of this panel.
            // ApplyResources with no culture argument reads CurrentUICulture, so the culture must
            // be set first.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);

            resources.ApplyResources(this.panel_main, "panel_main");
            resources.ApplyResources(this.groupBox_encoder12, "groupBox_encoder12");
            resources.ApplyResources(this.groupBox_encoder34, "groupBox_encoder34");
            resources.ApplyResources(this.label_caption, "label_caption");

            resources.ApplyResources(this.contextMenuStrip_right, "contextMenuStrip_right");
            resources.ApplyResources(this.toolStripMenuItem_copy, "toolStripMenuItem_copy");
            resources.ApplyResources(this.toolStripMenuItem_paste, "toolStripMenuItem_paste");

            // The boxes are reapplied as well. Any Text the resources hold for them would raise
            // TextChanged and run the usual checks.
            resources.ApplyResources(this.label_encoder3_desc1, "label_encoder3_desc1");
            resources.ApplyResources(this.label_encoder3_desc2, "label_encoder3_desc2");
            resources.ApplyResources(this.label_encoder4_desc4, "label_encoder4_desc4");
            resources.ApplyResources(this.textBox_encoder3_pulse, "textBox_encoder3_pulse");
            resources.ApplyResources(this.textBox_encoder4_route, "textBox_encoder4_route");
            resources.ApplyResources(this.label_encoder3_desc3, "label_encoder3_desc3");
            resources.ApplyResources(this.label_encoder4_desc3, "label_encoder4_desc3");
            resources.ApplyResources(this.textBox_encoder3_route, "textBox_encoder3_route");
            resources.ApplyResources(this.textBox_encoder4_pulse, "textBox_encoder4_pulse");
            resources.ApplyResources(this.label_encoder3_desc4, "label_encoder3_desc4");
            resources.ApplyResources(this.label_encoder4_desc2, "label_encoder4_desc2");
            resources.ApplyResources(this.label_encoder4_desc1, "label_encoder4_desc1");

            resources.ApplyResources(this.label_encoder1_desc1, "label_encoder1_desc1");
            resources.ApplyResources(this.label_encoder1_desc2, "label_encoder1_desc2");
            resources.ApplyResources(this.textBox_encoder1_pulse, "textBox_encoder1_pulse");
            resources.ApplyResources(this.label_encoder1_desc3, "label_encoder1_desc3");
            resources.ApplyResources(this.textBox_encoder1_route, "textBox_encoder1_route");
            resources.ApplyResources(this.label_encoder1_desc4, "label_encoder1_desc4");
            resources.ApplyResources(this.label_encoder2_desc1, "label_encoder2_desc1");
            resources.ApplyResources(this.label_encoder2_desc2, "label_encoder2_desc2");
            resources.ApplyResources(this.textBox_encoder2_pulse, "textBox_encoder2_pulse");
            resources.ApplyResources(this.label_encoder2_desc3, "label_encoder2_desc3");
            resources.ApplyResources(this.textBox_encoder2_route, "textBox_encoder2_route");
            resources.ApplyResources(this.label_encoder2_desc4, "label_encoder2_desc4");

            resources.ApplyResources(this.label_maxSpeed_desc, "label_maxSpeed_desc");
            resources.ApplyResources(this.textBox_maxSpeed, "textBox_maxSpeed");
            resources.ApplyResources(this.label_minSpeed_desc, "label_minSpeed_desc");
            resources.ApplyResources(this.textBox_minSpeed, "textBox_minSpeed");
            resources.ApplyResources(this.label_speedRange, "label_speedRange");

            resources.ApplyResources(this.lbl_speedTolerance_e1e2, "lbl_speedTolerance_e1e2");
            resources.ApplyResources(this.lbl_unit_speedTolerance_e1e2, "lbl_unit_speedTolerance_e1e2");
            resources.ApplyResources(this.lbl_unit_speedTolerance_e3e4, "lbl_unit_speedTolerance_e3e4");
            resources.ApplyResources(this.lbl_speedTolerance_e3e4, "lbl_speedTolerance_e3e4");
            resources.ApplyResources(this.txtBx_speedTolerance_e1e2, "txtBx_speedTolerance_e1e2");
            resources.ApplyResources(this.txtBx_speedTolerance_e3e4, "txtBx_speedTolerance_e3e4");
            resources.ApplyResources(this.pictureBox_err24, "pictureBox_err24");
            resources.ApplyResources(this.pictureBox_err23, "pictureBox_err23");
            resources.ApplyResources(this.pictureBox_err22, "pictureBox_err22");
            resources.ApplyResources(this.pictureBox_err21, "pictureBox_err21");
            resources.ApplyResources(this.pictureBox_err14, "pictureBox_err14");
            resources.ApplyResources(this.pictureBox_err13, "pictureBox_err13");
            resources.ApplyResources(this.pictureBox_err12, "pictureBox_err12");
            resources.ApplyResources(this.pictureBox_err11, "pictureBox_err11");
            resources.ApplyResources(this.pictureBox_arrow, "pictureBox_arrow");
            resources.ApplyResources(this.pictureBox_errorTip_tolerance12, "pictureBox_errorTip_tolerance12");
            resources.ApplyResources(this.pictureBox_errorTip_tolerance34, "pictureBox_errorTip_tolerance34");
            resources.ApplyResources(this.pictureBox_reminder_e1234, "pictureBox_reminder_e1234");

            // Update repaints the invalidated areas right away, so the new texts appear without
            // waiting for the message loop.
            this.Update(); // 前面的语言变化了，在线有效
        }

        // 提示图标的工具提示，悬停时复用
        private ToolTip tip_reminder = null;
        private void pictureBox_reminder_e1234_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is created on the first hover and reused. Because it is added to
            // components, Dispose releases it with the panel.
            ToolTip tip = tip_reminder ?? (tip_reminder = new ToolTip(this.components));
            tip.SetToolTip(this.pictureBox_reminder_e1234, Resources.valueReminderOfPluse);
        }

        private void DoubleEncoderNaturePanel_Load(object sender, EventArgs e)
        {
            // Writing the speed boxes raises Speed_Leave for any box whose text differs from the
            // designer's, which also raises LimitingSpeedChanged to the host.
            UpdateSpeedState();
        }

        /// <summary>
        /// 更新两个速度上限，以及速度上限是否出错的状态
        /// </summary>
        private void UpdateSpeedState()
        {
            // Writing a box whose text changes runs Speed_Leave, which stores the same number
            // back.
            textBox_minSpeed.Text = minSpeed.ToString();
            textBox_maxSpeed.Text = maxSpeed.ToString();            

            // CheckSpeedErrors is called explicitly, because unchanged text raises no TextChanged
            // and the critical velocity may have moved.
            CheckSpeedErrors();
        }

        /// <summary>
        /// 检查两个速度上限值类型是否异常，以及是否影响到其他速度上限
        /// </summary>
        private void CheckSpeedErrors()
        {
            // Each limit must lie in the range from minus to plus the critical velocity, both ends
            // inclusive. Example: with a critical velocity of 2000, a minimum of -20000 is out of
            // range and shows the minimum icon.
            if (this.minSpeed < -m_nCriticalVelocity || this.minSpeed > m_nCriticalVelocity)
            {
                MinSpeedOutOfLimit = true;
            }
            else
            {
                MinSpeedOutOfLimit = false;
            }

            if (this.maxSpeed < -m_nCriticalVelocity || this.maxSpeed > m_nCriticalVelocity)
            {
                MaxSpeedOutOfLimit = true;
            }
            else
            {
                MaxSpeedOutOfLimit = false;
            }

            // Example: minimum 500 and maximum 100 set this flag and show both icons, even when
            // each limit is in range on its own.
            if (MinSpeed > MaxSpeed)
            {
                MinSpeedGreaterThanMaxSpeed = true;
            }
            else
            {
                MinSpeedGreaterThanMaxSpeed = false;
            }

            // 根据是否出错来更新已有的错误状态
            if (MinSpeedOutOfLimit || MinSpeedGreaterThanMaxSpeed)
            {
                this.pictureBox_errorTip_minSpeed.Visible = true; ;
            }
            else
            {
                this.pictureBox_errorTip_minSpeed.Visible = false;
            }

            if (MaxSpeedOutOfLimit || MinSpeedGreaterThanMaxSpeed)
            {
                this.pictureBox_errorTip_maxSpeed.Visible = true; ;
            }
            else
            {
                this.pictureBox_errorTip_maxSpeed.Visible = false;
            }
        }

        /// <summary>
        /// 负向速度上限是否超出正确范围
        /// </summary>
        private bool minSpeedOutOfLimit = false;
        /// <summary>
        /// The setters change only the flags; the icons follow only when CheckSpeedErrors runs.
        /// </summary>
        public bool MinSpeedOutOfLimit
        {
            get => minSpeedOutOfLimit;
            set => minSpeedOutOfLimit = value;
        }

        /// <summary>
        /// 正向速度上限是否超出正确范围
        /// </summary>
        private bool maxSpeedOutOfLimit = false;
        public bool MaxSpeedOutOfLimit
        {
            get => maxSpeedOutOfLimit;
            set => maxSpeedOutOfLimit = value;
        }

        /// <summary>
        /// 最低速度限制是否大于最高速度限制
        /// </summary>
        private bool minSpeedGreaterThanMaxSpeed = false;
        public bool MinSpeedGreaterThanMaxSpeed
        {
            get => minSpeedGreaterThanMaxSpeed;
            set => minSpeedGreaterThanMaxSpeed = value;
        }

        /// <summary>
        /// Returns true while any encoder, tolerance or speed box has focus; it does not compare
        /// any text with the stored values.
        /// </summary>
        public bool IsTextBoxEdited()
        {
            if (textBox_encoder1_pulse.Focused == true || textBox_encoder1_route.Focused == true)
            {
                return true;
            }
            else if (textBox_encoder2_pulse.Focused == true || textBox_encoder2_route.Focused == true)
            {
                return true;
            }
            else if (txtBx_speedTolerance_e1e2.Focused == true)
            {
                return true;
            }
            else if (textBox_encoder3_pulse.Focused == true || textBox_encoder3_route.Focused == true)
            {
                return true;
            }
            else if (textBox_encoder4_pulse.Focused == true || textBox_encoder4_route.Focused == true)
            {
                return true;
            }
            else if (txtBx_speedTolerance_e3e4.Focused == true)
            {
                return true;
            }
            else if (textBox_minSpeed.Focused == true || textBox_maxSpeed.Focused == true)
            {
                return true;
            }
            return false;
        }
    }
}
