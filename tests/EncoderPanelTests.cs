/*
 * Tests EncoderNaturePanel and DoubleEncoderNaturePanel the way a host would use them. InitData
 * loads pulses and routes per encoder, tolerances and a speed range, and typing into a box reruns
 * the panel's checks. Results show up as properties such as CriticalVelocity and the BeCorrect and
 * OutOfLimit flags, as error icons, and as texts passed to the onSubFocusLeave and
 * speedToleranceChanged handlers. Panels are shown in a Host form, and keys, paste, menus and
 * protected handlers are driven through reflection helpers. In these tests pulse-per-route ratios
 * of 10 to 100 pass, and the critical velocity is 200000 divided by the largest valid ratio, or
 * 20000 when no ratio is valid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UIControls;
using Xunit;

namespace RALTAVEL.Tests
{
    /// <summary>
    /// The encoder panels as a host uses them: InitData, then the user types into the boxes
    /// (each Text change runs the panel's checks), the host reads values, flags and errInfo.
    /// </summary>
    public class EncoderPanelTests
    {
        /// <summary>
        /// Error texts the panels hand to the host; the asserts compare them exactly.
        /// </summary>
        const string Encoder1Err = "编码器1的值（每cm行程的脉冲数）必须介于100和1000之间。";
        const string Encoder4Err = "编码器4的值（每cm行程的脉冲数）必须介于100和1000之间。";
        const string ToleranceErr = "公差值必须在0%-50%之间。";

        /// <summary>
        /// Control.Visible reports false while a parent is hidden, so the panel goes into a shown
        /// form before its icons are checked. The form also creates the handles that Press and the
        /// menus need.
        /// </summary>
        static Form Host(Control panel)
        {
            var form = new Form { ClientSize = new Size(500, 420) };
            form.Controls.Add(panel);
            form.Show();
            return form;
        }

        /// <summary>
        /// Finds the first control of that name at any depth inside the panel.
        /// </summary>
        static TextBox Box(Control panel, string name) => (TextBox)panel.Controls.Find(name, true)[0];
        /// <summary>
        /// Setting Text raises TextChanged, which runs the panel's checks but bypasses KeyPress and
        /// MaxLength.
        /// </summary>
        static void Type(Control panel, string name, string text) => Box(panel, name).Text = text;
        static bool Shown(Control panel, string name) => panel.Controls.Find(name, true)[0].Visible;

        /// <summary>
        /// Runs a protected On... method of the control by name, as the framework would when the
        /// event arrives.
        /// </summary>
        static void Raise(Control c, string on, EventArgs e) =>
            c.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });

        // Keys typed over the box's text: each goes through the box's own WM_CHAR handling (KeyPress, MaxLength).
        static void Press(Control panel, string name, string text)
        {
            // The whole text is selected first, so the first key replaces the box's contents.
            TextBox box = Box(panel, name);
            box.SelectAll();
            foreach (char c in text)
                typeof(TextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
        }

        // Ctrl+V or Shift+Insert as Mono's text box takes it: a key-down no handler marks handled is pasted at once.
        static void PasteKey(TextBox box, Keys keys = Keys.Control | Keys.V)
        {
            // A panel that refuses the clipboard must mark this key-down as handled; otherwise
            // Paste runs without its checks.
            var down = new KeyEventArgs(keys);
            Raise(box, "OnKeyDown", down);
            if (!down.Handled) box.Paste();
            Raise(box, "OnKeyUp", new KeyEventArgs(keys));
        }

        // A right-click on the box, then item 0 (复制) or 1 (粘贴) of the menu it shows.
        static void Menu(TextBox box, int item)
        {
            // The right-button press is followed by a direct OnItemClicked for the chosen item,
            // and the menu is closed afterwards.
            Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Raise(box.ContextMenuStrip, "OnItemClicked", new ToolStripItemClickedEventArgs(box.ContextMenuStrip.Items[item]));
            box.ContextMenuStrip.Close();
        }

        [Fact]
        public void CriticalVelocityIsTheSlowestValidEncoder()
        {
            // InitData takes encoder 1's pulses and route, encoder 2's pulses and route, the
            // tolerance, then the minimum and maximum speed.
            var single = new EncoderNaturePanel();
            single.InitData(150, 10, 200, 10, 25, -5000, 5000);
            using (Host(single))
            {
                Assert.Equal(10000, single.CriticalVelocity);        // min(200000*10/150, 200000*10/200)
                Type(single, "textBox_encoder2_pulse", "5000");      // ratio 500: encoder 2 drops out
                // With encoder 2 out, 200000*10/150 = 13333.
                Assert.Equal(13333, single.CriticalVelocity);
                Type(single, "textBox_encoder1_pulse", "5000");      // no valid encoder left
                // With no valid encoder the velocity is the 20000 ceiling.
                Assert.Equal(20000, single.CriticalVelocity);
            }

            // The double panel takes pulses and route for four encoders, then the 1/2 and 3/4
            // tolerances, then the minimum and maximum speed.
            var dbl = new DoubleEncoderNaturePanel();
            // Encoder 1: 200000 * 20000 goes past int; the quotient is 10000.
            dbl.InitData(400000, 20000, 100, 10, 100, 10, 500, 10, 25, 25, -1000, 1000);
            using (Host(dbl))
            {
                // Ratios 20, 10, 10 and 50 give 10000, 20000, 20000 and 4000, so the minimum is
                // 4000. Once encoder 4 drops to ratio 10 the minimum is 10000.
                Assert.Equal(4000, dbl.CriticalVelocity);
                Type(dbl, "textBox_encoder4_pulse", "100");
                Assert.Equal(10000, dbl.CriticalVelocity);
            }

            var none = new DoubleEncoderNaturePanel();
            none.InitData(5000, 10, 5000, 10, 5000, 10, 5000, 10, 25, 25, -1000, 1000);
            // InitData alone, without a shown form, sets the validity flags; every ratio here is
            // 500.
            Assert.False(none.BeCorrectValueE1 || none.BeCorrectValueE2 || none.BeCorrectValueE3 || none.BeCorrectValueE4);
            Assert.Equal(20000, none.CriticalVelocity);
            none.Dispose();
        }

        [Fact]
        public void PulsesPerRouteAndToleranceChecksGiveTextsAndFlags()
        {
            var panel = new EncoderNaturePanel();
            panel.InitData(100, 10, 100, 10, 25, -20000, 20000);
            string encoderInfo = null, toleranceInfo = null;
            panel.onSubFocusLeave += (s, e, info) => encoderInfo = info;
            panel.speedToleranceChanged += (s, e, info) => toleranceInfo = info;
            using (Host(panel))
            {
                Type(panel, "textBox_encoder1_pulse", "99");         // 99 / 10 = 9
                Assert.Equal(Encoder1Err, encoderInfo);
                Assert.False(panel.BeCorrectValueE1);
                Assert.True(Shown(panel, "pictureBox_errorTip1") && Shown(panel, "pictureBox_errorTip2"));

                Type(panel, "textBox_encoder1_pulse", "1009");       // 100.9 truncates to 100
                Assert.Equal("", encoderInfo);
                Assert.True(panel.BeCorrectValueE1);
                Assert.False(Shown(panel, "pictureBox_errorTip1") || Shown(panel, "pictureBox_errorTip2"));

                Press(panel, "textBox_encoder2_pulse", "12345678901");   // the box takes 9 digits
                Assert.Equal("123456789", Box(panel, "textBox_encoder2_pulse").Text);
                // 123456789 / 10 is far past 100, so encoder 2 is invalid.
                Assert.False(panel.BeCorrectValueE2);

                Type(panel, "textBox_encoder1_route", "0");          // refused: the stored route comes back
                Assert.Equal(10, panel.RouteValue_E1);
                Assert.Equal("10", Box(panel, "textBox_encoder1_route").Text);

                // Tolerance must lie between 0 and 50 percent: 51 is flagged and 0 passes.
                Type(panel, "txtBx_tolerance_e1e2", "51");
                Assert.Equal(ToleranceErr, toleranceInfo);
                Assert.False(panel.BeCorrect_value_tolerance);
                Assert.True(Shown(panel, "pictureBox_errorTip_tolerance"));
                Type(panel, "txtBx_tolerance_e1e2", "0");
                Assert.Equal("", toleranceInfo);
                Assert.True(panel.BeCorrect_value_tolerance);
                Assert.False(Shown(panel, "pictureBox_errorTip_tolerance"));
            }

            var dbl = new DoubleEncoderNaturePanel();
            dbl.InitData(100, 10, 100, 10, 100, 10, 100, 10, 25, 25, -20000, 20000);
            encoderInfo = toleranceInfo = null;
            dbl.onSubFocusLeave += (s, e, info) => encoderInfo = info;
            dbl.speedToleranceChanged += (s, e, info) => toleranceInfo = info;
            using (Host(dbl))
            {
                Type(dbl, "textBox_encoder4_route", "11");           // 100 / 11 = 9
                Assert.Equal(Encoder4Err, encoderInfo);
                Assert.False(dbl.BeCorrectValueE4);
                Assert.True(dbl.BeCorrectValueE3);
                // Encoder 4's error shows icons 23 and 24, while encoder 1's icon stays hidden.
                Assert.True(Shown(dbl, "pictureBox_err23") && Shown(dbl, "pictureBox_err24"));
                Assert.False(Shown(dbl, "pictureBox_err21"));

                // Each tolerance pair has its own flag: 3/4 fails while 1/2 stays valid.
                Type(dbl, "txtBx_speedTolerance_e3e4", "60");
                Assert.Equal(ToleranceErr, toleranceInfo);
                Assert.False(dbl.BeCorrectValueTolerance34);
                Assert.True(dbl.BeCorrectValueTolerance12);
                Assert.True(Shown(dbl, "pictureBox_errorTip_tolerance34"));

                // The cut nine digits become ToleranceSpeed12 as typed; only the stored value is
                // checked here.
                Press(dbl, "txtBx_speedTolerance_e1e2", "12345678901");
                Assert.Equal(123456789, dbl.ToleranceSpeed12);
            }
        }

        [Fact]
        public void PasteTakesOnlyNumbersCutToNineDigits()
        {
            // Both panels start with 100 in encoder 1's pulse box, which is what a refused paste
            // must leave behind.
            var panel = new EncoderNaturePanel();
            panel.InitData(100, 10, 100, 10, 25, -20000, 20000);
            var dbl = new DoubleEncoderNaturePanel();
            dbl.InitData(100, 10, 100, 10, 100, 10, 100, 10, 25, 25, -20000, 20000);
            foreach (Control p in new Control[] { panel, dbl })
                using (Host(p))
                {
                    TextBox box = Box(p, "textBox_encoder1_pulse");
                    // Letters in the clipboard make each paste path (Ctrl+V, Shift+Insert and the
                    // menu) leave the box unchanged.
                    Clipboard.SetText("12ab");
                    PasteKey(box);
                    PasteKey(box, Keys.Shift | Keys.Insert);
                    // Mono's built-in menu, which its getter hides, would win over the panel's and paste unchecked
                    Assert.Null(typeof(Control).GetField("context_menu", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                    Menu(box, 1);                                    // 粘贴
                    Assert.Equal("100", box.Text);
                    // A twelve-digit number pasted over the whole selection is cut to its first
                    // nine digits.
                    Clipboard.SetText("123456789012");
                    box.SelectAll();
                    PasteKey(box);
                    Assert.Equal("123456789", box.Text);
                    Clipboard.SetText("300");
                    box.SelectAll();
                    Menu(box, 1);
                    Assert.Equal("300", box.Text);
                    Clipboard.SetText("-5");                         // after the digits it would make 300-5, which the checks cannot parse
                    // The caret is placed after the three digits with nothing selected.
                    box.Select(3, 0);
                    PasteKey(box);
                    Assert.Equal("300", box.Text);
                    Menu(box, 1);
                    Assert.Equal("300", box.Text);
                    // Copy puts the selected text on the clipboard, replacing the 0 placed there
                    // just before.
                    box.SelectAll();
                    Clipboard.SetText("0");
                    Menu(box, 0);                                    // 复制
                    Assert.Equal("300", Clipboard.GetText());
                }
            // The last accepted paste sets encoder 1's pulse value in each panel.
            Assert.Equal(300, panel.PulseValue_E1);
            Assert.Equal(300, dbl.PulseValue_E1);
        }

        [Fact]
        public void SpeedLimitsAreKeptCheckedAndReported()
        {
            var panel = new EncoderNaturePanel();
            // The critical velocity starts at 20000 (ratio 10), so -5000 and 8000 are within the
            // limits.
            panel.InitData(100, 10, 100, 10, 25, -5000, 8000);
            int changes = 0;
            using (Host(panel))
            {
                // Counting starts here; each accepted edit of a speed box raises
                // LimitingSpeedChanged once.
                panel.LimitingSpeedChanged += (s, e) => changes++;
                Assert.Equal("-5000", Box(panel, "textBox_minSpeed").Text);
                Assert.Equal(8000, panel.MaxSpeed);
                Assert.False(panel.MinSpeedOutOfLimit || panel.MaxSpeedOutOfLimit || panel.MinSpeedGreaterThanMaxSpeed);

                // 25000 is past the 20000 critical velocity, so the maximum is taken but flagged.
                Type(panel, "textBox_maxSpeed", "25000");
                Assert.Equal(1, changes);
                Assert.True(panel.MaxSpeedOutOfLimit);
                Assert.True(Shown(panel, "pictureBox_errorTip_maxSpeed"));
                Assert.False(Shown(panel, "pictureBox_errorTip_minSpeed"));

                Type(panel, "textBox_maxSpeed", "-");                // half-typed: ignored, also on Enter
                Raise(Box(panel, "textBox_maxSpeed"), "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal(1, changes);
                Assert.Equal(25000, panel.MaxSpeed);

                // Two more accepted edits bring the count to 3. A minimum of 9000 above the
                // maximum of 8000 flags the order and shows both speed icons.
                Type(panel, "textBox_maxSpeed", "8000");
                Type(panel, "textBox_minSpeed", "9000");
                Assert.Equal(3, changes);
                Assert.False(panel.MinSpeedOutOfLimit || panel.MaxSpeedOutOfLimit);
                Assert.True(panel.MinSpeedGreaterThanMaxSpeed);
                Assert.True(Shown(panel, "pictureBox_errorTip_minSpeed") && Shown(panel, "pictureBox_errorTip_maxSpeed"));
                Type(panel, "textBox_minSpeed", "-5000");
                Assert.False(panel.MinSpeedGreaterThanMaxSpeed);

                // A slower encoder lowers the critical velocity to 5000: the host's 8000 stays and is flagged.
                Type(panel, "textBox_encoder1_pulse", "400");
                Assert.Equal(5000, panel.CriticalVelocity);
                Assert.Equal(8000, panel.MaxSpeed);
                Assert.Equal(-5000, panel.MinSpeed);
                // The limit is plus or minus the critical velocity: 8000 is past 5000, while -5000
                // sits exactly on the limit and passes.
                Assert.True(panel.MaxSpeedOutOfLimit);
                Assert.False(panel.MinSpeedOutOfLimit);
                Assert.Equal("8000", Box(panel, "textBox_maxSpeed").Text);
            }

            var dbl = new DoubleEncoderNaturePanel();
            // A maximum of 30000 given to InitData is kept and flagged at once.
            dbl.InitData(100, 10, 100, 10, 100, 10, 100, 10, 25, 25, -3000, 30000);
            using (Host(dbl))
            {
                Assert.Equal(30000, dbl.MaxSpeed);
                Assert.True(dbl.MaxSpeedOutOfLimit);
                Assert.True(Shown(dbl, "pictureBox_errorTip_maxSpeed"));
                Type(dbl, "textBox_maxSpeed", "3000");
                Assert.False(dbl.MaxSpeedOutOfLimit);
                Type(dbl, "textBox_encoder2_pulse", "1000");         // critical velocity 2000
                Assert.Equal(-3000, dbl.MinSpeed);
                // -3000 and 3000 both lie outside -2000..2000.
                Assert.True(dbl.MinSpeedOutOfLimit && dbl.MaxSpeedOutOfLimit);
                Type(dbl, "textBox_minSpeed", "-");                  // half-typed, then Enter: ignored
                Raise(Box(dbl, "textBox_minSpeed"), "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal(-3000, dbl.MinSpeed);
            }
        }

        [Fact]
        public void InitDataFallsBackForValuesOfZeroOrLess()
        {
            var panel = new EncoderNaturePanel();
            // Values of zero or less fall back: pulses to 100, routes to 10 and tolerance to 25.
            panel.InitData(0, -5, 100, 0, -1, -20000, 20000);
            Assert.Equal(100, panel.PulseValue_E1);
            Assert.Equal(10, panel.RouteValue_E1);
            Assert.Equal(10, panel.RouteValue_E2);
            Assert.Equal(25, panel.Tolerance_speed);
            Assert.Equal("100", Box(panel, "textBox_encoder1_pulse").Text);
            Assert.True(panel.BeCorrectValueE1 && panel.BeCorrectValueE2);
            panel.Dispose();

            var dbl = new DoubleEncoderNaturePanel();
            // In the double panel a negative tolerance falls back to 0 instead, while 60, being
            // above zero, is kept.
            dbl.InitData(0, 0, -1, -1, 100, 10, 100, 10, -3, 60, -20000, 20000);
            Assert.Equal(100, dbl.PulseValue_E1);
            Assert.Equal(10, dbl.RouteValue_E1);
            Assert.Equal(100, dbl.PulseValue_E2);
            Assert.Equal(10, dbl.RouteValue_E2);
            Assert.Equal(10, dbl.PulsePerRoute_E1);
            Assert.Equal(0, dbl.ToleranceSpeed12);
            Assert.Equal(60, dbl.ToleranceSpeed34);                 // kept, and flagged
            Assert.False(dbl.BeCorrectValueTolerance34);
            // All four encoders end at ratio 10, so the critical velocity is 20000.
            Assert.Equal(20000, dbl.CriticalVelocity);
            dbl.Dispose();
        }

        [Fact]
        public void ResetEncoderRestoresDefaultsAndClearsErrors()
        {
            var panel = new EncoderNaturePanel();
            // 5000 pulses, a tolerance of 60 and a minimum above the maximum give three errors for
            // ResetEncoder to clear.
            panel.InitData(5000, 10, 100, 10, 60, 9000, -9000);
            using (Host(panel))
            {
                Assert.False(panel.BeCorrectValueE1 || panel.BeCorrect_value_tolerance);
                Assert.True(Shown(panel, "pictureBox_errorTip_minSpeed"));

                // ResetEncoder restores 100 pulses, a tolerance of 25 and the range -20000..20000,
                // then rechecks, which hides every icon.
                panel.ResetEncoder();
                Assert.Equal(100, panel.PulseValue_E1);
                Assert.Equal(25, panel.Tolerance_speed);
                Assert.Equal(20000, panel.CriticalVelocity);
                Assert.True(panel.BeCorrectValueE1 && panel.BeCorrect_value_tolerance);
                Assert.Equal(-20000, panel.MinSpeed);
                Assert.Equal("20000", Box(panel, "textBox_maxSpeed").Text);
                Assert.False(panel.MinSpeedOutOfLimit || panel.MaxSpeedOutOfLimit || panel.MinSpeedGreaterThanMaxSpeed);
                foreach (string icon in new[] { "pictureBox_errorTip1", "pictureBox_errorTip2", "pictureBox_errorTip_tolerance", "pictureBox_errorTip_minSpeed", "pictureBox_errorTip_maxSpeed" })
                    Assert.False(Shown(panel, icon), icon);
            }

            var dbl = new DoubleEncoderNaturePanel();
            // Encoder 4 and the 3/4 tolerance both start invalid here.
            dbl.InitData(100, 10, 100, 10, 100, 10, 5000, 10, 25, 70, 9000, -9000);
            using (Host(dbl))
            {
                dbl.ResetEncoder();
                Assert.Equal(100, dbl.PulseValue_E4);
                Assert.Equal(25, dbl.ToleranceSpeed34);
                Assert.True(dbl.BeCorrectValueE4 && dbl.BeCorrectValueTolerance34);
                Assert.Equal(20000, dbl.MaxSpeed);
                Assert.False(dbl.MinSpeedOutOfLimit || dbl.MaxSpeedOutOfLimit || dbl.MinSpeedGreaterThanMaxSpeed);
                foreach (string icon in new[] { "pictureBox_err23", "pictureBox_err24", "pictureBox_errorTip_tolerance34", "pictureBox_errorTip_minSpeed" })
                    Assert.False(Shown(dbl, icon), icon);
            }
        }

        [Fact]
        public void AppLangSwitchesCaptionsAndKeepsValuesAndMenus()
        {
            // The thread's UI culture is saved so the finally block can restore it for later
            // tests.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            var panel = new EncoderNaturePanel();
            var dbl = new DoubleEncoderNaturePanel();
            panel.InitData(150, 10, 100, 10, 30, -5000, 5000);
            try
            {
                // AppLang takes a language name and a resource manager; the single panel is given
                // null and still finds its captions.
                panel.AppLang("en", null);
                dbl.AppLang("en", new ComponentResourceManager(typeof(DoubleEncoderNaturePanel)));
                Assert.Equal("Encoder settings", panel.Controls.Find("label_caption", true)[0].Text);
                Assert.Equal("Encoders 3/4", dbl.Controls.Find("groupBox_encoder34", true)[0].Text);
                // Captions change, but the loaded values stay in the boxes.
                Assert.Equal("150", Box(panel, "textBox_encoder1_pulse").Text);
                Assert.Equal("30", Box(panel, "txtBx_tolerance_e1e2").Text);
                var menu = (ContextMenuStrip)Box(panel, "textBox_encoder1_pulse").ContextMenuStrip;
                Assert.Equal("复制", menu.Items[0].Text);                 // the menu is matched by these captions
                Assert.Equal("粘贴", menu.Items[1].Text);

                // Switching back to zh-CN brings back the Chinese caption.
                panel.AppLang("zh-CN", null);
                Assert.Equal("编码器参数", panel.Controls.Find("label_caption", true)[0].Text);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
                panel.Dispose();
                dbl.Dispose();
            }
        }
    }
}
