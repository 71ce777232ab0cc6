using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace UIControls
{
    public partial class EncoderNaturePanel : UserControl
    {
        /// <summary>
        /// delegate that used for callling from the other class
        /// </summary>
        /// <param name="sender">object (textbox)</param>
        /// <param name="e">EventArgs.Empty</param>
        /// <param name="errInfo">error information</param>
        public delegate void OnSubEnterKeyDown(object sender, EventArgs e, string errInfo);
        /// <summary>
        /// errInfo is empty when the value is valid or unchanged. Otherwise it holds the message
        /// meant for the host's popup.
        /// </summary>
        public delegate void OnSubFocusLeave(object sender, EventArgs e, string errInfo);
        public delegate void OnSpeedToleranceChanged(object sender, EventArgs e, string errInfo);

        public event OnSubEnterKeyDown onSubEnterKeyDown = null;
        public event OnSubFocusLeave onSubFocusLeave = null;
        public event OnSpeedToleranceChanged speedToleranceChanged = null;
        /// <summary>
        /// Raised after a min or max limit has been parsed and CheckSpeedErrors has updated the
        /// out-of-limit flags.
        /// </summary>
        public event EventHandler LimitingSpeedChanged = null;

        /// <summary>
        /// The critical velocity is this frequency times route divided by pulse.
        /// </summary>
        private const int FrequencyOfEncoder = 200000;
        private const int MinToleranceOfSpeeds = 0;
        /// <summary>
        /// The tolerance bounds are inclusive: 0 and 50 are accepted, 51 is marked invalid.
        /// </summary>
        private const int MaxToleranceOfSpeeds = 50;

        private int m_pinNum_e1;
        private int m_pinNum_e2;

        private int minSpeed;
        private int maxSpeed;
        private bool minSpeedOutOfLimit;
        private bool maxSpeedOutOfLimit;
        private bool minSpeedGreaterThanMaxSpeed;

        private int m_nPulseValue_e1 = 100;
        private int m_nRouteValue_e1 = 10;
        private int m_nPulseValue_e2 = 100;
        private int m_nRouteValue_e2 = 10;
        private int m_nPulsePerRoute_e1 = 10;
        private int m_nPulsePerRoute_e2 = 10;
        private int m_nCriticalVelocity = 20000;
        private int m_nTolerance_speed = 25;
        private bool m_bCorrect_value_e1 = true;
        private bool m_bCorrect_value_e2 = true;
        private bool m_bCorrect_value_tolerance = true;

        #region properties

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

        public int PulsePerRoute_E1
        {
            get { return m_nPulsePerRoute_e1; }
            set { m_nPulsePerRoute_e1 = value; }
        }

        public int PulsePerRoute_E2
        {
            get { return m_nPulsePerRoute_e2; }
            set { m_nPulsePerRoute_e2 = value; }
        }

        /// <summary>
        /// Any recalculation from the encoder values overwrites what is set here.
        /// </summary>
        public int CriticalVelocity
        {
            get { return m_nCriticalVelocity; }
            set { m_nCriticalVelocity = value; }
        }

        public bool BeCorrectValueE1
        {
            get { return m_bCorrect_value_e1; }
            set { m_bCorrect_value_e1 = value; }
        }

        public bool BeCorrectValueE2
        {
            get { return m_bCorrect_value_e2; }
            set { m_bCorrect_value_e2 = value; }
        }

        public bool BeCorrect_value_tolerance
        {
            get { return m_bCorrect_value_tolerance; }
            set { m_bCorrect_value_tolerance = value; }
        }

        public int Tolerance_speed
        {
            get { return m_nTolerance_speed; }
            set { m_nTolerance_speed = value; }
        }

        public int MinSpeed
        {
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

        #endregion

        /// <summary>
        /// specific class for displaying user information
        /// </summary>
        public EncoderNaturePanel()
        {
            InitializeComponent();

            // Defaults of 100 pulses over 10 give a ratio of 10, the lowest accepted, and a
            // critical velocity of 200000 * 10 / 100 = 20000.
            m_nPulseValue_e1        = 100;
            m_nRouteValue_e1        = 10;
            m_nPulseValue_e2        = 100;
            m_nRouteValue_e2        = 10;
            m_nPulsePerRoute_e1     = 10;
            m_nPulsePerRoute_e2     = 10;
            m_nCriticalVelocity     = 20000;
            m_nTolerance_speed      = 25;

            m_bCorrect_value_e1         = true;
            m_bCorrect_value_e2         = true;
            m_bCorrect_value_tolerance  = true;

            // ±20000 equals the default critical velocity, so both limits start exactly on the
            // allowed boundary.
            minSpeed                        = -20000;
            maxSpeed                        = 20000;
            MinSpeedOutOfLimit              = false;
            MaxSpeedOutOfLimit              = false;
            MinSpeedGreaterThanMaxSpeed     = false;

            // MouseDown, show contextmenuStrip-befined copy and paste
            // KeyDown, Ctrl+A,   select all
            //          TextChanged, check everything and ready to feedback
            //          KeyPress,  only can input Double
            this.textBox_encoder1_pulse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);
            this.textBox_encoder1_route.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);
            this.textBox_encoder2_pulse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);
            this.textBox_encoder2_route.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);
            this.txtBx_tolerance_e1e2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);

            this.textBox_encoder1_pulse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_encoder1_route.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_encoder2_pulse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_encoder2_route.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.txtBx_tolerance_e1e2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);

            // Validation runs on every text change, not only on leaving the box. Programmatic Text
            // assignments in this class also land here and raise onSubFocusLeave or
            // speedToleranceChanged.
            this.textBox_encoder1_pulse.TextChanged += new System.EventHandler(this.textBox_Leave);
            this.textBox_encoder1_route.TextChanged += new System.EventHandler(this.textBox_Leave);
            this.textBox_encoder2_pulse.TextChanged += new System.EventHandler(this.textBox_Leave);
            this.textBox_encoder2_route.TextChanged += new System.EventHandler(this.textBox_Leave);
            this.txtBx_tolerance_e1e2.TextChanged += new System.EventHandler(this.textBox_Leave);

            
            this.textBox_encoder1_pulse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.textBox_encoder1_route.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.textBox_encoder2_pulse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.textBox_encoder2_route.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.txtBx_tolerance_e1e2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            
            this.textBox_encoder1_pulse.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNumber_KeyUp);
            this.textBox_encoder1_route.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNumber_KeyUp);
            this.textBox_encoder2_pulse.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNumber_KeyUp);
            this.textBox_encoder2_route.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNumber_KeyUp);
            this.txtBx_tolerance_e1e2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNumber_KeyUp);

            // especailly for panel_main, also need mousedown
            this.groupBox_encoder_couple.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.panel_main_MouseDown);


            this.textBox_minSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Speed_KeyPress);
            this.textBox_maxSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Speed_KeyPress);
            this.textBox_minSpeed.TextChanged += new System.EventHandler(this.Speed_Leave);
            this.textBox_maxSpeed.TextChanged += new System.EventHandler(this.Speed_Leave);
            this.textBox_minSpeed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_maxSpeed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);

        }

        private void EncoderNaturePanel_Load(object sender, EventArgs e)
        {
            // Writing the speed texts raises TextChanged, so Speed_Leave raises
            // LimitingSpeedChanged once while the panel loads.
            UpdateSpeedState();   
        }
        //=====================================================
        //
        //
        //  for other class
        //
        #region for other class

        /// <summary>
        /// only for parent display infomation that reflect the title of control
        /// </summary>
        /// <param name="sEncoder1"></param>
        /// <param name="sEncoder2"></param>
        public void SetEncoderInfo(string sEncoder1, string sEncoder2)
        {
            label_encoder1_desc1.Text = sEncoder1;
            label_encoder2_desc1.Text = sEncoder2;
        }

        /// <summary>
        /// reset all control display
        /// </summary>
        public void ResetEncoder()
        {
            // Fields are assigned before the text boxes so the TextChanged handlers see equal
            // values and skip revalidation. The flags and error tips are reset here directly
            // instead.
            m_nPulseValue_e1        = 100;
            m_nRouteValue_e1        = 10;
            m_nPulseValue_e2        = 100;
            m_nRouteValue_e2        = 10;
            m_nCriticalVelocity     = 20000;
            m_nTolerance_speed      = 25;

            m_bCorrect_value_e1     = true;
            m_bCorrect_value_e2     = true;
            m_bCorrect_value_tolerance = true;

            m_nPulsePerRoute_e1     = 10;
            m_nPulsePerRoute_e2     = 10;

            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
            txtBx_tolerance_e1e2.Text   = m_nTolerance_speed.ToString();

            pictureBox_errorTip1.Visible = false;
            pictureBox_errorTip2.Visible = false;
            pictureBox_errorTip3.Visible = false;
            pictureBox_errorTip4.Visible = false;
            pictureBox_errorTip_tolerance.Visible = false;

            // minSpeed and maxSpeed are set before the text boxes. Speed_Leave, fired by
            // TextChanged, then parses the same values, runs CheckSpeedErrors and raises
            // LimitingSpeedChanged.
            minSpeed = -20000;
            maxSpeed = 20000;
            MinSpeedOutOfLimit = false;
            MaxSpeedOutOfLimit = false;
            MinSpeedGreaterThanMaxSpeed = false;
            textBox_minSpeed.Text = minSpeed.ToString();
            textBox_maxSpeed.Text = maxSpeed.ToString();
            pictureBox_errorTip_minSpeed.Visible = false;
            pictureBox_errorTip_maxSpeed.Visible = false;

        }

        /// <summary>
        /// update class's variables and refresh the display information
        /// some error situation I don't wanna to detail everything, but the instance-2 is totally different
        /// so let the only way to show the correct control that can let the right value input
        /// </summary>
        /// <param name="e1Pulse"></param>
        /// <param name="e1Route"></param>
        /// <param name="e2Pulse"></param>
        /// <param name="e2Route"></param>
        public void InitData(int e1Pulse, int e1Route, int e2Pulse, int e2Route, int speedTolerance, int speedMin, int speedMax)
        {
            // Non-positive pulse or route values fall back to the constructor defaults. Speed
            // limits are taken as given and only flagged later by CheckSpeedErrors.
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
            // A negative tolerance is replaced by 25. A value above 50 is kept and marked invalid
            // by UpdateTextValue_speedTolerance.
            if (speedTolerance < 0)
            {
                m_nTolerance_speed = 25;
            }
            else
            {
                m_nTolerance_speed = speedTolerance;
            }
            minSpeed = speedMin;
            maxSpeed = speedMax;

            UpdateAllData();
        }
        #endregion

        public void UpdateAllData()
        {
            // Setting Text raises TextChanged. The values already match the fields, so those
            // handlers return early and the explicit checks below do the real work.
            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
            txtBx_tolerance_e1e2.Text   = m_nTolerance_speed.ToString();

            string tempInfo = "";
            // One box per encoder is enough, since the tag only picks which encoder's pulse/route
            // pair is checked. With bOnlySecCheck true the text is not read and the stored values
            // are used.
            UpdateTextValue_encoder(textBox_encoder1_pulse, (string)textBox_encoder1_pulse.Tag, ref tempInfo, true);
            UpdateTextValue_encoder(textBox_encoder2_pulse, (string)textBox_encoder2_pulse.Tag, ref tempInfo, true);
       
            UpdateTextValue_speedTolerance(txtBx_tolerance_e1e2, ref tempInfo, true);

            // This must come after the encoder checks so the speed limits are compared against the
            // freshly computed critical velocity.
            UpdateSpeedState();
        }

        /// <summary>
        /// only for input digits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // (char)8 is backspace. Minus signs and decimal points are rejected, so encoder and
            // tolerance boxes hold only non-negative whole numbers.
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8))
                e.Handled = true;
        }

        /// <summary>
        /// Only for Input Limiting speed value (the negative value can appear only once)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Speed_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The filter does not restrict where or how often '-' is typed. Text that does not
            // parse, such as "-" alone, is ignored by Speed_Leave and the last good value is kept.
            if ((!(Char.IsNumber(e.KeyChar))) && (e.KeyChar != (char)8) && (e.KeyChar != '-'))
                e.Handled = true;
        }

        /// <summary>
        /// using keydown is not well, because the keyboard and mouse all can trigger this event
        ///    using KeyUp, limite the keyboard paste!!! because the ctrl and V cannot be input
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNumber_KeyUp(object sender, KeyEventArgs e)
        {
            // txtNumber_KeyPress discards the Ctrl+V character because it is neither a digit nor
            // backspace. This handler therefore does the paste itself, after the clipboard text
            // parses as a whole number.
            if (e.KeyData == (Keys.V | Keys.Control))   // control-V
            {
                if (Clipboard.ContainsText())
                {
                    try
                    {
                        // The result is discarded; the call only serves to throw on text that is
                        // not an integer, and in that case nothing is pasted.
                        Convert.ToInt64(Clipboard.GetText());
                        ((TextBox)sender).SelectedText = Clipboard.GetText().Trim();
                        // Keeping at most nine characters holds the box within what int.Parse
                        // accepts later.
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
        /// when right button is down, show self-made copy and paste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip_right.Show((Control)sender, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// copy or paste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip_right_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if ((this.contextMenuStrip_right == null) || (this.contextMenuStrip_right.Items.Count <= 0)) return;
            TextBox txBx = null;
            // An exact type match, so the menu acts only on a plain TextBox and not on a subclass.
            if ((this.contextMenuStrip_right.SourceControl != null) && (this.contextMenuStrip_right.SourceControl.GetType() == typeof(TextBox)))
            {
                txBx = (TextBox)this.contextMenuStrip_right.SourceControl;
            }
            else
            {
                return;
            }

            string strClickedMenuItem = e.ClickedItem.Text;
            // Dispatch goes by the item's displayed text. These literals must therefore match the
            // texts the resources give the copy and paste items.
            switch (strClickedMenuItem)
            {
                case "粘贴":
                    if (Clipboard.ContainsText())
                    {
                        try
                        {
                            // Same check as the keyboard paste: the text must parse as an integer,
                            // and a failure leaves the box unchanged.
                            Convert.ToInt64(Clipboard.GetText());
                            txBx.SelectedText = Clipboard.GetText().Trim();
                            if (txBx.TextLength > 9)
                            {
                                txBx.Text = txBx.Text.Remove(9);
                            }

                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                case "复制":
                    if (txBx.SelectedText != "")
                    {
                        Clipboard.SetDataObject(txBx.SelectedText);
                    }
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// move the focus to the panel, so the edited textbox loses it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_main_MouseDown(object sender, MouseEventArgs e)
        {
            panel_main_single.Focus();   // MouseDown, focus textbox than leave
        }


        /// <summary>
        /// Event for lost the textbox focus 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_Leave(object sender, EventArgs e)
        {
            if (! (sender is TextBox)) return;

            TextBox txBx = null;
            txBx = sender as TextBox;

            string errInfo = "";
            string sTag = (string)txBx.Tag;

            if (sTag == "speedTolerance")
            {
                UpdateTextValue_speedTolerance(txBx, ref errInfo, false);
                // because of needing 'sender' by the others, so put here to guarantee that output is exactly correct
                // Call the event delegate
                if (speedToleranceChanged != null)
                {
                    speedToleranceChanged(sender, new EventArgs(), errInfo);
                }
            }
            else
            {
                UpdateTextValue_encoder(txBx, sTag, ref errInfo, false);
                // because of needing 'sender' by the others, so put here to guarantee that output is exactly correct
                // Call the event delegate
                if (onSubFocusLeave != null)
                {
                    onSubFocusLeave(sender, new EventArgs(), errInfo);
                }
            }
        }

        private void textBox_MouseLeave(object sender, EventArgs e)
        {
            TextBox txBx = null;
            txBx = sender as TextBox;
            if (txBx == null) return;

            // Only a box that still has focus is revalidated, so simply hovering over boxes raises
            // no events.
            if (!(txBx.Focused)) return;

            string errInfo = "";
            string sTag = (string)txBx.Tag;

            if (sTag == "speedTolerance")
            {
                UpdateTextValue_speedTolerance(txBx, ref errInfo, false);
                // because of needing 'sender' by the others, so put here to guarantee that output is exactly correct
                // Call the event delegate
                if (speedToleranceChanged != null)
                {
                    speedToleranceChanged(sender, new EventArgs(), errInfo);
                }
            }
            else
            {
                UpdateTextValue_encoder(txBx, sTag, ref errInfo, false);
                // because of needing 'sender' by the others, so put here to guarantee that output is exactly correct
                // Call the event delegate
                if (onSubFocusLeave != null)
                {
                    onSubFocusLeave(sender, new EventArgs(), errInfo);
                }
            }
        }

        private void Speed_Leave(object sender, EventArgs e)
        {
            TextBox sTxBx = null;
            sTxBx = sender as TextBox;
            int speedValue;
            if (!int.TryParse(sTxBx.Text, out speedValue)) return;   // e.g. empty or only '-' while typing
            if ((string)sTxBx.Tag == "minSpeed")
            {
                // MinSpeed and MaxSpeed are updated only by a successful parse, so a half-typed
                // value leaves the previous limit in effect for the check below.
                MinSpeed = speedValue;
            }
            else
            {
                MaxSpeed = speedValue;
            }
            CheckSpeedErrors();   // Check Error in textbox change

            LimitingSpeedChanged?.Invoke(sender, new EventArgs());
        }

        private void Speed_MouseLeave(object sender, EventArgs e)
        {
            TextBox txBx = null;
            txBx = sender as TextBox;
            string sTag = (string)txBx.Tag;

            // As in textBox_MouseLeave, only the focused box is read when the pointer leaves it.
            if (txBx.Focused)
            {
                if ((string)txBx.Tag == "minSpeed")
                {
                    MinSpeed = int.Parse(txBx.Text);
                }
                else
                {
                    MaxSpeed = int.Parse(txBx.Text);
                }
                CheckSpeedErrors();   // Check Error in textbox change

                LimitingSpeedChanged?.Invoke(sender, new EventArgs());
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Event when clicked Ctrl or Enter key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (! (sender is TextBox)) return;


            if (e.KeyCode == Keys.Control || e.KeyCode == Keys.Enter)
            {
                TextBox txBx = null;
                txBx = sender as TextBox;

                string errInfo = "";
                string sTag = (string)txBx.Tag;

                if (sTag == "speedTolerance")
                {
                    // On Enter the tolerance box raises onSubEnterKeyDown, while the text-change
                    // path raises speedToleranceChanged. Hosts listening to only one of them miss
                    // the other case.
                    UpdateTextValue_speedTolerance(txBx, ref errInfo, false);

                    // because of needing 'sender' by the others, so put here to guarantee that output is exactly correct
                    // Call the event delegate
                    if (onSubEnterKeyDown != null)
                    {
                        onSubEnterKeyDown(sender, new EventArgs(), errInfo);
                    }
                }
                else if (sTag == "minSpeed")
                {
                    int speedValue;
                    // Enter with unparsable text returns without raising LimitingSpeedChanged and
                    // without rechecking.
                    if (!int.TryParse(textBox_minSpeed.Text, out speedValue)) return;
                    MinSpeed = speedValue;
                    CheckSpeedErrors();  // Check Error in textbox change
                    LimitingSpeedChanged?.Invoke(sender, new EventArgs());
                }
                else if (sTag == "maxSpeed")
                {
                    int speedValue;
                    if (!int.TryParse(textBox_maxSpeed.Text, out speedValue)) return;
                    MaxSpeed = speedValue;
                    CheckSpeedErrors();  // Check Error in textbox change
                    LimitingSpeedChanged?.Invoke(sender, new EventArgs());
                }
                else
                {
                    UpdateTextValue_encoder(txBx, (string)txBx.Tag, ref errInfo, false);

                    // because of needing 'sender' by the others, so put here to guarantee that output is exactly correct
                    // Call the event delegate
                    if (onSubEnterKeyDown != null)
                    {
                        onSubEnterKeyDown(sender, new EventArgs(), errInfo);
                    }
                }

            }
        }

        /// <summary>
        /// update and check the value that user input
        /// uncorrect value will send the message to program, so program can determine
        /// whether panel should hide or not
        /// </summary>
        /// <param name="txBx"></param>
        private bool UpdateTextValue_encoder(TextBox txBx, string tag, ref string errInfo, bool bOnlySecCheck)
        {
            errInfo = "";

            int tempValue = 0;
            if (bOnlySecCheck == false)   // not call this function during init or updatedata
            {
                if (tag == "encoder1_pulse")
                {
                    if (textBox_encoder1_pulse.Text != "")
                    {
                        // Only digits reach this box through typing or paste, and paste is cut to
                        // nine digits. So int.Parse stays within Int32, since 999,999,999 <
                        // 2,147,483,647.
                        tempValue = int.Parse(textBox_encoder1_pulse.Text);
                    }

                    // An unchanged value returns before the recalculation and before the speed
                    // check. errInfo stays empty, so the host sees "" both for a valid value and
                    // for no change.
                    if (tempValue == m_nPulseValue_e1) return false;   // ignore error information, only when textbox changed do the job
                    else
                    {
                        // Writing the stored value back raises TextChanged again. That nested call
                        // parses a value equal to the stored one and returns at the check above,
                        // so it does not recurse further.
                        if ((textBox_encoder1_pulse.Text == "") || (tempValue == 0))   // prevent the empty value and zero
                        {
                            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
                        }
                        else
                        {
                            m_nPulseValue_e1 = tempValue;
                        }
                    }
                }
                else if ((tag == "encoder1_route"))
                {
                    if (textBox_encoder1_route.Text != "")
                    {
                        tempValue = int.Parse(textBox_encoder1_route.Text);
                    }

                    if (tempValue == m_nRouteValue_e1) return false;   // ignore error information, only when textbox changed do the job
                    else
                    {
                        if ((textBox_encoder1_route.Text == "") || (tempValue == 0))   // prevent the empty value and zero
                        {
                            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
                        }
                        else
                        {
                            m_nRouteValue_e1 = tempValue;
                        }
                    }
                }
                else if (tag == "encoder2_pulse")
                {
                    if (textBox_encoder2_pulse.Text != "")
                    {
                        tempValue = int.Parse(textBox_encoder2_pulse.Text);
                    }

                    if (tempValue == m_nPulseValue_e2)
                    {
                        return false;   // ignore error information, only when textbox changed do the job
                    }
                    else
                    {
                        if ((textBox_encoder2_pulse.Text == "") || (tempValue == 0))   // prevent the empty value and zero
                        {
                            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
                        }
                        else
                        {
                            m_nPulseValue_e2 = tempValue;
                        }
                    }
                }
                else if (tag == "encoder2_route")
                {
                    if (textBox_encoder2_route.Text != "")
                    {
                        tempValue = int.Parse(textBox_encoder2_route.Text);
                    }

                    if (tempValue == m_nRouteValue_e2) return false;   // ignore error information, only when textbox changed do the job
                    else
                    {
                        if ((textBox_encoder2_route.Text == "") || (tempValue == 0))   // prevent the empty value and zero
                        {
                            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
                        }
                        else
                        {
                            m_nRouteValue_e2 = tempValue;
                        }
                    }
                }
            }
            // start update, re-calculate pulse per route
            if ((m_nPulseValue_e1 != 0) && (m_nRouteValue_e1 != 0))
            {
                // Integer division truncates, e.g. 105 / 10 = 10 and 1009 / 10 = 100. Both count
                // as valid, so the check applies to the truncated ratio and not the exact one.
                m_nPulsePerRoute_e1 = m_nPulseValue_e1 / m_nRouteValue_e1;
            }
            else
            {
                m_nPulsePerRoute_e1 = 0;
            }

            if ((m_nPulseValue_e2 != 0) && (m_nRouteValue_e2 != 0))
            {
                m_nPulsePerRoute_e2 = m_nPulseValue_e2 / m_nRouteValue_e2;
            }
            else
            {
                m_nPulsePerRoute_e2 = 0;
            }


            // Only the encoder that owns the edited box gets its flag and tips updated. The other
            // encoder's ratio is recomputed above, but its flag is kept as it was.
            if ("encoder1_pulse" == (string)txBx.Tag || "encoder1_route" == (string)txBx.Tag)
            {
                // The accepted range is 10 to 100 inclusive on the truncated ratio. A ratio of 10
                // or more also guarantees pulse is at least 10, so the later division by pulse
                // cannot be by zero.
                if (m_nPulsePerRoute_e1 > 100 || m_nPulsePerRoute_e1 < 10)
                {
                    m_bCorrect_value_e1 = false;
                    pictureBox_errorTip1.Visible = true;
                    pictureBox_errorTip2.Visible = true;
                    errInfo = "编码器1的值（每cm行程的脉冲数）必须介于100和1000之间。";   // 显示在弹出窗
                }
                else
                {
                    m_bCorrect_value_e1 = true;
                    pictureBox_errorTip1.Visible = false;
                    pictureBox_errorTip2.Visible = false;
                }
            }
            else if ("encoder2_pulse" == (string)txBx.Tag || "encoder2_route" == (string)txBx.Tag)
            {
                if (m_nPulsePerRoute_e2 > 100 || m_nPulsePerRoute_e2 < 10)
                {
                    m_bCorrect_value_e2 = false;
                    pictureBox_errorTip3.Visible = true;
                    pictureBox_errorTip4.Visible = true;
                    errInfo = "编码器2的值（每cm行程的脉冲数）必须介于100和1000之间。";   // 显示在弹出窗
                }
                else
                {
                    m_bCorrect_value_e2 = true;
                    pictureBox_errorTip3.Visible = false;
                    pictureBox_errorTip4.Visible = false;
                }
            }

            CalculateCriticalVelocity();
            // On the init path the speed check is left to the caller. UpdateAllData runs
            // UpdateSpeedState after the critical velocity has been recalculated.
            if (bOnlySecCheck == false)
                CheckSpeedErrors();   // Check Error in textbox change
            return true;
        }

        /// <summary>
        /// critical velocity calculate
        /// </summary>
        private void CalculateCriticalVelocity()
        {
            long maxVelocity_e1 = 0;
            long maxVelocity_e2 = 0;

            // These flags decide whether pulse is divided by. They must only be true while the
            // matching pulse value is positive, including when set through the public properties.
            if (m_bCorrect_value_e1 == true)
            {
                if (m_bCorrect_value_e2 == true)   // both are correct value
                {
                    // The product is formed in long because 200000 times a route above 10737 would
                    // overflow int, and pasted routes can have up to nine digits. When
                    // UpdateTextValue_encoder set the flag, pulse is at least ten times route, so
                    // the quotient is at most 20000 and the int cast keeps the value.
                    maxVelocity_e1 = FrequencyOfEncoder * ((long)m_nRouteValue_e1);
                    // Worked example with the defaults: 200000 * 10 / 100 = 20000, the same as the
                    // default critical velocity and the default speed limits of ±20000.
                    int tempClival1 = (int)(maxVelocity_e1 / ((long)m_nPulseValue_e1));

                    maxVelocity_e2 = FrequencyOfEncoder * ((long)m_nRouteValue_e2);
                    int tempClival2 = (int)(maxVelocity_e2 / ((long)m_nPulseValue_e2));
                    // The lower of the two limits wins, so the encoder with the higher pulse ratio
                    // sets the speed ceiling for both.
                    if (tempClival1 < tempClival2)
                    {
                        m_nCriticalVelocity = tempClival1;
                    }
                    else
                    {
                        m_nCriticalVelocity = tempClival2;
                    }
                }
                else    // m_bCorrect_value_e2 false
                {
                    maxVelocity_e1 = FrequencyOfEncoder * ((long)m_nRouteValue_e1);
                    m_nCriticalVelocity = (int)(maxVelocity_e1 / ((long)m_nPulseValue_e1));
                }
            }
            else    // m_bCorrect_value_e1 false
            {
                if (m_bCorrect_value_e2 == true)
                {
                    maxVelocity_e2 = FrequencyOfEncoder * ((long)m_nRouteValue_e2);
                    m_nCriticalVelocity = (int)(maxVelocity_e2 / ((long)m_nPulseValue_e2));
                }
                else
                {
                    // With both encoders invalid there is no usable ratio, so the limit falls back
                    // to the value the default 100/10 settings would give.
                    m_nCriticalVelocity = 20000; // default value
                }
            }
        }

        public void AppLang(string lang,System.ComponentModel.ComponentResourceManager resources1)
        {

            // This changes the UI culture of the whole calling thread, so later resource lookups
            // on that thread use the new language too.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            System.ComponentModel.ComponentResourceManager resources= new System.ComponentModel.ComponentResourceManager(typeof(EncoderNaturePanel));
            //ctrls
            resources.ApplyResources(this.panel_main_single, "panel_main_single");
            resources.ApplyResources(this.groupBox_encoder_couple, "groupBox_encoder_couple");
            resources.ApplyResources(this.textBox_maxSpeed, "label_maxSpeed");
            resources.ApplyResources(this.label_maxSpeed_desc, "label_maxSpeed_desc");
            resources.ApplyResources(this.textBox_maxSpeed, "textBox_maxSpeed");
            resources.ApplyResources(this.label_minSpeed_desc, "label_minSpeed_desc");
            resources.ApplyResources(this.textBox_minSpeed, "textBox_minSpeed");
            resources.ApplyResources(this.label_speedRange, "label_speedRange");
            resources.ApplyResources(this.label_caption, "label_caption");
            resources.ApplyResources(this.label_encoder1_desc1, "label_encoder1_desc1");
            resources.ApplyResources(this.label_encoder1_desc2, "label_encoder1_desc2");
            resources.ApplyResources(this.label_encoder1_desc3, "label_encoder1_desc3");
            resources.ApplyResources(this.label_encoder1_desc4, "label_encoder1_desc4");
            resources.ApplyResources(this.label_encoder2_desc1, "label_encoder2_desc1");
            resources.ApplyResources(this.label_encoder2_desc2, "label_encoder2_desc2");
            resources.ApplyResources(this.label_encoder2_desc4, "label_encoder2_desc4");
            resources.ApplyResources(this.label_encoder2_desc3, "label_encoder2_desc3");
            resources.ApplyResources(this.lbl_tolerance_e1e2, "lbl_tolerance_e1e2");
            resources.ApplyResources(this.lbl_unit_tolerance_e1e2, "lbl_unit_tolerance_e1e2");
            resources.ApplyResources(this.textBox_encoder1_pulse, "textBox_encoder1_pulse");
            resources.ApplyResources(this.textBox_encoder1_route, "textBox_encoder1_route");
            resources.ApplyResources(this.textBox_encoder2_pulse, "textBox_encoder2_pulse");
            resources.ApplyResources(this.textBox_encoder2_route, "textBox_encoder2_route");
            resources.ApplyResources(this.txtBx_tolerance_e1e2, "txtBx_tolerance_e1e2");
            resources.ApplyResources(this.contextMenuStrip_right, "contextMenuStrip_right");
            resources.ApplyResources(this.toolStripMenuItem_copy, "toolStripMenuItem_copy");
            resources.ApplyResources(this.toolStripMenuItem_paste, "toolStripMenuItem_paste");
            resources.ApplyResources(this.pictureBox_errorTip1, "pictureBox_errorTip1");
            resources.ApplyResources(this.pictureBox_errorTip2, "pictureBox_errorTip2");
            resources.ApplyResources(this.pictureBox_errorTip3, "pictureBox_errorTip3");
            resources.ApplyResources(this.pictureBox_errorTip4, "pictureBox_errorTip4");
            resources.ApplyResources(this.pictureBox_arrow, "pictureBox_arrow");
            resources.ApplyResources(this.pictureBox_reminder_e1, "pictureBox_reminder_e1");
            resources.ApplyResources(this.pictureBox_errorTip_tolerance, "pictureBox_errorTip_tolerance");
            // Update repaints the control at once instead of waiting for the next paint message.
            this.Update();  
        }
        private void pictureBox_reminder_e1_MouseHover(object sender, EventArgs e)
        {

            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.pictureBox_reminder_e1, Properties.Resources.valueReminderOfPluse);
        }

        private void UpdateTextValue_speedTolerance(TextBox txBx, ref string errInfo, bool bOnlySecCheck)
        {
            errInfo = "";

            int tempValue = 0;
            if (bOnlySecCheck == false)   // not call this function during init or updatedata
            {
                if (txtBx_tolerance_e1e2.Text != "")
                {
                    tempValue = int.Parse(txtBx_tolerance_e1e2.Text);
                }
                // Empty text counts as 0 here. Unlike the encoder boxes, zero is a valid tolerance
                // and is stored.
                if (tempValue == m_nTolerance_speed) return;   // ignore error information, only when textbox changed do the job
                else
                {
                    // Writing the stored value back raises TextChanged. The nested call finds the
                    // value unchanged and returns.
                    if (txtBx_tolerance_e1e2.Text == "")   // prevent the empty value
                    {
                        txtBx_tolerance_e1e2.Text = m_nTolerance_speed.ToString();
                    }
                    else
                    {
                        m_nTolerance_speed = tempValue;
                    }
                }
            }

            if ((m_nTolerance_speed > MaxToleranceOfSpeeds) ||
                (m_nTolerance_speed < MinToleranceOfSpeeds))
            {
                m_bCorrect_value_tolerance = false;
                pictureBox_errorTip_tolerance.Visible = true;
                errInfo = "公差值必须在0%-50%之间。";   // 显示在弹出窗
            }
            else
            {
                m_bCorrect_value_tolerance = true;
                pictureBox_errorTip_tolerance.Visible = false;
            }
        }

        private void UpdateSpeedState()
        {
            textBox_minSpeed.Text = minSpeed.ToString();
            textBox_maxSpeed.Text = maxSpeed.ToString();

            CheckSpeedErrors();
        }

        /// <summary>
        /// Check the Limitation of minimum and maximum speed
        /// </summary>
        private void CheckSpeedErrors()
        {
            // The limits are symmetric and inclusive around zero. Example: encoder 1 at 200 pulses
            // over 10 gives 200000 * 10 / 200 = 10000, so a maximum speed of 20000 is then out of
            // limit.
            if ((minSpeed < (-m_nCriticalVelocity)) || (minSpeed > m_nCriticalVelocity))
            {
                MinSpeedOutOfLimit = true;
            }
            else
            {
                MinSpeedOutOfLimit = false;
            }
            if ((maxSpeed < (-m_nCriticalVelocity)) || (maxSpeed > m_nCriticalVelocity))
            {
                MaxSpeedOutOfLimit = true;
            }
            else
            {
                MaxSpeedOutOfLimit = false;
            }
            if (MinSpeed > MaxSpeed)
            {
                MinSpeedGreaterThanMaxSpeed = true;
            }
            else
            {
                MinSpeedGreaterThanMaxSpeed = false;
            }
            // Min greater than max marks both boxes, because neither value alone is at fault.
            if (MinSpeedOutOfLimit == true || MinSpeedGreaterThanMaxSpeed == true)
            {
                pictureBox_errorTip_minSpeed.Visible = true;
            }
            else
            {
                pictureBox_errorTip_minSpeed.Visible = false;
            }
            if (MaxSpeedOutOfLimit == true || MinSpeedGreaterThanMaxSpeed == true)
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
            // This reports focus only. A focused box counts as being edited even if its text has
            // not changed.
            if (textBox_encoder1_pulse.Focused || textBox_encoder1_route.Focused 
                || textBox_encoder2_pulse.Focused || textBox_encoder2_route.Focused 
                || txtBx_tolerance_e1e2.Focused
                || textBox_minSpeed.Focused || textBox_maxSpeed.Focused)
            {
                return true;
            }
            return false;
        }
    }
}
