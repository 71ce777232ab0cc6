/*
 * Edits one speed-range condition as a row: a combo box chooses between a full-range state and a
 * custom range, and two numeric text boxes hold the minimum and maximum. The held
 * DynamicInputCondition's minSpeed and maxSpeed fields are written directly. Setting
 * DynamicInputSignal, or calling UpdateAllData or UpdateInputSignal, redraws the combo, boxes and
 * borders from those fields: the Ignore value disables the row, and the Always value locks the
 * boxes to the encoder limits. Keystrokes are filtered as they are typed, values are committed on
 * Leave or Enter, and CheckVelocityValue grades them into two error codes that turn borders red.
 * Parents hear of commits through onSubFocusLeave and onSubEnterKeyDown, and clicks on child
 * controls are raised again as this control's Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RALTAVEL
{
    public partial class DynamicInputSubItem : UserControl
    {
        public delegate void OnSubEnterKeyDown(object sender, EventArgs e);
        public delegate void OnSubFocusLeave(object sender, EventArgs e);
        /// <summary>
        /// The condition whose minSpeed and maxSpeed this row reads and writes in place. Most
        /// handlers read it without a null check, so they rely on a surrounding catch.
        /// </summary>
        private DynamicInputCondition dynamicInputSignal;
        /// <summary>
        /// Encoder limits that clamp custom ranges, fill the boxes in the Always state and bound
        /// the range check in CheckVelocityValue.
        /// </summary>
        private EncodersCfg encodersCfg;

        private bool isSelected = false;
        [Browsable(true)]
        public bool IsSelected
        {
            get { return isSelected; }
            // Raises SelectedChanged on every assignment, even when the value is unchanged, so the
            // background colour is always reapplied.
            set
            {
                isSelected = value;
                if (SelectedChanged != null)
                    SelectedChanged(this, new EventArgs());
            }
        }

        private string displayName;
        [Browsable(true)]
        public string DisplayName
        {
            get { return displayName; }
            // Every assignment raises DisplayNameChanged, which copies the text into the label.
            set
            {
                displayName = value;
                if (DisplayNameChanged != null)
                    DisplayNameChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// The setter raises DynamicSignalChanged, which runs UpdateState to clamp and redraw.
        /// EncodersCfg raises nothing, so set it first: for the Always and custom states the redraw
        /// reads the encoder limits and stops partway, inside its catch, if they are missing.
        /// </summary>
        public DynamicInputCondition DynamicInputSignal { get => dynamicInputSignal; set { dynamicInputSignal = value; if (this.DynamicSignalChanged != null) { DynamicSignalChanged(this, new EventArgs()); } } }
        public EncodersCfg EncodersCfg { get => encodersCfg; set { encodersCfg = value; } }

        public event EventHandler SelectedChanged;
        public event EventHandler DisplayNameChanged;
        public event EventHandler DynamicSignalChanged;
        public event OnSubEnterKeyDown onSubEnterKeyDown;
        public event OnSubFocusLeave onSubFocusLeave;

        /// <summary>
        /// Error codes from CheckVelocityValue, where -1 means the value is valid. UpdateState and
        /// UpdateAllData recompute both codes before they read them to pick the border colours.
        /// </summary>
        public int ErrorTypeMinSpeed { get => m_nErrorType_minSpeed; set => m_nErrorType_minSpeed = value; }
        public int ErrorTypeMaxSpeed { get => m_nErrorType_maxSpeed; set => m_nErrorType_maxSpeed = value; }

        private int m_nErrorType_minSpeed = -1;
        private int m_nErrorType_maxSpeed = -1;

        /// <summary>
        /// The control subscribes to its own change events, so assigning a property is enough to
        /// update the visuals. Both text boxes share the same mouse and key handlers.
        /// </summary>
        public DynamicInputSubItem()
        {
            InitializeComponent();
            this.SelectedChanged += DynamicInputSubItem_SelectedChanged;
            this.DisplayNameChanged += DynamicInputSubItem_DisplayNameChanged;
            this.DynamicSignalChanged += DynamicInputSubItem_DynamicSignalChanged;
            tbMinSpeed.MouseDown += new MouseEventHandler(txbx_MouseDown);
            tbMinSpeed.KeyDown += new KeyEventHandler(txbx_KeyDown);
            tbMinSpeed.KeyUp += new KeyEventHandler(txbx_KeyUp);
            tbMaxSpeed.MouseDown += new MouseEventHandler(txbx_MouseDown);
            tbMaxSpeed.KeyDown += new KeyEventHandler(txbx_KeyDown);
            tbMaxSpeed.KeyUp += new KeyEventHandler(txbx_KeyUp);
            panel_bckground.MouseDown += new MouseEventHandler(panel_bckground_MouseDown);
            tbMinSpeed.Enter += new EventHandler(tbMinSpeed_Enter);
            tbMaxSpeed.Enter += new EventHandler(tbMaxSpeed_Enter);
        }

        /// <summary>
        /// Clicks on child controls are passed on as this control's Click, so a subscriber to the
        /// row sees a click anywhere on it.
        /// </summary>
        private void cmbUseType_Click(object sender, EventArgs e)
        {
            this.OnClick(new EventArgs());
        }

        private void tbMinSpeed_Click(object sender, EventArgs e)
        {
            this.OnClick(new EventArgs());
        }

        private void DynamicInputSubItem_SelectedChanged(object sender, EventArgs e)
        {
            try
            {
                // Selected rows use AliceBlue and all other rows use White.
                if (isSelected)
                {
                    this.BackColor = Color.AliceBlue;
                }
                else
                {
                    this.BackColor = Color.White;
                }
            }
            catch
            {
            }
        }

        private void lbDisplayName_Click(object sender, EventArgs e)
        {
            this.OnClick(new EventArgs());
        }

        private void DynamicInputSubItem_DisplayNameChanged(object sender, EventArgs e)
        {
            lbDisplayName.Text = DisplayName;
        }

        private void DynamicInputSubItem_DynamicSignalChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateState();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clamps only into the encoder range. A min above max, or a value inside the small band
        /// near zero, is left for CheckVelocityValue to flag. If encodersCfg is null, the exception
        /// is swallowed and nothing is clamped.
        /// </summary>
        private void CheckInputSignal()
        {
            try
            {
                if (dynamicInputSignal == null)
                    return;
                // Only custom ranges are clamped, so the Ignore and Always states keep their
                // meaning. With encoder -3000..3000, a stored min of -5000 becomes -3000. Min is
                // only raised and max is only lowered.
                if (dynamicInputSignal.minSpeed != (int)DynamicInput.Ignore && dynamicInputSignal.minSpeed != (int)DynamicInput.Always)
                {
                    if (dynamicInputSignal.minSpeed < encodersCfg.minSpeed)
                    {
                        dynamicInputSignal.minSpeed = encodersCfg.minSpeed;
                    }
                    if (dynamicInputSignal.maxSpeed > encodersCfg.maxSpeed)
                    {
                        dynamicInputSignal.maxSpeed = encodersCfg.maxSpeed;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Values are assigned to the held object rather than through the DynamicInputSignal
        /// setter, so no DynamicSignalChanged is raised, and the explicit UpdateState call does the
        /// redraw instead. A null inputSignal is swallowed by the catch, and nothing changes.
        /// </summary>
        public void UpdateInputSignal(DynamicInputCondition inputSignal)
        {
            try
            {
                // Values are copied only when the incoming signal moves into or out of the Ignore
                // state. Any other difference in inputSignal is ignored, and only the display is
                // refreshed.
                if ((inputSignal.minSpeed == (int)DynamicInput.Ignore && this.DynamicInputSignal.minSpeed != (int)DynamicInput.Ignore) || ((inputSignal.minSpeed != (int)DynamicInput.Ignore && this.DynamicInputSignal.minSpeed == (int)DynamicInput.Ignore)))
                {
                    this.DynamicInputSignal.minSpeed = inputSignal.minSpeed;
                    this.DynamicInputSignal.maxSpeed = inputSignal.maxSpeed;
                }
                UpdateState();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clamping runs before the display is chosen, so the boxes never show a custom value
        /// outside the encoder range that was stored before the call.
        /// </summary>
        private void UpdateState()
        {
            try
            {
                CheckInputSignal();
                if (dynamicInputSignal == null)
                    return;

                // Ignore shows zeros and disables the whole row. The combo uses index 0 for both
                // Ignore and Always, so the two states differ only in whether the row is enabled.
                if (dynamicInputSignal.minSpeed == (int)DynamicInput.Ignore)
                {
                    cmbUseType.SelectedIndex = 0;
                    tbMinSpeed.Text = "0";
                    tbMaxSpeed.Text = "0";
                    panelEx_max.BorderColor = Color.Gray;
                    panelEx_min.BorderColor = Color.Gray;
                    this.Enabled = false;
                }
                else if (dynamicInputSignal.minSpeed == (int)DynamicInput.Always)
                {
                    cmbUseType.SelectedIndex = 0;
                    tbMinSpeed.Text = encodersCfg.minSpeed.ToString();
                    tbMaxSpeed.Text = encodersCfg.maxSpeed.ToString();
                    tbMinSpeed.Enabled = false;
                    tbMaxSpeed.Enabled = false;
                    panelEx_max.BorderColor = Color.Gray;
                    panelEx_min.BorderColor = Color.Gray;
                    this.Enabled = true;
                }
                else
                {
                    cmbUseType.SelectedIndex = 1;
                    tbMinSpeed.Text = dynamicInputSignal.minSpeed.ToString();
                    tbMaxSpeed.Text = dynamicInputSignal.maxSpeed.ToString();
                    tbMinSpeed.Enabled = true;
                    tbMaxSpeed.Enabled = true;
                    // Both error codes are rechecked against the stored values before the borders
                    // are drawn.
                    UpdateTextValue_speedValue(tbMinSpeed, "minVelocity", true);
                    if(m_nErrorType_minSpeed==-1)
                    {
                        panelEx_min.BorderColor = Color.DimGray;
                    }
                    else
                    {
                        panelEx_min.BorderColor = Color.Red;
                    }
                    if (m_nErrorType_maxSpeed == -1)
                    {
                        panelEx_max.BorderColor = Color.DimGray;
                    }
                    else
                    {
                        panelEx_max.BorderColor = Color.Red;
                    }
                    this.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Index 0 writes Always into both fields. Any other index parses the current box text into
        /// the fields. When switching out of Always, the boxes still hold the encoder limits, so
        /// the custom range starts as the full range: with -3000..3000, min becomes -3000 and max
        /// becomes 3000.
        /// </summary>
        private void cmbUseType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (cmbUseType.SelectedIndex == 0)
                {
                    // Always in both fields selects the full encoder range. The boxes show the
                    // encoder limits only for display.
                    dynamicInputSignal.minSpeed = (int)DynamicInput.Always;
                    dynamicInputSignal.maxSpeed = (int)DynamicInput.Always;
                    tbMinSpeed.Text = encodersCfg.minSpeed.ToString();
                    tbMaxSpeed.Text = encodersCfg.maxSpeed.ToString();
                    tbMinSpeed.Enabled = false;
                    tbMaxSpeed.Enabled = false;
                    panelEx_max.BorderColor = Color.Gray;
                    panelEx_min.BorderColor = Color.Gray;
                }
                else
                {
                    // Text that fails to parse throws here, and the catch then skips the
                    // onSubFocusLeave notification.
                    dynamicInputSignal.minSpeed = int.Parse(tbMinSpeed.Text);
                    dynamicInputSignal.maxSpeed = int.Parse(tbMaxSpeed.Text);
                    tbMinSpeed.Enabled = true;
                    tbMaxSpeed.Enabled = true;
                    panelEx_max.BorderColor = Color.DimGray;
                    panelEx_min.BorderColor = Color.DimGray;
                }

                // The sender here is this control, while the Leave handlers pass the TextBox
                // itself.
                if (onSubFocusLeave != null)
                    onSubFocusLeave(this, new EventArgs());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Commits the typed minimum, which recolours both borders, and then tells the parent that
        /// editing left the field.
        /// </summary>
        private void tbMinSpeed_Leave(object sender, EventArgs e)
        {
            if (!(sender is TextBox))
                return;
            UpdateTextValue_speedValue(tbMinSpeed, tbMinSpeed.Tag.ToString(), false);
            if (onSubFocusLeave != null)
            {
                onSubFocusLeave(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Same path as the minimum box, with the maxVelocity tag choosing the maximum branch.
        /// </summary>
        private void tbMaxSpeed_Leave(object sender, EventArgs e)
        {
            if (!(sender is TextBox))
                return;
            UpdateTextValue_speedValue(tbMaxSpeed, tbMaxSpeed.Tag.ToString(), false);
            if (onSubFocusLeave != null)
            {
                onSubFocusLeave(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Pressing Enter commits the value the same way as leaving the box, then raises
        /// onSubEnterKeyDown with the TextBox as sender.
        /// </summary>
        private void txbx_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is TextBox))
                return;
            if (e.KeyCode == Keys.Control || e.KeyCode == Keys.Enter)
            {
                TextBox txbx = null;
                txbx = sender as TextBox;
                UpdateTextValue_speedValue(txbx, txbx.Tag.ToString(), false);
                if (onSubEnterKeyDown != null)
                {
                    onSubEnterKeyDown(sender, new EventArgs());
                }
            }
        }


        /// <summary>
        /// Shared by both boxes. Only digits, backspace (char 8) and '-' get through. A '-' is
        /// accepted only at caret position 0. A digit is refused when the caret, with nothing
        /// selected, sits at or before an existing '-'. For example, with "-12" and the caret at 0,
        /// typing 5 is blocked because it would make "5-12".
        /// </summary>
        private void tbMinSpeed_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '-')
            {
                e.Handled = true;
                return;
            }
            TextBox txbx = null;
            txbx = sender as TextBox;
            if (e.KeyChar == '-')
            {
                if (txbx.SelectionStart != 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            if (Char.IsNumber(e.KeyChar))
            {
                int i = txbx.Text.IndexOf('-');
                if (i >= 0)
                {
                    if (txbx.SelectionStart <= i && txbx.SelectionLength == 0)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Showing the menu with the box as the owner makes that box the menu's SourceControl,
        /// which contextMenuStrip_right_ItemClicked reads to find its target.
        /// </summary>
        private void txbx_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStrip_right.Show((Control)sender, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// The designer turns ShortcutsEnabled off, so Ctrl+V is handled here instead. Clipboard
        /// text must pass IsTextValueLegal. It then replaces the selection, and the result is cut
        /// to 9 characters; nine digits, at most 999999999, still fit in Int32.
        /// </summary>
        private void txbx_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.V) && Clipboard.ContainsText())
            {
                try
                {
                    string strSource = null;
                    strSource = Clipboard.GetText();
                    if (!IsTextValueLegal(strSource))
                    {
                        return;
                    }
                    ((TextBox)sender).SelectedText = strSource.Trim();
                    if (((TextBox)sender).TextLength > 9)
                    {
                        ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(9);
                    }
                }
                catch (Exception)
                {
                    e.Handled = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Any mouse button on the background asks for focus on the panel.
        /// </summary>
        private void panel_bckground_MouseDown(object sender, MouseEventArgs e)
        {
            panel_bckground.Focus();
        }
        /// <summary>
        /// The menu acts only when its SourceControl is exactly a TextBox. The clicked item is told
        /// apart by comparing its display text with the two literal strings: the first branch
        /// pastes from the clipboard and the second copies the selection.
        /// </summary>
        private void contextMenuStrip_right_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (contextMenuStrip_right == null || contextMenuStrip_right.Items.Count <= 0)
                return;
            TextBox tb = null;
            if (contextMenuStrip_right.SourceControl == null || contextMenuStrip_right.SourceControl.GetType() != typeof(TextBox))
                return;
            tb = (TextBox)contextMenuStrip_right.SourceControl;
            string strMenuType = e.ClickedItem.Text;
            if (strMenuType.Equals("粘贴"))
            {
                if (Clipboard.ContainsText())
                {
                    try
                    {
                        string strSource = null;
                        strSource = Clipboard.GetText();
                        if (!IsTextValueLegal(strSource))
                        {
                            return;
                        }
                        // Pastes of more than 18 digits overflow Int64 here, and the catch then
                        // drops the paste.
                        long lTmp = Convert.ToInt64(strSource);
                        // Sign rules against the existing text. If it is negative, a negative
                        // paste is refused, and a non-negative paste is refused at position 0, in
                        // front of the '-'. If it is not negative, a negative paste is allowed
                        // only at position 0. Empty text accepts either sign. For example, pasting
                        // "-5" into "12" works only with the caret at the start.
                        if (tb.Text.Trim() != "")
                        {
                            if (Convert.ToInt32(tb.Text.Trim()) < 0)
                            {
                                if (lTmp >= 0)
                                {
                                    if (tb.SelectionStart == 0)
                                        return;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                if (lTmp < 0 && tb.SelectionStart != 0)
                                    return;
                            }
                        }
                        tb.SelectedText = strSource.Trim();
                        if (tb.TextLength > 9)
                        {
                            tb.Text = tb.Text.Remove(9);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (strMenuType.Equals("复制"))
            {
                // An empty selection leaves the clipboard as it was.
                if (tb.SelectedText != "")
                {
                    Clipboard.SetDataObject(tb.SelectedText);
                }
            }
        }

        /// <summary>
        /// DodgerBlue marks the box being edited. Leave or Enter replaces it with DimGray or Red
        /// through UpdateTextValue_speedValue.
        /// </summary>
        private void tbMinSpeed_Enter(object sender, EventArgs e)
        {
            panelEx_min.BorderColor = Color.DodgerBlue;
        }

        private void tbMaxSpeed_Enter(object sender, EventArgs e)
        {
            panelEx_max.BorderColor = Color.DodgerBlue;
        }

        /// <summary>
        /// Accepts non-empty text made only of digits and at most one '-', which must be the first
        /// character. For example, "-120" passes, while "12-0", "--1" and "1 2" fail. A lone "-"
        /// also passes.
        /// </summary>
        private bool IsTextValueLegal(string sText)
        {
            if (sText == "")
                return false;
            int iCount = 0;
            for (int i = 0; i < sText.Length; i++)
            {
                if (sText[i] != '-' && !Char.IsNumber(sText[i]))
                {
                    return false;
                }
                if (sText[i] == '-')
                {
                    iCount += 1;
                }
            }
            if (iCount > 1)
            {
                return false;
            }
            if (iCount == 1)
            {
                if (sText[0] != '-')
                    return false;
            }
            return true;
        }

        // 仅更新其中一个速度值  
        // bOnlyCheck - 是否仅用于检测，如果true:不需要重设定速度值，只是重检查速度值
        private bool UpdateTextValue_speedValue(TextBox txtBx, String tag, bool bOnlyCheck)
        {
            // TryParse leaves this at 0 when parsing fails, so blank, zero and unparsable text are
            // all treated alike: the box reverts to the stored value. For example, typing "0" or
            // "abc" into the minimum restores the old minSpeed.
            Int32 iVlctyTmp = 0;
            // The tag picks the box, and the branch reads that box by name. Each branch regrades
            // both values, because the min-versus-max rule in CheckVelocityValue can change the
            // other code too. With bOnlyCheck set, no text is read and only the stored values are
            // graded.
            if (tag == "minVelocity")
            {
                panelEx_min.BorderColor = Color.DimGray;
                if (!bOnlyCheck)
                {
                    if (tbMinSpeed.Text != "") Int32.TryParse(tbMinSpeed.Text, out iVlctyTmp);
                    if (tbMinSpeed.Text == "" || iVlctyTmp == 0)
                        tbMinSpeed.Text = dynamicInputSignal.minSpeed.ToString();
                    else
                        // 设置速度值
                        dynamicInputSignal.minSpeed = iVlctyTmp;
                }

                // 检测速度值
                m_nErrorType_minSpeed = CheckVelocityValue(dynamicInputSignal.minSpeed);
                if (m_nErrorType_minSpeed >= 0)
                {
                    panelEx_min.BorderColor = Color.Red;
                }
                else
                {
                    panelEx_min.BorderColor = Color.DimGray;
                }

                m_nErrorType_maxSpeed = CheckVelocityValue(dynamicInputSignal.maxSpeed);
                if (m_nErrorType_maxSpeed >= 0)
                {
                    panelEx_max.BorderColor = Color.Red;
                }
                else
                {
                    panelEx_max.BorderColor = Color.DimGray;
                }
            }
            else if (tag == "maxVelocity")
            {
                panelEx_max.BorderColor = Color.DimGray;
                if (!bOnlyCheck)
                {
                    if (tbMaxSpeed.Text != "") Int32.TryParse(tbMaxSpeed.Text, out iVlctyTmp);
                    if (tbMaxSpeed.Text == "" || iVlctyTmp == 0)
                        tbMaxSpeed.Text = dynamicInputSignal.maxSpeed.ToString();
                    else
                        dynamicInputSignal.maxSpeed = iVlctyTmp;
                }

                m_nErrorType_maxSpeed = CheckVelocityValue(dynamicInputSignal.maxSpeed);
                if (m_nErrorType_maxSpeed >= 0)
                {
                    panelEx_max.BorderColor = Color.Red;
                }
                else
                {
                    panelEx_max.BorderColor = Color.DimGray;
                }

                m_nErrorType_minSpeed = CheckVelocityValue(dynamicInputSignal.minSpeed);
                if (m_nErrorType_minSpeed >= 0)
                {
                    panelEx_min.BorderColor = Color.Red;
                }
                else
                {
                    panelEx_min.BorderColor = Color.DimGray;
                }
            }

            return true;
        }

        // 判断每个速度值是否设置正确
        // 0 - 速度值超出了编码器范围
        // 1 - 速度值不能在[-100, 100)范围内
        // 2 - 最小速度值应该小于等于最大速度值
        // 3 - 速度超出了编码器范围 且 最小速度值应该小于等于最大速度值
        // 4 - 速度值不能在[-100, 100) 范围内 且 最小速度值应该小于等于最大速度值
        // -1 - 速度值正确
        private int CheckVelocityValue(int vlctyVal)
        {
            int errorType = -1;
            if (vlctyVal > encodersCfg.maxSpeed || vlctyVal < encodersCfg.minSpeed)
            {
                if (dynamicInputSignal.minSpeed >= dynamicInputSignal.maxSpeed)
                {
                    errorType = 3;
                }
                else
                {
                    errorType = 0;
                }
            }
            else if (vlctyVal < 100 && vlctyVal > -100)
            {
                if (dynamicInputSignal.minSpeed >= dynamicInputSignal.maxSpeed)
                {
                    errorType = 4;
                }
                else
                {
                    errorType = 1;
                }
            }
            else
            {
                if (dynamicInputSignal.minSpeed >= dynamicInputSignal.maxSpeed)
                {
                    errorType = 2;
                }
                else
                {
                    errorType = -1;
                }
            }
            return errorType;
        }

        /// <summary>
        /// The fields are assigned directly, so DynamicSignalChanged is not raised and no clamping
        /// runs. Stored values outside the encoder range are therefore shown as they are and get
        /// red borders. A null argument leaves the control unchanged.
        /// </summary>
        public void UpdateAllData(DynamicInputCondition valSpeedInfo, EncodersCfg valEncoder)
        {
            if (valSpeedInfo == null || valEncoder == null)
                return;
            dynamicInputSignal = valSpeedInfo;
            encodersCfg = valEncoder;

            if (dynamicInputSignal.minSpeed == (int)DynamicInput.Ignore)
            {
                cmbUseType.SelectedIndex = 0;
                tbMinSpeed.Text = "0";
                tbMaxSpeed.Text = "0";
                panelEx_max.BorderColor = Color.Gray;
                panelEx_min.BorderColor = Color.Gray;
                this.Enabled = false;
            }
            else if (dynamicInputSignal.minSpeed == (int)DynamicInput.Always)
            {
                cmbUseType.SelectedIndex = 0;
                tbMinSpeed.Text = encodersCfg.minSpeed.ToString();
                tbMaxSpeed.Text = encodersCfg.maxSpeed.ToString();
                tbMinSpeed.Enabled = false;
                tbMaxSpeed.Enabled = false;
                panelEx_max.BorderColor = Color.Gray;
                panelEx_min.BorderColor = Color.Gray;
                this.Enabled = true;
            }
            else
            {
                cmbUseType.SelectedIndex = 1;
                tbMinSpeed.Text = dynamicInputSignal.minSpeed.ToString();
                tbMaxSpeed.Text = dynamicInputSignal.maxSpeed.ToString();
                tbMinSpeed.Enabled = true;
                tbMaxSpeed.Enabled = true;
                // Grading the stored values sets both error codes, and those codes then pick the
                // border colours.
                UpdateTextValue_speedValue(tbMinSpeed, tbMinSpeed.Tag.ToString(), true);
                if (m_nErrorType_minSpeed == -1)
                {
                    panelEx_min.BorderColor = Color.DimGray;
                }
                else
                {
                    panelEx_min.BorderColor = Color.Red;
                }
                if (m_nErrorType_maxSpeed == -1)
                {
                    panelEx_max.BorderColor = Color.DimGray;
                }
                else
                {
                    panelEx_max.BorderColor = Color.Red;
                }
                this.Enabled = true;
            }
        }

        /// <summary>
        /// A click on the empty background also counts as a click on the whole row.
        /// </summary>
        private void panel_bckground_Click(object sender, EventArgs e)
        {
            this.OnClick(new EventArgs());
        }
    }
}
