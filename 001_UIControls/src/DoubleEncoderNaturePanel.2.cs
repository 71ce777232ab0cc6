using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UIControls.Properties;

namespace UIControls
{
    public partial class DoubleEncoderNaturePanel : UserControl
    {
        /// <summary>
        /// errInfo carries the validation message for the box that triggered the event. It is empty
        /// when the value is valid or unchanged.
        /// </summary>
        public delegate void OnSpeedToleranceChanged(object sender, EventArgs e, string errInfo);
        public delegate void OnSubEnterKeyDown(object sender, EventArgs e, string errInfo);
        public delegate void OnSubFocusLeave(object sender, EventArgs e, string errInfo);

        /// <summary>
        /// 编码器1脉冲值
        /// </summary>
        private int m_nPulseValue_e1 = 100;
        /// <summary>
        /// 编码器1行程值
        /// </summary>
        private int m_nRouteValue_e1 = 10;
        /// <summary>
        /// 编码器2脉冲值
        /// </summary>
        private int m_nPulseValue_e2 = 100;
        /// <summary>
        /// 编码器2行程值
        /// </summary>
        private int m_nRouteValue_e2 = 10;
        /// <summary>
        /// 编码器3脉冲值
        /// </summary>
        private int m_nPulseValue_e3 = 100;
        /// <summary>
        /// 编码器3行程值
        /// </summary>
        private int m_nRouteValue_e3 = 10;
        /// <summary>
        /// 编码器4脉冲值
        /// </summary>
        private int m_nPulseValue_e4 = 100;
        /// <summary>
        /// 编码器4行程值
        /// </summary>
        private int m_nRouteValue_e4 = 10;
        /// <summary>
        /// 编码器1使用的脉冲数
        /// </summary>
        private int m_nPulsePerRoute_e1 = 10;
        /// <summary>
        /// 编码器2使用的脉冲数
        /// </summary>
        private int m_nPulsePerRoute_e2 = 10;
        /// <summary>
        /// 编码器3使用的脉冲数
        /// </summary>
        private int m_nPulsePerRoute_e3 = 10;
        /// <summary>
        /// 编码器4使用的脉冲数
        /// </summary>
        private int m_nPulsePerRoute_e4 = 10;
        /// <summary>
        /// 速度公差1，2
        /// </summary>
        private int m_nTolerance_speed12 = 25;
        /// <summary>
        /// 速度公差3，4
        /// </summary>
        private int m_nTolerance_speed34 = 25;
        /// <summary>
        /// 临界速度
        /// </summary>
        private int m_nCriticalVelocity = 20000;
        /// <summary>
        ///  编码器 PIN 值
        /// </summary>
        private int m_pinNum_e1;
        private int m_pinNum_e2;
        private int m_pinNum_e3;
        private int m_pinNum_e4;
        /// <summary>
        /// 编码器1值的值是否正确
        /// </summary>
        private bool m_bCorrect_value_e1 = true;
        /// <summary>
        /// 编码器2值的值是否正确
        /// </summary>
        private bool m_bCorrect_value_e2 = true;
        /// <summary>
        /// 编码器3值的值是否正确
        /// </summary>
        private bool m_bCorrect_value_e3 = true;
        /// <summary>
        /// 编码器4值的值是否正确
        /// </summary>
        private bool m_bCorrect_value_e4 = true;
        /// <summary>
        /// 速度公差12值是否正确
        /// </summary>
        private bool m_bCorrect_value_tolerance12 = true;
        /// <summary>
        /// 速度公差34值是否正确
        /// </summary>
        private bool m_bCorrect_value_tolerance34 = true;

        // 脉冲编码器的频率
        private const int FrequencyOfEncoder = 200 * 1000;
        // 速度公差取值范围
        private const int MinToleranceOfSpeeds = 0;
        /// <summary>
        /// The tolerance range is inclusive at both ends and is enforced in
        /// UpdateTextValue_speedTolerance.
        /// </summary>
        private const int MaxToleranceOfSpeeds = 50;
        // 目标速度最小值
        private int minSpeed;
        // 目标速度最大值
        private int maxSpeed;
        // 目标速度{最小值/最大值}是否超出临界速度
        private bool minSpeedOutOfLimit;
        /// <summary>
        /// Out of limit means outside the range from minus to plus the critical velocity.
        /// </summary>
        private bool maxSpeedOutOfLimit;
        // 目标速度最小值是否大于最大值
        private bool minSpeedGreaterThanMaxSpeed;

        /// <summary>
        /// 编码器1值的值是否正确
        /// </summary>
        public bool BeCorrectValueE1
        {
            // Set by validation. A value written from outside leaves the icons as they are, but it
            // does decide whether this encoder counts in the next critical velocity calculation.
            get { return m_bCorrect_value_e1; }
            set { m_bCorrect_value_e1 = value; }
        }
        /// <summary>
        /// 编码器2值的值是否正确
        /// </summary>
        public bool BeCorrectValueE2
        {
            get { return m_bCorrect_value_e2; }
            set { m_bCorrect_value_e2 = value; }
        }
        /// <summary>
        /// 编码器3值的值是否正确
        /// </summary>
        public bool BeCorrectValueE3
        {
            get { return m_bCorrect_value_e3; }
            set { m_bCorrect_value_e3 = value; }
        }
        /// <summary>
        /// 编码器4值的值是否正确
        /// </summary>
        public bool BeCorrectValueE4
        {
            get { return m_bCorrect_value_e4; }
            set { m_bCorrect_value_e4 = value; }
        }
        /// <summary>
        /// 速度公差12值是否正确
        /// </summary>
        public bool BeCorrectValueTolerance12
        {
            get { return m_bCorrect_value_tolerance12; }
            set { m_bCorrect_value_tolerance12 = value; }
        }
        /// <summary>
        /// 速度公差34值是否正确
        /// </summary>
        public bool BeCorrectValueTolerance34
        {
            get { return m_bCorrect_value_tolerance34; }
            set { m_bCorrect_value_tolerance34 = value; }
        }

        public int PinNum_E1
        {
            get { return m_pinNum_e1; }
            set { m_pinNum_e1 = value; }
        }
        public int PinNum_E2
        {
            get { return m_pinNum_e2; }
            set { m_pinNum_e2 = value; }
        }
        public int PinNum_E3
        {
            get { return m_pinNum_e3; }
            set { m_pinNum_e3 = value; }
        }
        public int PinNum_E4
        {
            get { return m_pinNum_e4; }
            set { m_pinNum_e4 = value; }
        }

        // E1
        public int PulseValue_E1
        {
            get { return m_nPulseValue_e1; }
            set { m_nPulseValue_e1 = value; }
        }
        public int RouteValue_E1
        {
            get { return m_nRouteValue_e1; }
            set { m_nRouteValue_e1 = value; }
        }

        // E2
        public int PulseValue_E2
        {
            get { return m_nPulseValue_e2; }
            set { m_nPulseValue_e2 = value; }
        }
        public int RouteValue_E2
        {
            get { return m_nRouteValue_e2; }
            set { m_nRouteValue_e2 = value; }
        }

        // E3
        public int PulseValue_E3
        {
            get { return m_nPulseValue_e3; }
            set { m_nPulseValue_e3 = value; }
        }
        public int RouteValue_E3
        {
            get { return m_nRouteValue_e3; }
            set { m_nRouteValue_e3 = value; }
        }

        // E4
        public int PulseValue_E4
        {
            get { return m_nPulseValue_e4; }
            set { m_nPulseValue_e4 = value; }
        }
        public int RouteValue_E4
        {
            get { return m_nRouteValue_e4; }
            set { m_nRouteValue_e4 = value; }
        }

        // Pulse per route
        public int PulsePerRoute_E1
        {
            // Replaced on every validation pass by pulses ÷ travel.
            get { return m_nPulsePerRoute_e1; }
            set { m_nPulsePerRoute_e1 = value; }
        }
        public int PulsePerRoute_E2
        {
            get { return m_nPulsePerRoute_e2; }
            set { m_nPulsePerRoute_e2 = value; }
        }
        public int PulsePerRoute_E3
        {
            get { return m_nPulsePerRoute_e3; }
            set { m_nPulsePerRoute_e3 = value; }
        }
        public int PulsePerRoute_E4
        {
            get { return m_nPulsePerRoute_e4; }
            set { m_nPulsePerRoute_e4 = value; }
        }

        // 速度公差
        public int ToleranceSpeed12
        {
            get { return m_nTolerance_speed12; }
            set { m_nTolerance_speed12 = value; }
        }
        public int ToleranceSpeed34
        {
            get { return m_nTolerance_speed34; }
            set { m_nTolerance_speed34 = value; }
        }

        // 临界速度
        public int CriticalVelocity
        {
            // Overwritten on every encoder validation. The speed range check compares against this
            // value.
            get { return m_nCriticalVelocity; }
            set { m_nCriticalVelocity = value; }
        }

        public int MinSpeed
        {
            // Setting this from outside neither updates the box nor reruns the range check.
            // UpdateAllData does both.
            get { return minSpeed; }
            set { minSpeed = value; }
        }
        public int MaxSpeed
        {
            get { return maxSpeed; }
            set { maxSpeed = value; }
        }

        public bool MinSpeedOutOfLimit
        {
            get { return minSpeedOutOfLimit; }
            set { minSpeedOutOfLimit = value; }
        }
        public bool MaxSpeedOutOfLimit
        {
            get { return maxSpeedOutOfLimit; }
            set { maxSpeedOutOfLimit = value; }
        }

        public bool MinSpeedGreaterThanMaxSpeed
        {
            get { return minSpeedGreaterThanMaxSpeed; }
            set { minSpeedGreaterThanMaxSpeed = value; }
        }

        public DoubleEncoderNaturePanel()
        {
            InitializeComponent();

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
            m_nCriticalVelocity = 20000;
            m_bCorrect_value_e1 = true;
            m_bCorrect_value_e2 = true;
            m_bCorrect_value_e3 = true;
            m_bCorrect_value_e4 = true;
            m_bCorrect_value_tolerance12 = true;
            m_bCorrect_value_tolerance34 = true;
            m_nPulsePerRoute_e1 = 10;
            m_nPulsePerRoute_e2 = 10;
            m_nPulsePerRoute_e3 = 10;
            m_nPulsePerRoute_e4 = 10;

            // These defaults equal ± the default critical velocity, so neither speed icon shows at
            // start.
            minSpeed = -20000;
            maxSpeed = 20000;
            MinSpeedOutOfLimit = false;
            MaxSpeedOutOfLimit = false;
            MinSpeedGreaterThanMaxSpeed = false;

            #region 事件绑定
            textBox_encoder1_pulse.MouseDown += new MouseEventHandler(textBox_MouseDown);
            textBox_encoder1_route.MouseDown += new MouseEventHandler(textBox_MouseDown);
            textBox_encoder2_pulse.MouseDown += new MouseEventHandler(textBox_MouseDown);
            textBox_encoder2_route.MouseDown += new MouseEventHandler(textBox_MouseDown);
            textBox_encoder3_pulse.MouseDown += new MouseEventHandler(textBox_MouseDown);
            textBox_encoder3_route.MouseDown += new MouseEventHandler(textBox_MouseDown);
            textBox_encoder4_pulse.MouseDown += new MouseEventHandler(textBox_MouseDown);
            textBox_encoder4_route.MouseDown += new MouseEventHandler(textBox_MouseDown);
            txtBx_speedTolerance_e1e2.MouseDown += new MouseEventHandler(textBox_MouseDown);
            txtBx_speedTolerance_e3e4.MouseDown += new MouseEventHandler(textBox_MouseDown);

            textBox_encoder1_pulse.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox_encoder1_route.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox_encoder2_pulse.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox_encoder2_route.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox_encoder3_pulse.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox_encoder3_route.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox_encoder4_pulse.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox_encoder4_route.KeyDown += new KeyEventHandler(textBox_KeyDown);
            txtBx_speedTolerance_e1e2.KeyDown += new KeyEventHandler(textBox_KeyDown);
            txtBx_speedTolerance_e3e4.KeyDown += new KeyEventHandler(textBox_KeyDown);

            // TextChanged, not Leave, is bound here. Every keystroke therefore validates the box
            // and raises the matching event to the host.
            textBox_encoder1_pulse.TextChanged += new System.EventHandler(textBox_Leave);
            textBox_encoder1_route.TextChanged += new System.EventHandler(textBox_Leave);
            textBox_encoder2_pulse.TextChanged += new System.EventHandler(textBox_Leave);
            textBox_encoder2_route.TextChanged += new System.EventHandler(textBox_Leave);
            textBox_encoder3_pulse.TextChanged += new System.EventHandler(textBox_Leave);
            textBox_encoder3_route.TextChanged += new System.EventHandler(textBox_Leave);
            textBox_encoder4_pulse.TextChanged += new System.EventHandler(textBox_Leave);
            textBox_encoder4_route.TextChanged += new System.EventHandler(textBox_Leave);
            txtBx_speedTolerance_e1e2.TextChanged += new System.EventHandler(textBox_Leave);
            txtBx_speedTolerance_e3e4.TextChanged += new System.EventHandler(textBox_Leave);

            textBox_encoder1_pulse.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            textBox_encoder1_route.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            textBox_encoder2_pulse.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            textBox_encoder2_route.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            textBox_encoder3_pulse.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            textBox_encoder3_route.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            textBox_encoder4_pulse.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            textBox_encoder4_route.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            txtBx_speedTolerance_e1e2.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);
            txtBx_speedTolerance_e3e4.KeyPress += new KeyPressEventHandler(txtNumber_KeyPress);

            textBox_encoder1_pulse.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            textBox_encoder1_route.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            textBox_encoder2_pulse.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            textBox_encoder2_route.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            textBox_encoder3_pulse.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            textBox_encoder3_route.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            textBox_encoder4_pulse.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            textBox_encoder4_route.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            txtBx_speedTolerance_e1e2.KeyUp += new KeyEventHandler(txtNumber_KeyUp);
            txtBx_speedTolerance_e3e4.KeyUp += new KeyEventHandler(txtNumber_KeyUp);

            groupBox_encoder12.MouseDown += new MouseEventHandler(panel_main_MouseDown);
            groupBox_encoder34.MouseDown += new MouseEventHandler(panel_main_MouseDown);

            // 限制速度
            textBox_minSpeed.KeyPress += new KeyPressEventHandler(Speed_KeyPress);
            textBox_maxSpeed.KeyPress += new KeyPressEventHandler(Speed_KeyPress);
            textBox_minSpeed.TextChanged += new EventHandler(Speed_Leave);
            textBox_maxSpeed.TextChanged += new EventHandler(Speed_Leave);
            textBox_minSpeed.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox_maxSpeed.KeyDown += new KeyEventHandler(textBox_KeyDown);
            #endregion
        }

        /// <summary>
        /// Raised from Enter or Control in encoder and tolerance boxes.
        /// </summary>
        public event OnSubEnterKeyDown onSubEnterKeyDown;
        /// <summary>
        /// Raised from every text change in an encoder box.
        /// </summary>
        public event OnSubFocusLeave onSubFocusLeave;
        /// <summary>
        /// Raised from every text change in a tolerance box.
        /// </summary>
        public event OnSpeedToleranceChanged speedToleranceChanged;
        /// <summary>
        /// Raised when a speed box parses to a new limit, either through a text change or Enter.
        /// </summary>
        public event EventHandler LimitingSpeedChanged;

        /// <summary>
        /// If the text differs, writing the speed boxes fires Speed_Leave, so LimitingSpeedChanged
        /// can be raised during load.
        /// </summary>
        private void DoubleEncoderNaturePanel_Load(object sender, EventArgs e)
        {
            UpdateSpeedState();
        }

        public void SetEncoderInfo(string sEncoder1, string sEncoder2, string sEncoder3, string sEncoder4)
        {
            label_encoder1_desc1.Text = sEncoder1;
            label_encoder2_desc1.Text = sEncoder2;
            label_encoder3_desc1.Text = sEncoder3;
            label_encoder4_desc1.Text = sEncoder4;
        }

        /// <summary>
        /// 复位编码器
        /// </summary>
        public void ResetEncoder()
        {
            // The fields are set before the boxes. The TextChanged handlers then find the box text
            // equal to the stored value and return early.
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
            m_nCriticalVelocity = 20000;
            m_bCorrect_value_e1 = true;
            m_bCorrect_value_e2 = true;
            m_bCorrect_value_e3 = true;
            m_bCorrect_value_e4 = true;
            m_bCorrect_value_tolerance12 = true;
            m_bCorrect_value_tolerance34 = true;

            // Writing text here only raises TextChanged when the text actually differs. The
            // encoder handlers then stop at their equality check.
            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
            textBox_encoder3_pulse.Text = m_nPulseValue_e3.ToString();
            textBox_encoder3_route.Text = m_nRouteValue_e3.ToString();
            textBox_encoder4_pulse.Text = m_nPulseValue_e4.ToString();
            textBox_encoder4_route.Text = m_nRouteValue_e4.ToString();
            txtBx_speedTolerance_e1e2.Text = m_nTolerance_speed12.ToString();
            txtBx_speedTolerance_e3e4.Text = m_nTolerance_speed34.ToString();
            // These writes reach Speed_Leave through TextChanged. As a result, a reset can raise
            // LimitingSpeedChanged.
            textBox_maxSpeed.Text = m_nCriticalVelocity.ToString();
            textBox_minSpeed.Text = "-" + m_nCriticalVelocity.ToString();

            // Hidden explicitly because the early returns in the handlers skip the icon refresh.
            pictureBox_err11.Visible = false;
            pictureBox_err12.Visible = false;
            pictureBox_err13.Visible = false;
            pictureBox_err14.Visible = false;
            pictureBox_err21.Visible = false;
            pictureBox_err22.Visible = false;
            pictureBox_err23.Visible = false;
            pictureBox_err24.Visible = false;
            pictureBox_errorTip_tolerance12.Visible = false;
            pictureBox_errorTip_tolerance34.Visible = false;

            minSpeed = -20000;
            maxSpeed = 20000;
            MinSpeedOutOfLimit = false;
            MaxSpeedOutOfLimit = false;
            MinSpeedGreaterThanMaxSpeed = false;
            // Written again with the same limits, so the speed boxes end up at -20000 and 20000.
            textBox_minSpeed.Text = minSpeed.ToString();
            textBox_maxSpeed.Text = maxSpeed.ToString();
            pictureBox_errorTip_minSpeed.Visible = false;
            pictureBox_errorTip_maxSpeed.Visible = false;
        }

        /// <summary>
        /// 初始化编码器
        /// </summary>
        /// <param name="e1Pulse"></param>
        /// <param name="e1Route"></param>
        /// <param name="e2Pulse"></param>
        /// <param name="e2Route"></param>
        /// <param name="e3Pulse"></param>
        /// <param name="e3Route"></param>
        /// <param name="e4Pulse"></param>
        /// <param name="e4Route"></param>
        public void InitData(int e1Pulse, int e1Route, int e2Pulse, int e2Route, int e3Pulse, int e3Route, int e4Pulse, int e4Route, int speedTolerance12, int speedTolerance34, int speedMin, int speedMax)
        {
            // A non-positive pulse or travel is replaced with the defaults 100 and 10. This keeps
            // every later division by pulse or travel nonzero.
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

            // Negative tolerances become 0. Values above 50 are kept and are flagged by the
            // validation pass in UpdateAllData.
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

            // Speed limits are stored as given. UpdateAllData checks them against the recomputed
            // critical velocity.
            minSpeed = speedMin;
            maxSpeed = speedMax;

            UpdateAllData();
        }

        /// <summary>
        /// 更新全部数据
        /// </summary>
        public void UpdateAllData()
        {
            // The fields already hold the values, so the TextChanged handlers fired by these
            // writes return at their equality checks.
            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
            textBox_encoder3_pulse.Text = m_nPulseValue_e3.ToString();
            textBox_encoder3_route.Text = m_nRouteValue_e3.ToString();
            textBox_encoder4_pulse.Text = m_nPulseValue_e4.ToString();
            textBox_encoder4_route.Text = m_nRouteValue_e4.ToString();
            txtBx_speedTolerance_e1e2.Text = m_nTolerance_speed12.ToString();
            txtBx_speedTolerance_e3e4.Text = m_nTolerance_speed34.ToString();

            // 刷新值
            string errString = "";
            // True means nothing is read back from the boxes. Each call recomputes all four ratios
            // and the critical velocity, and refreshes the flags of the encoder named by the Tag.
            UpdateTextValue_encoder(textBox_encoder1_pulse, (string)textBox_encoder1_pulse.Tag, ref errString, true);
            UpdateTextValue_encoder(textBox_encoder2_pulse, (string)textBox_encoder2_pulse.Tag, ref errString, true);
            UpdateTextValue_encoder(textBox_encoder3_pulse, (string)textBox_encoder3_pulse.Tag, ref errString, true);
            UpdateTextValue_encoder(textBox_encoder4_pulse, (string)textBox_encoder4_pulse.Tag, ref errString, true);
            UpdateTextValue_speedTolerance(txtBx_speedTolerance_e1e2, (string)txtBx_speedTolerance_e1e2.Tag, ref errString, true);
            UpdateTextValue_speedTolerance(txtBx_speedTolerance_e3e4, (string)txtBx_speedTolerance_e3e4.Tag, ref errString, true);

            // Runs last so that the speed range is checked against the critical velocity computed
            // just above.
            UpdateSpeedState();
        }

        private void panel_main_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking empty space in a group box moves focus away from the input boxes.
            // IsTextBoxEdited then reports false.
            panel_main.Focus();
        }
        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)        //如果按下的是右键
            {
                // Opens at the cursor position inside the box that was clicked.
                contextMenuStrip_right.Show((Control)sender, new System.Drawing.Point(e.X, e.Y));
            }
        }
        private void contextMenuStrip_right_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (contextMenuStrip_right == null || contextMenuStrip_right.Items.Count <= 0)
            {
                return;
            }

            TextBox txtBx = null;
            // This is an exact type match. Controls derived from TextBox do not get copy or paste.
            if (contextMenuStrip_right.SourceControl == null || contextMenuStrip_right.SourceControl.GetType() != typeof(TextBox))
            {
                return;
            }
            txtBx = (TextBox)contextMenuStrip_right.SourceControl;

            // Items are matched by their displayed text, so these cases must equal the text the
            // menu shows.
            switch (e.ClickedItem.Text)
            {
                case "粘贴":
                    if (Clipboard.ContainsText())
                    {
                        try
                        {
                            // Used only as a check. Non-numeric clipboard text throws, the catch
                            // swallows it, and the box stays unchanged.
                            Convert.ToInt64(Clipboard.GetText());
                            txtBx.SelectedText = Clipboard.GetText().Trim();
                            // Nine digits at most, so int.Parse in the update methods stays in
                            // range.
                            if (txtBx.TextLength > 9)
                            {
                                txtBx.Text = txtBx.Text.Remove(9);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                case "复制":
                    if (txtBx.SelectedText != "")
                    {
                        Clipboard.SetDataObject(txtBx.SelectedText);
                    }
                    break;
            }
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox txtBx = null;
                txtBx = sender as TextBox;
                string errInfo = "";

                string tag = (string)txtBx.Tag;
                // Tolerance boxes are recognised only by the Tag strings set in the designer. A
                // box with any other Tag is handled as an encoder box.
                if (tag == "speedTolerance34" || tag == "speedTolerance12")
                {
                    // 更新公差
                    UpdateTextValue_speedTolerance(txtBx, tag, ref errInfo, false);
                    // Raised on every text change, including when the value did not change. In
                    // that case errInfo is empty.
                    if (speedToleranceChanged != null)
                    {
                        speedToleranceChanged(sender, new EventArgs(), errInfo); // 委托
                    }
                    return;
                }

                // 更新编码器
                UpdateTextValue_encoder(txtBx, (string)txtBx.Tag, ref errInfo, false);
                // errInfo is empty when the encoder's ratio is valid or when the value did not
                // change.
                if (onSubFocusLeave != null)
                {
                    onSubFocusLeave(sender, new EventArgs(), errInfo); // 委托
                }
            }
        }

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
            UpdateTextValue_encoder(txtBx, (string)txtBx.Tag, ref errInfo, false);
            if (onSubFocusLeave != null)
            {
                onSubFocusLeave(sender, new EventArgs(), errInfo); // 委托
            }
        }

        private void Speed_Leave(object sender, EventArgs e)
        {
            TextBox txtBx = null;
            txtBx = sender as TextBox;
            int nValue;
            // A partly typed value such as "" or a lone "-" is skipped. The previous limit is kept
            // and no event is raised.
            if (!int.TryParse(txtBx.Text, out nValue))
            {
                return;
            }
            // Any Tag other than "minSpeed" is treated as the maximum box.
            if ((string)txtBx.Tag == "minSpeed")
            {
                MinSpeed = nValue;
            }
            else
            {
                MaxSpeed = nValue;
            }           

            // Checked before the event fires, so a handler reading the OutOfLimit properties sees
            // the new state.
            CheckSpeedErrors();
            if (LimitingSpeedChanged != null)
            {
                LimitingSpeedChanged(sender, new EventArgs()); // 委托
            }
        }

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

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is TextBox))
            {
                return;
            }

            // Enter, or the Control key code, commits the box the same way a text change does, but
            // reports through onSubEnterKeyDown.
            if (e.KeyCode == Keys.Control || e.KeyCode == Keys.Return)
            {
                TextBox txtBx = null;
                txtBx = sender as TextBox;
                string errInfo = "";

                // 关键控制
                string tag = (string)txtBx.Tag;
                if (tag == "speedTolerance34" || tag == "speedTolerance12")
                {
                    // 更新公差
                    UpdateTextValue_speedTolerance(txtBx, tag, ref errInfo, false);
                    if (onSubEnterKeyDown != null)
                    {
                        onSubEnterKeyDown(sender, new EventArgs(), errInfo); // 委托
                    }
                    return;
                }               

                // Speed boxes share this handler and report through LimitingSpeedChanged instead
                // of onSubEnterKeyDown.
                if (tag == "minSpeed")
                {
                    MinSpeed = int.Parse(textBox_minSpeed.Text);
                    CheckSpeedErrors();
                    if (LimitingSpeedChanged != null)
                    {
                        LimitingSpeedChanged(sender, new EventArgs()); // 委托
                    }
                    return;
                }
                else if (tag == "maxSpeed")
                {
                    MaxSpeed = int.Parse(textBox_maxSpeed.Text);
                    CheckSpeedErrors();
                    if (LimitingSpeedChanged != null)
                    {
                        LimitingSpeedChanged(sender, new EventArgs()); // 委托
                    }
                    return;
                }

                // 更新编码器
                UpdateTextValue_encoder(txtBx, (string)txtBx.Tag, ref errInfo, false);

                if (onSubEnterKeyDown != null)
                {
                    onSubEnterKeyDown(sender, new EventArgs(), errInfo); // 委托
                }
            }
        }

        /// <summary>
        /// 更新编码器信息处理
        /// </summary>
        /// <param name="txtBx"></param>
        private bool UpdateTextValue_encoder(TextBox txtBx, string tag, ref string errInfo, bool bOnlySecCheck)
        {
            errInfo = "";
            int nValue = 0;

            // With true, nothing is read from the boxes. The fields must already hold the values
            // to check.
            if (bOnlySecCheck == false)
            {
                if (tag == "encoder1_pulse")
                {
                    if (textBox_encoder1_pulse.Text != "")
                    {
                        // Boxes accept only digits, and pastes are cut to nine characters, so the
                        // text fits in an int. 999999999 is below 2147483647.
                        nValue = int.Parse(textBox_encoder1_pulse.Text);
                    }
                    // An unchanged value returns before any recomputation, leaving flags and icons
                    // as they are. This also ends the re-entry caused by the write-back below.
                    // Writing the stored value into the box fires TextChanged again, and that
                    // second pass finds the values equal.
                    if (nValue == m_nPulseValue_e1)
                    {
                        return false;
                    }
                    // Because this runs on TextChanged, clearing the box or typing 0 puts the
                    // stored value straight back into it. A zero never reaches the pulse or travel
                    // fields by this path.
                    if (textBox_encoder1_pulse.Text == "" || nValue == 0)
                    {
                        textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
                    }
                    else
                    {
                        m_nPulseValue_e1 = nValue;
                    }
                }
                else if (tag == "encoder1_route")
                {
                    if (textBox_encoder1_route.Text != "")
                    {
                        nValue = int.Parse(textBox_encoder1_route.Text);
                    }
                    if (nValue == m_nRouteValue_e1)
                    {
                        return false;
                    }
                    if (textBox_encoder1_route.Text == "" || nValue == 0)
                    {
                        textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
                    }
                    else
                    {
                        m_nRouteValue_e1 = nValue;
                    }
                }
                else if (tag == "encoder2_pulse")
                {
                    if (textBox_encoder2_pulse.Text != "")
                    {
                        nValue = int.Parse(textBox_encoder2_pulse.Text);
                    }
                    if (nValue == m_nPulseValue_e2)
                    {
                        return false;
                    }
                    if (textBox_encoder2_pulse.Text == "" || nValue == 0)
                    {
                        textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
                    }
                    else
                    {
                        m_nPulseValue_e2 = nValue;
                    }
                }
                else if (tag == "encoder2_route")
                {
                    if (textBox_encoder2_route.Text != "")
                    {
                        nValue = int.Parse(textBox_encoder2_route.Text);
                    }
                    if (nValue == m_nRouteValue_e2)
                    {
                        return false;
                    }
                    if (textBox_encoder2_route.Text == "" || nValue == 0)
                    {
                        textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
                    }
                    else
                    {
                        m_nRouteValue_e2 = nValue;
                    }
                }
                else if (tag == "encoder3_pulse")
                {
                    if (textBox_encoder3_pulse.Text != "")
                    {
                        nValue = int.Parse(textBox_encoder3_pulse.Text);
                    }
                    if (nValue == m_nPulseValue_e3)
                    {
                        return false;
                    }
                    if (textBox_encoder3_pulse.Text == "" || nValue == 0)
                    {
                        textBox_encoder3_pulse.Text = m_nPulseValue_e3.ToString();
                    }
                    else
                    {
                        m_nPulseValue_e3 = nValue;
                    }
                }
                else if (tag == "encoder3_route")
                {
                    if (textBox_encoder3_route.Text != "")
                    {
                        nValue = int.Parse(textBox_encoder3_route.Text);
                    }
                    if (nValue == m_nRouteValue_e3)
                    {
                        return false;
                    }
                    if (textBox_encoder3_route.Text == "" || nValue == 0)
                    {
                        textBox_encoder3_route.Text = m_nRouteValue_e3.ToString();
                    }
                    else
                    {
                        m_nRouteValue_e3 = nValue;
                    }
                }
                else if (tag == "encoder4_pulse")
                {
                    if (textBox_encoder4_pulse.Text != "")
                    {
                        nValue = int.Parse(textBox_encoder4_pulse.Text);
                    }
                    if (nValue == m_nPulseValue_e4)
                    {
                        return false;
                    }
                    if (textBox_encoder4_pulse.Text == "" || nValue == 0)
                    {
                        textBox_encoder4_pulse.Text = m_nPulseValue_e4.ToString();
                    }
                    else
                    {
                        m_nPulseValue_e4 = nValue;
                    }
                }
                else if (tag == "encoder4_route")
                {
                    if (textBox_encoder4_route.Text != "")
                    {
                        nValue = int.Parse(textBox_encoder4_route.Text);
                    }
                    if (nValue == m_nRouteValue_e4)
                    {
                        return false;
                    }
                    if (textBox_encoder4_route.Text == "" || nValue == 0)
                    {
                        textBox_encoder4_route.Text = m_nRouteValue_e4.ToString();
                    }
                    else
                    {
                        m_nRouteValue_e4 = nValue;
                    }
                }
            }

            // Pulses per unit of travel, using integer division. For example, 105 / 10 = 10 and
            // 1010 / 10 = 101. A zero pulse or travel gives 0, which fails the 10..100 check
            // below. This guard is also what keeps the division from throwing.
            if (m_nPulseValue_e1 != 0 && m_nRouteValue_e1 != 0)
            {
                m_nPulsePerRoute_e1 = m_nPulseValue_e1 / m_nRouteValue_e1;
            }
            else
            {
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

            // Only the encoder named by the box's Tag is revalidated. The other three keep their
            // flags and icons. UpdateAllData passes each pulse box once so that all four get
            // refreshed.
            if (("encoder1_pulse" == (string)txtBx.Tag || "encoder1_route" == (string)txtBx.Tag))
            {
                // A ratio is valid from 10 to 100 inclusive. The entered pulse and travel stay
                // stored even when out of range. Only the flag and the two icons of this encoder
                // record the failure.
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
            else if ("encoder2_pulse" == (string)txtBx.Tag || "encoder2_route" == (string)txtBx.Tag)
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
            else if ("encoder3_pulse" == (string)txtBx.Tag || "encoder3_route" == (string)txtBx.Tag)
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
            else if ("encoder4_pulse" == (string)txtBx.Tag || "encoder4_route" == (string)txtBx.Tag)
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

            // Runs after the flag update so that an encoder that just became invalid is already
            // excluded from the minimum.
            CalculateCriticalVelocity();

            // Bulk callers pass true and run the speed check once at the end, after all four
            // encoders have been recomputed.
            if (!bOnlySecCheck)
            {
                CheckSpeedErrors(); 
            }
            return true;
        }    

        // 计算临界速度 = (200K) * (行程值) / (脉冲值)
        private void CalculateCriticalVelocity()
        {
            int nEncoderSpeed1 = 0, nEncoderSpeed2 = 0, nEncoderSpeed3 = 0, nEncoderSpeed4 = 0;
            List<int> valueList = new List<int>();

            if (m_bCorrect_value_e1 == true)
            {
                // Top speed this encoder allows, worked as 200000 × travel ÷ pulses. With the
                // defaults 100 pulses over 10 the result is 200000 × 10 / 100 = 20000, which is
                // the default critical velocity. The long cast stops the product from overflowing
                // int: a nine-digit travel times 200000 is far beyond int's range.
                nEncoderSpeed1 = (int)((long)FrequencyOfEncoder * m_nRouteValue_e1 / m_nPulseValue_e1);
                valueList.Add(nEncoderSpeed1);
            }
            if (m_bCorrect_value_e2 == true)
            {
                nEncoderSpeed2 = (int)((long)FrequencyOfEncoder * m_nRouteValue_e2 / m_nPulseValue_e2);
                valueList.Add(nEncoderSpeed2);
            }
            if (m_bCorrect_value_e3 == true)
            {
                nEncoderSpeed3 = (int)((long)FrequencyOfEncoder * m_nRouteValue_e3 / m_nPulseValue_e3);
                valueList.Add(nEncoderSpeed3);
            }
            if (m_bCorrect_value_e4 == true)
            {
                nEncoderSpeed4 = (int)((long)FrequencyOfEncoder * m_nRouteValue_e4 / m_nPulseValue_e4);
                valueList.Add(nEncoderSpeed4);
            }
            // When no encoder holds a valid ratio, the limit falls back to 10000 rather than
            // staying at its previous value.
            if (valueList.Count <= 0)
            {
                m_nCriticalVelocity = 10000;
                return;
            }
            // The slowest valid encoder sets the limit. For example, speeds of 20000, 5000 and
            // 40000 give 5000. Encoders flagged invalid are left out entirely.
            m_nCriticalVelocity = valueList.Min();
        }

        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is Backspace. Any other non-digit is dropped, so encoder and tolerance
            // boxes never take a minus sign.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void Speed_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The minus sign is accepted at any position. Text such as "1-2" can be typed, and
            // Speed_Leave then skips it because TryParse fails.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '-')
            {
                e.Handled = true;
                return;
            }
        }

        private void txtNumber_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.V | Keys.Control))
            {
                if (Clipboard.ContainsText())
                {
                    try
                    {
                        // Same nine-character numeric check as the context menu paste. A failed
                        // conversion marks the key as handled.
                        Convert.ToInt64(Clipboard.GetText());
                        ((TextBox)sender).SelectedText = Clipboard.GetText().Trim();
                        if (((TextBox)sender).TextLength > 9)
                        {
                            ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(9);
                        }
                    }
                    catch (Exception)
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 更新速度公差信息处理
        /// </summary>
        /// <param name="txBx"></param>
        private void UpdateTextValue_speedTolerance(TextBox txBx, string tag, ref string errInfo, bool bOnlySecCheck)
        {
            errInfo = "";
            int nValue = 0;

            if (bOnlySecCheck == false)
            {
                if (tag == "speedTolerance12")
                {
                    if (txtBx_speedTolerance_e1e2.Text != "")
                    {
                        nValue = int.Parse(txtBx_speedTolerance_e1e2.Text);
                    }

                    // Unchanged input returns before validation, so the flag and icon keep their
                    // last state. Unlike the encoder boxes, 0 is stored here as a real value.
                    if (nValue == m_nTolerance_speed12)
                    {
                        return;
                    }
                    if (txtBx_speedTolerance_e1e2.Text == "")
                    {
                        txtBx_speedTolerance_e1e2.Text = m_nTolerance_speed12.ToString();
                    }                       
                    else
                    {
                        m_nTolerance_speed12 = nValue;
                    }
                }
                else if (tag == "speedTolerance34")
                {
                    if (txtBx_speedTolerance_e3e4.Text != "")
                    {
                        nValue = int.Parse(txtBx_speedTolerance_e3e4.Text);
                    }

                    if (nValue == m_nTolerance_speed34)
                    {
                        return;
                    }
                    if (txtBx_speedTolerance_e3e4.Text == "")
                    {
                        txtBx_speedTolerance_e3e4.Text = m_nTolerance_speed34.ToString();
                    }                       
                    else
                    {
                        m_nTolerance_speed34 = nValue;
                    }
                }
            }

            if (tag == "speedTolerance12")
            {
                // Valid from 0 to 50 inclusive. For example, 50 passes and 51 is flagged. An
                // out-of-range value is still stored, with the flag set to false.
                if (m_nTolerance_speed12 > MaxToleranceOfSpeeds || m_nTolerance_speed12 < MinToleranceOfSpeeds)
                {
                    m_bCorrect_value_tolerance12 = false;
                    pictureBox_errorTip_tolerance12.Visible = true;
                    errInfo = "公差值必须在0%-50%之间。";
                    return;
                }
                else
                {
                    m_bCorrect_value_tolerance12 = true;
                    pictureBox_errorTip_tolerance12.Visible = false;
                }
            }
            else if (tag == "speedTolerance34")
            {
                if (m_nTolerance_speed34 > MaxToleranceOfSpeeds || m_nTolerance_speed34 < MinToleranceOfSpeeds)
                {
                    m_bCorrect_value_tolerance34 = false;
                    pictureBox_errorTip_tolerance34.Visible = true;
                    errInfo = "公差值必须在0%-50%之间。";
                    return;
                }
                else
                {
                    m_bCorrect_value_tolerance34 = true;
                    pictureBox_errorTip_tolerance34.Visible = false;
                }
            }
        }

        public void UpdateAllBounds()
        {
            UpdateBounds();
        }

        public void AppLang(string lang, ComponentResourceManager resources)
        {
            // This changes the UI culture of the whole calling thread, not just this control.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
            resources.ApplyResources(this.panel_main, "panel_main");
            resources.ApplyResources(this.groupBox_encoder12, "groupBox_encoder12");
            resources.ApplyResources(this.groupBox_encoder34, "groupBox_encoder34");
            resources.ApplyResources(this.label_caption, "label_caption");
            resources.ApplyResources(this.contextMenuStrip_right, "contextMenuStrip_right");
            resources.ApplyResources(this.toolStripMenuItem_copy, "toolStripMenuItem_copy");
            resources.ApplyResources(this.toolStripMenuItem_paste, "toolStripMenuItem_paste");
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
            // Repaints after the resources have been applied again.
            this.Update();
        }

        // mouse hover event
        private void pictureBox_reminder_e1234_MouseHover(object sender, EventArgs e)
        {
            ToolTip t1 = new ToolTip();
            t1.SetToolTip(this.pictureBox_reminder_e1234, Resources.valueReminderOfPluse);
        }

        /// <summary>
        /// 值初始化或修改后都需要重设图形界面显示
        /// </summary>
        private void UpdateSpeedState()
        {
            // A changed text reaches Speed_Leave, which checks and raises LimitingSpeedChanged.
            // The explicit check below covers the case where the text was already equal and
            // TextChanged did not fire.
            textBox_minSpeed.Text = minSpeed.ToString();
            textBox_maxSpeed.Text = maxSpeed.ToString();

            CheckSpeedErrors();
        }

        /// <summary>
        /// 速度同步设置界面输入错误检查
        /// </summary>
        private void CheckSpeedErrors()
        {
            // 判断速度最小值是否超范围临界速度
            if (minSpeed < -m_nCriticalVelocity || minSpeed > m_nCriticalVelocity)
            {
                // Bounds are inclusive. With a critical velocity of 20000, -20000 passes and
                // -20001 is out of limit.
                MinSpeedOutOfLimit = true;
            }
            else
            {
                MinSpeedOutOfLimit = false;
            }

            // 判断速度最大值是否超范围临界速度
            if (maxSpeed < -m_nCriticalVelocity || maxSpeed > m_nCriticalVelocity)
            {
                MaxSpeedOutOfLimit = true;
            }
            else
            {
                MaxSpeedOutOfLimit = false;
            }

            // 判断最小值是否大于最大值
            if (MinSpeed > MaxSpeed)
            {
                MinSpeedGreaterThanMaxSpeed = true;
            }
            else
            {
                MinSpeedGreaterThanMaxSpeed = false;
            }

            // 设置提示状态
            if (MinSpeedOutOfLimit || MinSpeedGreaterThanMaxSpeed)
            {
                // Min greater than max lights both icons. For example, min 5000 and max 3000 each
                // pass the limit, yet both icons show.
                pictureBox_errorTip_minSpeed.Visible = true;
            }
            else
            {
                pictureBox_errorTip_minSpeed.Visible = false;
            }

            if (MaxSpeedOutOfLimit || MinSpeedGreaterThanMaxSpeed)
            {
                pictureBox_errorTip_maxSpeed.Visible = true;
            }
            else
            {
                pictureBox_errorTip_maxSpeed.Visible = false;
            }
        }

        public bool IsTextBoxEdited()
        {
            // True while any input box has focus, meaning an edit may still be in progress.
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
