/*
 * Keeps the settings of two encoders, a speed-ratio tolerance and a pair of speed limits in step
 * with the text boxes that show them. Text changes and Enter in the encoder and tolerance boxes
 * run UpdateTextValue_encoder or UpdateTextValue_speedTolerance. These store the parsed value,
 * recompute the pulses per unit of travel, mark out-of-range entries with error icons, and call
 * CalculateCriticalVelocity to derive a speed bound from the encoders still marked correct.
 * CheckSpeedErrors then tests the minimum and maximum speed against that bound and against each
 * other. Callers load values with InitData or ResetEncoder and learn of edits through the errInfo
 * events and LimitingSpeedChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using UIControls.Properties;

namespace UIControls
{
    public partial class EncoderNaturePanel : UserControl
    {
        /// <summary>
        /// Raised after Enter or Ctrl in an encoder or tolerance box; errInfo carries the range
        /// message, or is empty when the check passed or found the value unchanged.
        /// </summary>
        public delegate void OnSubEnterKeyDown(object sender, EventArgs e, string errInfo);
        /// <summary>
        /// Raised for an encoder box each time its text changes, because textBox_Leave is wired to
        /// TextChanged; errInfo is empty unless the pulses per unit of travel left the allowed
        /// range.
        /// </summary>
        public delegate void OnSubFocusLeave(object sender, EventArgs e, string errInfo);

        /// <summary>
        /// Raised when the tolerance box text changes, with the 0 to 50 message in errInfo when the
        /// stored tolerance is out of range.
        /// </summary>
        public delegate void OnSpeedToleranceChanged(object sender, EventArgs e, string errInfo);

        //使用事件机制的方法：
        public event OnSubEnterKeyDown onSubEnterKeyDown;
        /// <summary>
        /// Fires once per text change of any encoder box, including changes made in code by
        /// ResetEncoder and UpdateAllData.
        /// </summary>
        public event OnSubFocusLeave onSubFocusLeave;

        /// <summary>
        /// Fires on each text change of the tolerance box.
        /// </summary>
        public event OnSpeedToleranceChanged speedToleranceChanged;

        /// <summary>
        /// Raised whenever a minimum or maximum speed parses as an integer and has been stored and
        /// checked, whether from typing, Enter or text set by UpdateSpeedState and ResetEncoder.
        /// </summary>
        public event EventHandler LimitingSpeedChanged;
        /// <summary>
        /// Multiplied by a travel distance and divided by a pulse count in
        /// CalculateCriticalVelocity; with the defaults, 200000 × 10 / 100 gives the default
        /// critical velocity of 20000.
        /// </summary>
        const int FrequencyOfEncoder = 200000;  //编码器的采样频率。

        /// <summary>
        /// Inclusive lower bound for the tolerance; since the tolerance box only takes digits,
        /// typed values never fall below it.
        /// </summary>
        const int MinToleranceOfSpeeds = 0;
        /// <summary>
        /// Inclusive upper bound; 50 passes, 51 sets the tolerance error icon.
        /// </summary>
        const int MaxToleranceOfSpeeds = 50;
        int m_pinNum_e1;
        int m_pinNum_e2;

        public int PinNum_E1
        {
            set { m_pinNum_e1 = value; }
            get { return m_pinNum_e1; }
        }
        public int PinNum_E2
        {
            set { m_pinNum_e2 = value; }
            get { return m_pinNum_e2; }
        }

        /// <summary>
        /// The four pulse and route fields never hold zero or less when set through the text boxes
        /// or InitData, since those paths replace such input with the stored or default value.
        /// </summary>
        private int m_nPulseValue_e1 = 100;    //编码器1上的测地脉冲数。
        private int m_nRouteValue_e1 = 10;     //编码器1上的行程距离。
        private int m_nPulseValue_e2 = 100;    //编码器2上的测地脉冲数。
        private int m_nRouteValue_e2 = 10;     //编码器2上的行程距离。
        /// <summary>
        /// Recomputed by integer division in UpdateTextValue_encoder, so 105 pulses over 10 gives
        /// 10, not 10.5; values from the public setter are overwritten at the next check.
        /// </summary>
        private int m_nPulsePerRoute_e1 = 10;  //每单位行程上的脉冲数。
        private int m_nPulsePerRoute_e2 = 10;  //每单位行程上的脉冲数。

        /// <summary>
        /// Recomputing this leaves the speed limits as they are; CheckSpeedErrors checks them
        /// against the new value.
        /// </summary>
        private int m_nCriticalVelocity = 20000;   //临界速度。 

        /// <summary>
        /// Checked against MinToleranceOfSpeeds and MaxToleranceOfSpeeds; an out-of-range value is
        /// still stored and only flagged.
        /// </summary>
        private int m_nTolerance_speed = 25; //两机齿速度比误差范围

        /// <summary>
        /// Set by UpdateTextValue_encoder from the pulses-per-route range, and read by
        /// CalculateCriticalVelocity to decide which encoders bound the speed.
        /// </summary>
        private bool m_bCorrect_value_e1 = true;   //编码器1是否输入了合理值。
        private bool m_bCorrect_value_e2 = true;   //编码器2是否输入了合理值。
        /// <summary>
        /// Set only by UpdateTextValue_speedTolerance; nothing else shown here reads it.
        /// </summary>
        private bool m_bCorrect_value_tolerance = true; //速度误差范围是否输入了合理值

        /// <summary>
        /// Speed limits typed by the user, signed; defaults of -20000 and 20000 match the default
        /// critical velocity.
        /// </summary>
        private int minSpeed;
        private int maxSpeed;
        public int PulseValue_E1
        {
            set { m_nPulseValue_e1 = value; }
            get { return m_nPulseValue_e1; }
        }
        public int RouteValue_E1
        {
            set { m_nRouteValue_e1 = value; }
            get { return m_nRouteValue_e1; }
        }

        public int PulseValue_E2
        {
            set { m_nPulseValue_e2 = value; }
            get { return m_nPulseValue_e2; }
        }
        public int RouteValue_E2
        {
            set { m_nRouteValue_e2 = value; }
            get { return m_nRouteValue_e2; }
        }
        public int PulsePerRoute_E1
        {
            set { m_nPulsePerRoute_e1 = value; }
            get { return m_nPulsePerRoute_e1; }
        }

        public int PulsePerRoute_E2
        {
            set { m_nPulsePerRoute_e2 = value; }
            get { return m_nPulsePerRoute_e2; }
        }


        public int CriticalVelocity
        {
            set { m_nCriticalVelocity = value; } 
            get { return m_nCriticalVelocity; } 
        }

        public bool BeCorrectValueE1 { set { m_bCorrect_value_e1 = value; } get { return m_bCorrect_value_e1; } }
        public bool BeCorrectValueE2 { set { m_bCorrect_value_e2 = value; } get { return m_bCorrect_value_e2; } }
        public bool BeCorrect_value_tolerance { set { m_bCorrect_value_tolerance = value; } get { return m_bCorrect_value_tolerance; } }

        /// <summary>
        /// Setting this skips the range check; the flag and icon follow only after the next
        /// UpdateTextValue_speedTolerance.
        /// </summary>
        public int Tolerance_speed { set { m_nTolerance_speed = value; } get { return m_nTolerance_speed; } }

        public int MinSpeed { get => minSpeed; set => minSpeed = value; }
        public int MaxSpeed { get => maxSpeed; set => maxSpeed = value; }
        /// <summary>
        /// These three flags are recomputed on every CheckSpeedErrors call, so a value written
        /// through a setter lasts only until the next check.
        /// </summary>
        public bool MinSpeedOutOfLimit { get => minSpeedOutOfLimit; set => minSpeedOutOfLimit = value; }
        public bool MaxSpeedOutOfLimit { get => maxSpeedOutOfLimit; set => maxSpeedOutOfLimit = value; }
        public bool MinSpeedGreaterThanMaxSpeed { get => minSpeedGreaterThanMaxSpeed; set => minSpeedGreaterThanMaxSpeed = value; }

        private bool minSpeedOutOfLimit = false;
        private bool maxSpeedOutOfLimit = false;
        private bool minSpeedGreaterThanMaxSpeed = false;

        /// <summary>
        /// Sets defaults that match the field initializers, then wires the shared handlers to every
        /// input box.
        /// </summary>
        public EncoderNaturePanel()
        {
            // Must run first: it creates every control the handler wiring below refers to.
            InitializeComponent();

            m_nPulseValue_e1 = 100;
            m_nRouteValue_e1 = 10;
            m_nPulseValue_e2 = 100;
            m_nRouteValue_e2 = 10;
            m_nPulsePerRoute_e1 = 10;
            m_nPulsePerRoute_e2 = 10;
            m_nCriticalVelocity = 20000;

            m_nTolerance_speed = 25; 
            m_bCorrect_value_e1 = true;
            m_bCorrect_value_e2 = true;
            m_bCorrect_value_tolerance = true;

            // Text boxes are not filled here; EncoderNaturePanel_Load writes the speed limits, and
            // the encoder boxes show whatever the designer resources hold until InitData or
            // ResetEncoder runs.
            minSpeed = -20000;
            maxSpeed = 20000;
            MinSpeedOutOfLimit = false;
            MaxSpeedOutOfLimit = false;
            MinSpeedGreaterThanMaxSpeed = false;

            //文本框鼠标事件：右键
            textBox_encoder1_pulse.MouseDown += new MouseEventHandler(this.textBox_MouseDown);
            textBox_encoder1_route.MouseDown += new MouseEventHandler(this.textBox_MouseDown);
            textBox_encoder2_pulse.MouseDown += new MouseEventHandler(this.textBox_MouseDown);
            textBox_encoder2_route.MouseDown += new MouseEventHandler(this.textBox_MouseDown);
            txtBx_tolerance_e1e2.MouseDown += new MouseEventHandler(this.textBox_MouseDown);
            

            //文本框键盘事件：回车时检查输入的值。
            textBox_encoder1_pulse.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
            textBox_encoder1_route.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
            textBox_encoder2_pulse.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
            textBox_encoder2_route.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
            txtBx_tolerance_e1e2.KeyDown += new KeyEventHandler(this.textBox_KeyDown);

            //文本框事件：文本改变时检查输入的值。
            textBox_encoder1_pulse.TextChanged += new EventHandler(this.textBox_Leave);
            textBox_encoder1_route.TextChanged += new EventHandler(this.textBox_Leave);
            textBox_encoder2_pulse.TextChanged += new EventHandler(this.textBox_Leave);
            textBox_encoder2_route.TextChanged += new EventHandler(this.textBox_Leave);
            txtBx_tolerance_e1e2.TextChanged += new EventHandler(this.textBox_Leave);

            //文本框键盘事件：只允许输入数字或控制按键。
            textBox_encoder1_pulse.KeyPress += new KeyPressEventHandler(this.txtNumber_KeyPress);
            textBox_encoder1_route.KeyPress += new KeyPressEventHandler(this.txtNumber_KeyPress);
            textBox_encoder2_pulse.KeyPress += new KeyPressEventHandler(this.txtNumber_KeyPress);
            textBox_encoder2_route.KeyPress += new KeyPressEventHandler(this.txtNumber_KeyPress);
            txtBx_tolerance_e1e2.KeyPress += new KeyPressEventHandler(this.txtNumber_KeyPress);

            //文本框键盘事件：粘贴时只接受有效的数值。
            textBox_encoder1_pulse.KeyUp += new KeyEventHandler(this.txtNumber_KeyUp);
            textBox_encoder1_route.KeyUp += new KeyEventHandler(this.txtNumber_KeyUp);
            textBox_encoder2_pulse.KeyUp += new KeyEventHandler(this.txtNumber_KeyUp);
            textBox_encoder2_route.KeyUp += new KeyEventHandler(this.txtNumber_KeyUp);
            txtBx_tolerance_e1e2.KeyUp += new KeyEventHandler(this.txtNumber_KeyUp);

            // Clicking blank space in the group box, like the outer panel, pulls focus out of the
            // text boxes.
            groupBox_encoder_couple.MouseDown += new MouseEventHandler(this.panel_main_MouseDown);

            //速度限制文本框：只允许输入数字和“-”，文本改变或回车时检查速度限制。
            textBox_minSpeed.KeyPress += new KeyPressEventHandler(this.Speed_KeyPress);
            textBox_maxSpeed.KeyPress += new KeyPressEventHandler(this.Speed_KeyPress);
            textBox_minSpeed.TextChanged += new EventHandler(this.Speed_Leave);
            textBox_maxSpeed.TextChanged += new EventHandler(this.Speed_Leave);
            textBox_minSpeed.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
            textBox_maxSpeed.KeyDown += new KeyEventHandler(this.textBox_KeyDown);

            //Mono 的文本框自带菜单，它盖过 contextMenuStrip_right，其粘贴不经检查。
            foreach (TextBox txtBx in new TextBox[] { textBox_encoder1_pulse, textBox_encoder1_route, textBox_encoder2_pulse,
                textBox_encoder2_route, txtBx_tolerance_e1e2, textBox_minSpeed, textBox_maxSpeed })
                txtBx.ContextMenu = null;
        }

        private void EncoderNaturePanel_Load(object sender, EventArgs e)
        {
            // Writes the default speed limits into their boxes and sets the speed error icons for
            // the current critical velocity.
            UpdateSpeedState();
        }

        /// <summary>
        /// Sets only the first caption of each encoder; a later AppLang reapplies resources to
        /// these labels, which can replace the text if the resources carry one.
        /// </summary>
        public void SetEncoderInfo( string sEncoder1, string sEncoder2 )
        {
            label_encoder1_desc1.Text = sEncoder1;
            label_encoder2_desc1.Text = sEncoder2;
        }

        //复位后显示缺省值。
        public void ResetEncoder()
        {
            // Fields are reset before the boxes are written, so the TextChanged check each
            // assignment triggers finds the value unchanged and returns early; that is why the
            // error icons are hidden by hand below.
            m_nPulseValue_e1 = 100;
            m_nRouteValue_e1 = 10;
            m_nPulseValue_e2 = 100;
            m_nRouteValue_e2 = 10;
            // Set directly rather than recomputed: 200000 × 10 / 100 from the default route and
            // pulse counts gives this same value.
            m_nCriticalVelocity = 20000;
            m_nTolerance_speed = 25;
            m_bCorrect_value_e1 = true;
            m_bCorrect_value_e2 = true;
            m_bCorrect_value_tolerance = true;
            m_nPulsePerRoute_e1 = 10;
            m_nPulsePerRoute_e2 = 10;

            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
            txtBx_tolerance_e1e2.Text = m_nTolerance_speed.ToString();
            pictureBox_errorTip1.Visible = false;
            pictureBox_errorTip2.Visible = false;
            pictureBox_errorTip3.Visible = false;
            pictureBox_errorTip4.Visible = false;
            pictureBox_errorTip_tolerance.Visible = false;

            minSpeed = -20000;
            maxSpeed = 20000;
            MinSpeedOutOfLimit = false;
            MaxSpeedOutOfLimit = false;
            MinSpeedGreaterThanMaxSpeed = false;
            // Each assignment fires Speed_Leave through TextChanged, which reruns CheckSpeedErrors
            // with the reset fields and raises LimitingSpeedChanged.
            textBox_maxSpeed.Text = maxSpeed.ToString();
            textBox_minSpeed.Text = minSpeed.ToString();
            pictureBox_errorTip_minSpeed.Visible = false;
            pictureBox_errorTip_maxSpeed.Visible = false;
        }

        //重新初始化用户界面上的各项数值。
        public void InitData(int e1Pulse, int e1Route, int e2Pulse, int e2Route, int speedTolerance, int speedMin, int speedMax)
        {
            // Zero or negative pulse and route counts fall back to the defaults 100 and 10; a
            // tolerance of zero is kept, only a negative one falls back to 25.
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
            if( speedTolerance < 0 )
            {
                m_nTolerance_speed = 25;
            }
            else
            {
                m_nTolerance_speed = speedTolerance;
            }

            // Speed limits are taken without any check here; UpdateAllData later marks them
            // against the new critical velocity.
            minSpeed = speedMin;
            maxSpeed = speedMax;

            UpdateAllData();

        }

        //更新所有文本框中的数据。
        public void UpdateAllData()
        {
            // Because the fields already hold the new values, the TextChanged pass each assignment
            // triggers returns early without recomputing, though it still raises onSubFocusLeave
            // or speedToleranceChanged with an empty errInfo.
            textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
            textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
            textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
            textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
            txtBx_tolerance_e1e2.Text = m_nTolerance_speed.ToString();

            // Errors are shown through icons here; the messages written into this variable are
            // discarded.
            string dummy = "";
            // Passing true skips reading the box and reruns the range check on the stored values;
            // one call per encoder is needed because each call sets only the icons and validity
            // flag of the encoder its tag names.
            UpdateTextValue_encoder(textBox_encoder1_pulse, (string)textBox_encoder1_pulse.Tag, ref dummy, true);
            UpdateTextValue_encoder(textBox_encoder2_pulse, (string)textBox_encoder2_pulse.Tag, ref dummy, true);
            UpdateTextValue_speedTolerance(txtBx_tolerance_e1e2, ref dummy, true);

            // Each encoder check above already ended in CalculateCriticalVelocity. So this shows
            // the speedMin and speedMax handed to InitData and checks them against the fresh
            // critical velocity.
            UpdateSpeedState();
        }


        /// <summary>
        /// Lets digits and backspace (code 8) through and drops every other character, including
        /// '-', so encoder and tolerance entries cannot be negative from the keyboard.
        /// </summary>
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void Speed_KeyPress(object sender, KeyPressEventArgs e )
        {
            // The minus sign is accepted anywhere in the text; Speed_Leave ignores any text that
            // does not parse.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar!='-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Performs a checked paste for encoder and tolerance boxes after textBox_KeyDown has
        /// stopped the box's own paste.
        /// </summary>
        private void txtNumber_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.V | Keys.Control))
            {
                if (Clipboard.ContainsText())
                {
                    try
                    {
                        // The result is thrown away; the call only throws on non-numeric clipboard
                        // text, which sends control to the catch with nothing inserted.
                        Convert.ToInt64(Clipboard.GetText());
                        // The pasted text is cut before it goes in, so the box holds 9 characters at
                        // most (under Mono, SelectedText ignores MaxLength). 999999999 still fits
                        // below int.MaxValue (2147483647). The text the box will hold must parse too:
                        // a signed number pasted after digits would not, and would only fail inside
                        // the TextChanged check, where the exception is dropped with the text in.
                        string sPaste = Clipboard.GetText().Trim();
                        // Room equals 9 minus the current length plus the selected length. With
                        // "1234" and one character selected, room is 9 − 4 + 1 = 6, so a pasted
                        // "12345678" becomes "123456". A box already longer than 9 characters
                        // gives a negative length, Substring throws, and the paste is dropped.
                        sPaste = sPaste.Substring(0, Math.Min(sPaste.Length, 9 - ((TextBox)sender).TextLength + ((TextBox)sender).SelectionLength));
                        int.Parse(((TextBox)sender).Text.Remove(((TextBox)sender).SelectionStart, ((TextBox)sender).SelectionLength).Insert(((TextBox)sender).SelectionStart, sPaste));
                        ((TextBox)sender).SelectedText = sPaste;
                    }
                    catch (Exception)
                    {
                        // The text box keeps its previous text; no TextChanged check runs.
                        e.Handled = true; 
                    }
                }
            }
        }


        /// <summary>
        /// Remembered on right-click so the menu handler can still find its target when
        /// SourceControl is missing.
        /// </summary>
        private TextBox txt_rightClicked = null;    //弹出右键菜单的文本框。

        //文本框右键操作（粘贴、复制）
        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens the menu at the click point within the box; left and middle clicks are left to
            // the box.
            if (e.Button == MouseButtons.Right)
            {
                txt_rightClicked = (TextBox)sender;
                contextMenuStrip_right.Show((Control)sender, new Point(e.X, e.Y));  
            }
        }
        /// <summary>
        /// Copies or pastes through the right-click menu, applying the same numeric and 9-character
        /// checks as the Ctrl+V path in txtNumber_KeyUp.
        /// </summary>
        private void contextMenuStrip_right_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (contextMenuStrip_right == null)
                return;
            if (contextMenuStrip_right.Items.Count <= 0)
                return;

            TextBox txt_current = null;
            if (contextMenuStrip_right.SourceControl != null)
            {
                // A menu opened over something other than a text box does nothing.
                if (contextMenuStrip_right.SourceControl.GetType() != typeof(TextBox))
                    return;
                txt_current = (TextBox)contextMenuStrip_right.SourceControl;
            }
            else if (txt_rightClicked != null)
            {
                // Mono 下 Show(控件, 位置) 弹出的菜单没有 SourceControl，改用右键点中的文本框。
                txt_current = txt_rightClicked;
            }
            else
            {
                return;
            }

            // Items are matched by their displayed caption, so an item whose text differs from
            // both captions below falls through to default and has no effect.
            switch (e.ClickedItem.Text)
            {
                case "粘贴":
                    if (Clipboard.ContainsText())
                    {
                        try
                        {
                            // As in txtNumber_KeyUp, this only throws for clipboard text that is
                            // not an integer; a leading '-' passes, which matters for the speed
                            // boxes.
                            Convert.ToInt64(Clipboard.GetText());
                            string sPaste = Clipboard.GetText().Trim();
                            sPaste = sPaste.Substring(0, Math.Min(sPaste.Length, 9 - txt_current.TextLength + txt_current.SelectionLength));
                            // Parses the text the box would hold after the paste; a failure leaves
                            // the box untouched.
                            int.Parse(txt_current.Text.Remove(txt_current.SelectionStart, txt_current.SelectionLength).Insert(txt_current.SelectionStart, sPaste));
                            // Replacing the selection fires TextChanged, so the usual value check
                            // runs on the pasted result.
                            txt_current.SelectedText = sPaste;
                        }
                        catch (Exception)
                        {
                            return; 
                        }
                    }
                    break;
                case "复制":
                    // An empty selection leaves the clipboard unchanged.
                    if (txt_current.SelectedText != "")
                        Clipboard.SetDataObject(txt_current.SelectedText);
                    break;

                default:
                    break;
            }
        }

        //非文本框区域的鼠标操作（离开文本框）
        private void panel_main_MouseDown(object sender, MouseEventArgs e)
        {
            // Taking focus away from the boxes is the only effect; values are checked on each text
            // change anyway.
            panel_main_single.Focus();
        }

        //文本框失去焦点，判断是否输入了有效的值。
        private void textBox_Leave(object sender, EventArgs e)
        {
            // Dispatches on the Tag the designer gave each box: the tolerance box goes to its own
            // check, every other tag to the encoder check.
            if (!(sender is TextBox)) return;

            TextBox txtBx = null;
            txtBx = sender as TextBox;

            string errInfo = "";
            string attrTag = (string)txtBx.Tag;
            if( attrTag == "speedTolerance" )
            {
                UpdateTextValue_speedTolerance(txtBx, ref errInfo, false);
                if (speedToleranceChanged != null)
                    speedToleranceChanged(sender, new EventArgs(), errInfo);
            }
            else
            {
                UpdateTextValue_encoder(txtBx, attrTag, ref errInfo, false);
                if (onSubFocusLeave != null)
                    onSubFocusLeave(sender, new EventArgs(), errInfo);
            }
        }

        /// <summary>
        /// Same body as textBox_Leave, repeated for the validation events.
        /// </summary>
        private void textBox_Validated(object sender, EventArgs e)
        {
            if (!(sender is TextBox)) return;

            TextBox txtBx = null;
            txtBx = sender as TextBox;

            string errInfo = "";
            string attrTag = (string)txtBx.Tag;
            if (attrTag == "speedTolerance")
            {
                UpdateTextValue_speedTolerance(txtBx, ref errInfo, false);
                if (speedToleranceChanged != null)
                    speedToleranceChanged(sender, new EventArgs(), errInfo);
            }
            else
            {
                UpdateTextValue_encoder(txtBx, attrTag, ref errInfo, false);
                if (onSubFocusLeave != null)
                    onSubFocusLeave(sender, new EventArgs(), errInfo);
            }
        }

        private void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is TextBox)) return;

            TextBox txtBx = null;
            txtBx = sender as TextBox;

            string errInfo = "";
            string attrTag = (string)txtBx.Tag;
            if (attrTag == "speedTolerance")
            {
                UpdateTextValue_speedTolerance(txtBx, ref errInfo, false);
                if (speedToleranceChanged != null)
                    speedToleranceChanged(sender, new EventArgs(), errInfo);
            }
            else
            {
                UpdateTextValue_encoder(txtBx, attrTag, ref errInfo, false);
                if (onSubFocusLeave != null)
                    onSubFocusLeave(sender, new EventArgs(), errInfo);
            }
        }

        /// <summary>
        /// Wired to TextChanged of both speed boxes, so every edit that leaves a valid integer
        /// stores the limit, rechecks errors and notifies listeners.
        /// </summary>
        private void Speed_Leave(object sender, EventArgs e )
        {
            TextBox txtBx = null;
            txtBx = sender as TextBox;
            int speedValue;
            // Unparsable text leaves the stored limit as it was and raises no event.
            if (!int.TryParse(txtBx.Text, out speedValue)) return;   // e.g. empty or only '-' while typing

            string textBoxTag = (string)txtBx.Tag;
            // Any tag other than "minSpeed" updates the maximum.
            if (textBoxTag == "minSpeed")
            {
                MinSpeed = speedValue;
            }
            else
            {
                MaxSpeed = speedValue;
            }

            CheckSpeedErrors();

            if(LimitingSpeedChanged != null)
            {
                LimitingSpeedChanged(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Not wired to any event.
        /// </summary>
        private void textBox_MouseLeave(object sender, EventArgs e)
        {
            // Checks an encoder or tolerance box only while it still has focus, then notifies as
            // textBox_Leave does.
            TextBox txBx = null;
            txBx = sender as TextBox;
            if (txBx == null) return;

            if (!(txBx.Focused)) return;

            string errInfo = "";
            string sTag = (string)txBx.Tag;

            if (sTag == "speedTolerance")
            {
                UpdateTextValue_speedTolerance(txBx, ref errInfo, false);
                if (speedToleranceChanged != null)
                {
                    speedToleranceChanged(sender, new EventArgs(), errInfo);
                }
            }
            else
            {
                UpdateTextValue_encoder(txBx, sTag, ref errInfo, false);
                if (onSubFocusLeave != null)
                {
                    onSubFocusLeave(sender, new EventArgs(), errInfo);
                }
            }
        }

        /// <summary>
        /// Not wired to any event.
        /// </summary>
        private void Speed_MouseLeave(object sender, EventArgs e)
        {
            TextBox txBx = null;
            txBx = sender as TextBox;
            // A null sender or text that does not parse throws here, since Speed_Leave's TryParse
            // guard is not repeated.
            string sTag = (string)txBx.Tag;

            if (txBx.Focused)
            {
                if (sTag == "minSpeed")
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
        //回车键被按下时，检查输入的值的有效性。
        //同时更新其他控件的对应数值。
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles both the paste keys and the explicit check on Enter or Ctrl.
            if (!(sender is TextBox)) return;
            // Mono 的文本框在 Ctrl+V 或 Shift+Insert 按下时就粘贴。编码器和公差文本框不这样粘贴：Ctrl+V 只走 txtNumber_KeyUp 中检查过的粘贴。
            if ((e.KeyData == (Keys.V | Keys.Control) || e.KeyData == (Keys.Insert | Keys.Shift)) && sender != textBox_minSpeed && sender != textBox_maxSpeed)
                e.SuppressKeyPress = true;
            // Ctrl alone also triggers the check. Because TextChanged already stored the value,
            // the encoder and tolerance checks usually find it unchanged and return early; errInfo
            // then stays empty even if an error icon is showing. Example: typing 95 with route 10
            // sets the icon and passes the message through onSubFocusLeave, while a later Enter
            // passes an empty errInfo.
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Return)
            {
                TextBox txtBx = null;
                txtBx = sender as TextBox;

                string errInfo = "";
                string attrTag = (string)txtBx.Tag;
                if( attrTag == "speedTolerance" )
                {
                    UpdateTextValue_speedTolerance(txtBx, ref errInfo, false);
                    if (onSubEnterKeyDown != null)
                        onSubEnterKeyDown(sender, new EventArgs(), errInfo);
                }
                else if(attrTag == "minSpeed")
                {
                    int speedValue;
                    // The box is read by name rather than through sender; text that does not parse
                    // leaves the limit as it was and raises no event.
                    if (!int.TryParse(textBox_minSpeed.Text, out speedValue)) return;
                    MinSpeed = speedValue;
                    CheckSpeedErrors();

                    if (LimitingSpeedChanged != null)
                    {
                        LimitingSpeedChanged(sender, new EventArgs());
                    }
                }
                else if( attrTag == "maxSpeed")
                {
                    int speedValue;
                    if (!int.TryParse(textBox_maxSpeed.Text, out speedValue)) return;
                    MaxSpeed = speedValue;
                    CheckSpeedErrors();

                    if (LimitingSpeedChanged != null)
                    {
                        LimitingSpeedChanged(sender, new EventArgs());
                    }
                }
                else
                {
                    UpdateTextValue_encoder(txtBx, attrTag, ref errInfo, false);
                    if (onSubEnterKeyDown != null)
                        onSubEnterKeyDown(sender, new EventArgs(), errInfo);
                }
            }
        }

        //检查文本框的输入，根据输入的值更新：每单位行程上的脉冲数、临界速度、各个编码器的输入值是否有效等。
        private bool UpdateTextValue_encoder(TextBox txtBx, string tag,  ref string errInfo, bool bOnlySecCheck )
        {
            // Returns false only when the typed value equals the stored one, in which case nothing
            // is rechecked; otherwise true.
            errInfo = "";

            int newValue = 0;
            // Only the box named by tag is read; txtBx is used later just to pick which encoder's
            // icons to set.
            if (!bOnlySecCheck) //如果需要チェック第一条件（是否合格）。
            {
                if (tag == "encoder1_pulse")
                {
                    if (textBox_encoder1_pulse.Text != "")
                        newValue = int.Parse(textBox_encoder1_pulse.Text);
                    if (newValue == m_nPulseValue_e1)
                        return false;
                    // Empty or zero text writes the stored value back into the box; that write
                    // fires TextChanged again, and the nested call returns early because the value
                    // now matches. A non-zero entry is stored even if it later fails the range
                    // check.
                    if(textBox_encoder1_pulse.Text == "" || newValue == 0 )
                        textBox_encoder1_pulse.Text = m_nPulseValue_e1.ToString();
                    else
                        m_nPulseValue_e1 = newValue;
                }
                else if (tag == "encoder1_route")
                {
                    if (textBox_encoder1_route.Text != "")
                        newValue = int.Parse(textBox_encoder1_route.Text);
                    if( newValue == m_nRouteValue_e1 )
                        return false;
                    if(textBox_encoder1_route.Text == "" || newValue == 0 )
                        textBox_encoder1_route.Text = m_nRouteValue_e1.ToString();
                    else
                        m_nRouteValue_e1 = newValue;
                }
                else if (tag == "encoder2_pulse")
                {
                    if (textBox_encoder2_pulse.Text != "")
                        newValue = int.Parse(textBox_encoder2_pulse.Text);
                    if (newValue == m_nPulseValue_e2)
                        return false;
                    if (textBox_encoder2_pulse.Text == "" || newValue == 0 )
                        textBox_encoder2_pulse.Text = m_nPulseValue_e2.ToString();
                    else
                        m_nPulseValue_e2 = newValue;
                }
                else if (tag == "encoder2_route")
                {
                    if (textBox_encoder2_route.Text != "")
                        newValue = int.Parse(textBox_encoder2_route.Text);
                    if (newValue == m_nRouteValue_e2)
                        return false;
                    if (textBox_encoder2_route.Text == "" || newValue == 0 )
                        textBox_encoder2_route.Text = m_nRouteValue_e2.ToString();
                    else
                        m_nRouteValue_e2 = newValue;
                }
            }

            // Both ratios are recomputed whichever box changed. Integer division: 1005 / 10 = 100
            // passes, 1010 / 10 = 101 fails, 95 / 10 = 9 fails.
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

            if ("encoder1_pulse" == (string)txtBx.Tag || "encoder1_route" == (string)txtBx.Tag)
            {
                // Valid pulses per route are 10 through 100 inclusive. The pulse and route icons
                // of this encoder both show, since either value may be the one to change.
                if (m_nPulsePerRoute_e1 > 100 || m_nPulsePerRoute_e1 < 10)
                {
                    m_bCorrect_value_e1 = false;
                    pictureBox_errorTip1.Visible = true;
                    pictureBox_errorTip2.Visible = true;
                    errInfo = "编码器1的值（每cm行程的脉冲数）必须介于100和1000之间。";
                }
                else
                {
                    m_bCorrect_value_e1 = true;
                    pictureBox_errorTip1.Visible = false;
                    pictureBox_errorTip2.Visible = false;
                }
            }
            else if ("encoder2_pulse" == (string)txtBx.Tag || "encoder2_route" == (string)txtBx.Tag)
            {
                if (m_nPulsePerRoute_e2 > 100 || m_nPulsePerRoute_e2 < 10)
                {
                    m_bCorrect_value_e2 = false;
                    pictureBox_errorTip3.Visible = true;
                    pictureBox_errorTip4.Visible = true;
                    errInfo = "编码器2的值（每cm行程的脉冲数）必须介于100和1000之间。";
                }
                else
                {
                    m_bCorrect_value_e2 = true;
                    pictureBox_errorTip3.Visible = false;
                    pictureBox_errorTip4.Visible = false;
                }
            }

            // Runs even when the range check failed, so an invalid encoder drops out of the bound
            // right away.
            CalculateCriticalVelocity();

            // In UpdateAllData the speed check is left to UpdateSpeedState, which runs after both
            // encoders are rechecked.
            if (bOnlySecCheck == false)
                CheckSpeedErrors();   // Check Error in textbox change

            return true;
        }


        //计算临界速度值。
        private void CalculateCriticalVelocity()
        {
            // Each term is FrequencyOfEncoder × route / pulse computed in long, because 200000 ×
            // route overflows int once route exceeds 10737. Only encoders flagged correct count,
            // and the lower of two wins: e1 100/10 gives 20000, e2 500/10 gives 4000, so the bound
            // is 4000. With neither correct the default 20000 is used. Relies on the pulse count
            // of each correct encoder being non-zero.
            long lCalc = 0;
            if (m_bCorrect_value_e1)
            {
                if (m_bCorrect_value_e2)
                {
                    // With a valid ratio, pulses are at least 10 × route and under 101 × route, so
                    // each term lies between about 1980 and 20000 and the int cast cannot
                    // overflow.
                    lCalc = (long)FrequencyOfEncoder * m_nRouteValue_e1;
                    int v1 = (int)(lCalc / m_nPulseValue_e1);
                    lCalc = (long)FrequencyOfEncoder * m_nRouteValue_e2;
                    int v2 = (int)(lCalc / m_nPulseValue_e2);
                    m_nCriticalVelocity = v1 >= v2 ? v2 : v1;
                }
                else
                {
                    lCalc = (long)FrequencyOfEncoder * m_nRouteValue_e1;
                    m_nCriticalVelocity = (int)(lCalc / m_nPulseValue_e1);
                }
            }
            else
            {
                if (m_bCorrect_value_e2)
                {
                    lCalc = (long)FrequencyOfEncoder * m_nRouteValue_e2;
                    m_nCriticalVelocity = (int)(lCalc / m_nPulseValue_e2);
                }
                else
                {
                    m_nCriticalVelocity = 20000;
                }
            }
        }

        //更改语言。
        public void AppLang(string lang, System.ComponentModel.ComponentResourceManager resources1)
        {
            // ApplyResources below reads the current UI culture, so it must be set first.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);

            //加载资源文件
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EncoderNaturePanel));

            //按窗体和控件的Name属性使用资源
            resources.ApplyResources(panel_main_single, "panel_main_single");
            // Reapplying resources can reset properties the designer localized, such as captions
            // and text, for each named control.
            resources.ApplyResources(groupBox_encoder_couple, "groupBox_encoder_couple");
            resources.ApplyResources(label_maxSpeed_desc, "label_maxSpeed_desc");
            resources.ApplyResources(textBox_maxSpeed, "textBox_maxSpeed");
            resources.ApplyResources(label_minSpeed_desc, "label_minSpeed_desc");
            resources.ApplyResources(textBox_minSpeed, "textBox_minSpeed");
            resources.ApplyResources(label_speedRange, "label_speedRange");
            resources.ApplyResources(label_caption, "label_caption");
            resources.ApplyResources(label_encoder1_desc1, "label_encoder1_desc1");
            resources.ApplyResources(label_encoder1_desc2, "label_encoder1_desc2");
            resources.ApplyResources(label_encoder1_desc3, "label_encoder1_desc3");
            resources.ApplyResources(label_encoder1_desc4, "label_encoder1_desc4");
            resources.ApplyResources(label_encoder2_desc1, "label_encoder2_desc1");
            resources.ApplyResources(label_encoder2_desc2, "label_encoder2_desc2");
            resources.ApplyResources(label_encoder2_desc4, "label_encoder2_desc4");
            resources.ApplyResources(label_encoder2_desc3, "label_encoder2_desc3");
            resources.ApplyResources(lbl_tolerance_e1e2, "lbl_tolerance_e1e2");
            resources.ApplyResources(lbl_unit_tolerance_e1e2, "lbl_unit_tolerance_e1e2");
            resources.ApplyResources(textBox_encoder1_pulse, "textBox_encoder1_pulse");
            resources.ApplyResources(textBox_encoder1_route, "textBox_encoder1_route");
            resources.ApplyResources(textBox_encoder2_pulse, "textBox_encoder2_pulse");
            resources.ApplyResources(textBox_encoder2_route, "textBox_encoder2_route");
            resources.ApplyResources(txtBx_tolerance_e1e2, "txtBx_tolerance_e1e2");

            resources.ApplyResources(contextMenuStrip_right, "contextMenuStrip_right");
            resources.ApplyResources(toolStripMenuItem_copy, "toolStripMenuItem_copy");
            resources.ApplyResources(toolStripMenuItem_paste, "toolStripMenuItem_paste");

            resources.ApplyResources(pictureBox_errorTip1, "pictureBox_errorTip1");
            resources.ApplyResources(pictureBox_errorTip2, "pictureBox_errorTip2");
            resources.ApplyResources(pictureBox_errorTip3, "pictureBox_errorTip3");
            resources.ApplyResources(pictureBox_errorTip4, "pictureBox_errorTip4");
            resources.ApplyResources(pictureBox_arrow, "pictureBox_arrow");
            resources.ApplyResources(pictureBox_reminder_e1, "pictureBox_reminder_e1");
            resources.ApplyResources(pictureBox_errorTip_tolerance, "pictureBox_errorTip_tolerance");

            // Repaints the invalidated areas at once instead of waiting for the next paint.
            Update(); //刷新窗口
        }

        /// <summary>
        /// Created on first hover and added to components, so Dispose releases it with the control.
        /// </summary>
        private ToolTip toolTip_reminder = null;    //提示图标的工具提示，悬停时复用。
        private void pictureBox_reminder_e1_MouseHover(object sender, EventArgs e)
        {
            // Reusing one ToolTip avoids creating a new one on every hover.
            ToolTip toolTip = toolTip_reminder ?? (toolTip_reminder = new ToolTip(components));
            toolTip.SetToolTip(pictureBox_reminder_e1, Resources.valueReminderOfPluse);
        }

        // 更新公差值文本框中的数字
        private void UpdateTextValue_speedTolerance(TextBox txBx, ref string errInfo, bool bOnlySecCheck )
        {
            // Reads the tolerance box itself, not txBx. Empty text restores the stored value; zero
            // is accepted, unlike in the encoder check.
            errInfo = "";

            int newValue = 0;
            if (!bOnlySecCheck)
            {
                if (txtBx_tolerance_e1e2.Text != "")
                    newValue = int.Parse(txtBx_tolerance_e1e2.Text);
                // An unchanged value returns before the range check, leaving the flag, icon and
                // errInfo as they were.
                if( newValue == m_nTolerance_speed )
                    return;
                if(txtBx_tolerance_e1e2.Text == "" )
                    txtBx_tolerance_e1e2.Text = m_nTolerance_speed.ToString();
                else
                    m_nTolerance_speed = newValue;
            }

            // Example: 60 fails, 50 and 0 pass.
            if ( m_nTolerance_speed > MaxToleranceOfSpeeds || m_nTolerance_speed < MinToleranceOfSpeeds )
            {
                m_bCorrect_value_tolerance = false;
                pictureBox_errorTip_tolerance.Visible = true;
                errInfo = "公差值必须在0%-50%之间。";
            }
            else
            {
                m_bCorrect_value_tolerance = true;
                pictureBox_errorTip_tolerance.Visible = false;
            }
        }

        //在UI中，更新所有界面的速度显示（最小运动速度或最大运动速度）
        private void UpdateSpeedState()
        {
            // Writing the texts fires Speed_Leave when they differ from what the boxes show; the
            // explicit call below covers the case where the text is unchanged and no TextChanged
            // fires.
            textBox_minSpeed.Text = minSpeed.ToString();
            textBox_maxSpeed.Text = maxSpeed.ToString();

            CheckSpeedErrors();
        }

        //检查速度限制中的错误
        private void CheckSpeedErrors()
        {
            //如果用户输入了大于临界值的速度值，显示错误定位图标
            if (MinSpeed < -m_nCriticalVelocity || MinSpeed > m_nCriticalVelocity)
            {
                // Bounds are inclusive and symmetric around zero. With a critical velocity of
                // 4000, -4000 passes and -4001 is flagged.
                MinSpeedOutOfLimit = true;
            }
            else
            {
                MinSpeedOutOfLimit = false;
            }

            if (MaxSpeed < -m_nCriticalVelocity || MaxSpeed > m_nCriticalVelocity)
            {
                MaxSpeedOutOfLimit = true;
            }
            else
            {
                MaxSpeedOutOfLimit = false;
            }

            // An inverted pair marks both icons. The values are only flagged, never changed:
            // MinSpeed 3000 and MaxSpeed 1000 stay as typed.
            if(MinSpeed > MaxSpeed)
            {
                MinSpeedGreaterThanMaxSpeed = true;
            }
            else
            {
                MinSpeedGreaterThanMaxSpeed = false;
            }

            if(MinSpeedOutOfLimit||MinSpeedGreaterThanMaxSpeed)
            {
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

        /// <summary>
        /// Lets a caller know an entry may still be in progress in one of the seven input boxes.
        /// </summary>
        public bool IsTextBoxEdited()
        {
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
