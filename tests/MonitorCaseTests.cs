/*
 * Checks that the case rows and the editors below them stay in step on the monitoring-case page.
 * xUnit builds a fresh instance, and so a fresh main window, for each test and disposes it
 * afterwards. Most tests first set case and encoder values, then call ShowProject to load them
 * into the controls, and ShowCases to show the window on the case page. User input is simulated by
 * invoking a control's protected On* method, which raises the same event as a real focus loss,
 * leave, click or committed choice. Pump then lets queued messages run. Each check reads both the
 * row and the editor, since an edit made in one must show in the other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static RALTAVEL.Tests.TestFields;

namespace RALTAVEL.Tests
{
    /// <summary>
    /// The monitoring-case page of the main window: one MonitorCaseItem row per case, the editors
    /// below it for the selected case, and the signal strip above.
    /// </summary>
    public class MonitorCaseTests : IDisposable
    {
        readonly frmMainPE form;

        public MonitorCaseTests()
        {
            // The culture is set before the window is built, so it loads its zh-CN texts.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
            form = new frmMainPE();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
            // Leaves the thread on zh-CN, since some tests switch the window to English.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
        }

        MonitorCase Case(int i) { return form.ps.monitorCaseList[i]; }

        /// <summary>Shows the window on the case page so every control is loaded.</summary>
        void ShowCases()
        {
            form.Show();
            // Tab 2 is the case page; the controls are loaded once the window is shown.
            Get<TabControl>(form, "tabControl1").SelectedIndex = 2;
            Pump();
        }

        static void Pump()
        {
            // Runs a fixed five passes of queued messages rather than waiting until the queue is
            // idle.
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        /// <summary>Raises a control event the way user input does (OnLostFocus, OnLeave, ...).</summary>
        static void Raise(Control c, string onMethod)
        {
            // Walks from the runtime type up to its bases and takes the first type that declares a
            // nonpublic instance method of that name. Only methods taking a single EventArgs can
            // be raised this way, and MissingMethodException is thrown when none is found.
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(c, new object[] { EventArgs.Empty });
                    Pump();
                    return;
                }
            }
            throw new MissingMethodException(onMethod);
        }

        static void Choose(ComboBox cmb, int index)
        {
            cmb.SelectedIndex = index;
            // Setting SelectedIndex does not raise SelectionChangeCommitted, which fires only on a
            // user's choice, so it is raised here.
            Raise(cmb, "OnSelectionChangeCommitted");
        }

        /// <summary>
        /// Visible reads false while any parent is hidden, so both marks are only meaningful after
        /// ShowCases.
        /// </summary>
        static bool NameMark(MonitorCaseItem row) { return Get<PictureBox>(row, "pictureBox_mcitem_name_error").Visible; }
        static bool ItemMark(MonitorCaseItem row) { return Get<PictureBox>(row, "pictureBox_mcitem_item_error").Visible; }

        [Fact]
        public void CaseName_EditIsStoredAndEmptyOrDuplicateNamesAreMarked()
        {
            ShowCases();
            MonitorCaseItem row0 = form.caseItems[0], row1 = form.caseItems[1];
            // There are 16 rows, and a new project names its first case Case1.
            Assert.Equal(16, form.caseItems.Count);
            Assert.Equal("Case1", row0.tbName.Text);

            row0.tbName.Text = "";
            Raise(row0.tbName, "OnLostFocus");
            // An empty name is still stored, but it is marked.
            Assert.Equal("", Case(0).caseName);
            Assert.True(NameMark(row0));
            Assert.True(row0.HasError);

            row0.tbName.Text = "Case2";
            Raise(row0.tbName, "OnLostFocus");
            Assert.True(NameMark(row0));
            // A duplicate name marks both rows that carry it.
            Assert.True(NameMark(row1));

            row0.tbName.Text = "Gate";
            Raise(row0.tbName, "OnLostFocus");
            Assert.Equal("Gate", Case(0).caseName);
            // A unique name clears the marks on both rows.
            Assert.False(NameMark(row0) || NameMark(row1));
            Assert.False(row0.HasError || row1.HasError);
        }

        [Fact]
        public void StaticInput_RowAndEditorCycleTheSameCase()
        {
            Case(0).staticInputCondition[0] = (byte)StaticInput.HighLevel;
            Case(0).staticInputCondition[1] = 0;                    // input B not used
            form.ShowProject();
            ShowCases();
            MonitorCaseItem row = form.caseItems[0];
            StaticInputSubItem editor = form.caseStaticInput;
            // The editor holds the case's own array, not a copy, so a change through the row or
            // the editor changes the same bytes.
            Assert.Same(Case(0).staticInputCondition, editor.StaticInputSignals);
            Assert.False(row.bnStaticInputB.Enabled);
            // Input B is disabled in both places because its condition is 0.
            Assert.False(editor.bnStaticInputB.Enabled);

            // A click cycles 1, 0, /, then back to 1; the row and the editor each take their turn
            // and show the other's result.
            row.bnStaticInputA.PerformClick();          // 1 -> 0
            Pump();
            Assert.Equal((byte)StaticInput.LowLevel, Case(0).staticInputCondition[0]);
            Assert.Equal("0", editor.bnStaticInputA.Text);

            editor.bnStaticInputA.PerformClick();       // 0 -> /
            Pump();
            Assert.Equal((byte)StaticInput.Ignore, Case(0).staticInputCondition[0]);
            Assert.Equal("/", row.bnStaticInputA.Text);

            row.bnStaticInputA.PerformClick();          // / -> 1
            Pump();
            Assert.Equal((byte)StaticInput.HighLevel, Case(0).staticInputCondition[0]);
            Assert.Equal("1", editor.bnStaticInputA.Text);

            // a click on another row binds the editor to that case
            Raise(form.caseItems[1], "OnClick");
            Assert.Same(form.caseItems[1], form.selectedCaseItem);
            Assert.True(form.caseItems[1].IsSelected && !row.IsSelected);
            // The editor is rebound to case 1's array and shows its value.
            Assert.Same(Case(1).staticInputCondition, editor.StaticInputSignals);
            Assert.Equal("/", editor.bnStaticInputA.Text);
        }

        [Fact]
        public void Speed_RangeOutsideEncoderLimitsIsFlaggedInRowAndEditor()
        {
            form.ps.encoderCfg.minSpeed = -2000;
            form.ps.encoderCfg.maxSpeed = 2000;
            DynamicInputCondition speed = Case(0).dynamicInputCondition[0];
            form.ShowProject();
            ShowCases();
            MonitorCaseItem row = form.caseItems[0];
            DynamicInputSubItem editor = form.caseSpeed1;
            Assert.Equal("-2000", editor.tbMinSpeed.Text);

            // Use type 1, shown as Range in English, fills the range with the encoder limits -2000
            // and 2000.
            Choose(editor.cmbUseType, 1);               // Always -> a range over the encoder limits
            Assert.Equal(-2000, speed.minSpeed);
            Assert.Equal(2000, speed.maxSpeed);
            Assert.Equal("2000", row.tbSpeed1Max.Text);
            Assert.False(row.HasError);

            editor.tbMaxSpeed.Text = "3000";
            Raise(editor.tbMaxSpeed, "OnLeave");
            // A value outside the encoder limits is still stored, but with error code 0, a red
            // border in the editor, red text in the row and the row's item mark.
            Assert.Equal(3000, speed.maxSpeed);
            Assert.Equal(0, editor.ErrorTypeMaxSpeed);
            Assert.Equal(Color.Red, Get<PanelEx>(editor, "panelEx_max").BorderColor);
            Assert.Equal("3000", row.tbSpeed1Max.Text);
            Assert.Equal(0, row.speed1MaxError);
            Assert.Equal(Color.Red, row.tbSpeed1Max.ForeColor);
            Assert.True(ItemMark(row));
            Assert.True(row.HasError);

            editor.tbMaxSpeed.Text = "1500";
            Raise(editor.tbMaxSpeed, "OnLeave");
            // -1 means no error.
            Assert.Equal(-1, row.speed1MaxError);
            Assert.False(ItemMark(row) || row.HasError);
        }

        /// <summary>
        /// The error codes are -1 for none, 0 outside the encoder range, 1 near zero and 2 for min
        /// not below max. A min of 50 is flagged as near zero while 200 passes, and min 1800
        /// against max 1500 flags both boxes.
        /// </summary>
        [Theory]
        [InlineData("50", 1, -1)]        // near zero
        [InlineData("1800", 2, 2)]       // min >= max
        [InlineData("-3000", 0, -1)]     // below the encoder range
        public void Speed_RowAndEditorGiveTheSameErrorCodes(string min, int minError, int maxError)
        {
            form.ps.encoderCfg.minSpeed = -2000;
            form.ps.encoderCfg.maxSpeed = 2000;
            Case(0).dynamicInputCondition[0].minSpeed = 200;
            Case(0).dynamicInputCondition[0].maxSpeed = 1500;
            form.ShowProject();
            ShowCases();
            MonitorCaseItem row = form.caseItems[0];

            row.tbSpeed1Min.Text = min;
            Raise(row.tbSpeed1Min, "OnLostFocus");
            // The typed value is stored even when it gets an error code.
            Assert.Equal(int.Parse(min), Case(0).dynamicInputCondition[0].minSpeed);
            Assert.Equal(minError, row.speed1MinError);
            Assert.Equal(maxError, row.speed1MaxError);
            Assert.Equal(minError, form.caseSpeed1.ErrorTypeMinSpeed);
            Assert.Equal(maxError, form.caseSpeed1.ErrorTypeMaxSpeed);
            Assert.True(row.HasError);
        }

        [Fact]
        public void Speed_RangeChoiceKeepsTheValueOfABoxThatDoesNotParse()
        {
            form.ps.encoderCfg.minSpeed = -2000;
            form.ps.encoderCfg.maxSpeed = 2000;
            Case(0).dynamicInputCondition[0].minSpeed = 200;
            Case(0).dynamicInputCondition[0].maxSpeed = 1500;
            Case(0).dynamicInputCondition[1].minSpeed = 300;
            Case(0).dynamicInputCondition[1].maxSpeed = 1200;
            form.ShowProject();
            ShowCases();
            MonitorCaseItem row = form.caseItems[0];

            row.tbSpeed1Min.Text = "";                  // emptied, then the range is chosen again
            Raise(row.tbSpeed1Min, "OnLostFocus");
            // The max box is only typed into; choosing the range reads it, so 1800 is stored.
            row.tbSpeed1Max.Text = "1800";
            Choose(Get<ComboBox>(row, "cmbSpeed1UseType"), 1);
            // The empty min box does not parse, so choosing the range keeps the stored 200 instead
            // of an encoder limit.
            Assert.Equal(200, Case(0).dynamicInputCondition[0].minSpeed);
            Assert.Equal(1800, Case(0).dynamicInputCondition[0].maxSpeed);

            row.tbSpeed2Max.Text = "-";
            Raise(row.tbSpeed2Max, "OnLostFocus");
            Choose(Get<ComboBox>(row, "cmbSpeed2UseType"), 1);
            // A lone "-" does not parse either, so 1200 is kept.
            Assert.Equal(300, Case(0).dynamicInputCondition[1].minSpeed);
            Assert.Equal(1200, Case(0).dynamicInputCondition[1].maxSpeed);
        }

        [Fact]
        public void ZoneGroupAndContour_ChoiceShowsInRowAndEditor()
        {
            ShowCases();
            MonitorCaseItem row = form.caseItems[0];
            ComboBox rowFieldSet = Get<ComboBox>(row, "cmbFieldSetNo");
            ComboBox rowContour = Get<ComboBox>(row, "cmbContourNo");

            Choose(form.caseFieldSet.cmbFieldSetNo, 3);
            // Combo index is the zone group index plus one: 3 gives 2, and 0 gives
            // FieldSet.Unselected.
            Assert.Equal(2, Case(0).fieldSetIndex);
            Assert.Equal(3, rowFieldSet.SelectedIndex);

            Choose(rowFieldSet, 0);
            Assert.Equal(FieldSet.Unselected, Case(0).fieldSetIndex);
            Assert.Equal(0, form.caseFieldSet.cmbFieldSetNo.SelectedIndex);

            Choose(form.caseContour.cmbFieldSetNo, 5);
            // For contours, index 5 gives NoBasedConsistency, index 2 gives 1, and index 0 gives
            // Unused.
            Assert.Equal(ContourDetectionField.NoBasedConsistency, Case(0).contourDetectIndex);
            Assert.Equal(5, rowContour.SelectedIndex);

            Choose(rowContour, 2);
            Assert.Equal(1, Case(0).contourDetectIndex);
            Assert.Equal(2, form.caseContour.cmbFieldSetNo.SelectedIndex);

            Choose(form.caseContour.cmbFieldSetNo, 0);
            Assert.Equal(ContourDetectionField.Unused, Case(0).contourDetectIndex);
            Assert.Equal(0, rowContour.SelectedIndex);
        }

        [Fact]
        public void SignalStrip_WarnsForAlarmWithoutOutputAndFollowsWorkMode()
        {
            ShowCases();
            SignalAssociationView strip = Assert.IsType<SignalAssociationView>(form.signalView);
            Get<CheckBox>(strip, "chckBx_association_signal_alarm1").Checked = false;
            // An unchecked alarm shows its warning icon; alarm 2's icon stays hidden.
            Assert.True(Get<PictureBox>(strip, "pictureBox_sav_warning_alarm1").Visible);
            Assert.False(Get<PictureBox>(strip, "pictureBox_sav_warning_alarm2").Visible);

            form.ChangeLanguage("en");                 // AppLang hides the icons; the page shows them again
            Assert.Equal("Alarm 1", Get<CheckBox>(strip, "chckBx_association_signal_alarm1").Text);
            Assert.True(Get<PictureBox>(strip, "pictureBox_sav_warning_alarm1").Visible);

            Get<CheckBox>(strip, "chckBx_association_signal_alarm1").Checked = true;
            Assert.False(Get<PictureBox>(strip, "pictureBox_sav_warning_alarm1").Visible);

            ComboBox workMode = Get<ComboBox>(form, "cmbWorkMode");
            workMode.SelectedIndex = (int)FieldWorkMode.ProtectZoneMode;
            typeof(frmMainPE).GetMethod("cmbWorkMode_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { workMode, EventArgs.Empty });
            Pump();
            // Protect-zone mode replaces the strip with a SignalAssociationViewForPP.
            Assert.IsType<SignalAssociationViewForPP>(form.signalView);
            Assert.All(form.caseItems, r => Assert.Equal(1, r.WorkMode));
            Assert.Equal(1, form.caseFieldSet.WorkMode);
            // The new strip sits directly above the first row.
            Assert.Equal(form.caseItems[0].Top - form.signalView.Height, form.signalView.Top);
        }

        /// <summary>Handlers on a control's MouseEnter; each tooltip on the control adds one.</summary>
        static int MouseEnterHandlers(Control c)
        {
            // Counts the delegates stored under Control's MouseEnter key in the control's
            // protected Events list.
            object key = typeof(Control).GetField("MouseEnterEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            EventHandlerList events = (EventHandlerList)typeof(Component)
                .GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c, null);
            Delegate d = events[key];
            return d == null ? 0 : d.GetInvocationList().Length;
        }

        [Fact]
        public void SignalStrip_RepeatedHoverOverTheWarningsReusesOneTip()
        {
            ShowCases();
            SignalAssociationView strip = Assert.IsType<SignalAssociationView>(form.signalView);
            Get<CheckBox>(strip, "chckBx_association_signal_alarm1").Checked = false;
            Get<CheckBox>(strip, "chckBx_association_signal_alarm2").Checked = false;
            foreach (string icon in new[] { "pictureBox_sav_warning_alarm1", "pictureBox_sav_warning_alarm2" })
            {
                PictureBox warning = Get<PictureBox>(strip, icon);
                Assert.True(warning.Visible);
                Raise(warning, "OnMouseHover");
                // The count after one hover must equal the count after three, so a repeated hover
                // adds no new handler.
                int once = MouseEnterHandlers(warning);
                Raise(warning, "OnMouseHover");
                Raise(warning, "OnMouseHover");
                Assert.Equal(once, MouseEnterHandlers(warning));
            }
        }

        [Fact]
        public void LanguageSwitch_RelabelsRowsAndEditorsAndKeepsTheChoices()
        {
            Case(0).fieldSetIndex = 4;
            Case(0).contourDetectIndex = 0;
            Case(0).dynamicInputCondition[0].minSpeed = 200;
            Case(0).dynamicInputCondition[0].maxSpeed = 1500;
            form.ShowProject();
            ShowCases();
            MonitorCaseItem row = form.caseItems[0];

            form.ChangeLanguage("en");
            // Zone group index 4 is shown as 5, and contour index 0 as field 1.
            Assert.Equal("Zone group 5", Get<ComboBox>(row, "cmbFieldSetNo").Text);
            Assert.Equal("Recognition field 1", Get<ComboBox>(row, "cmbContourNo").Text);
            Assert.Equal("Range", Get<ComboBox>(row, "cmbSpeed1UseType").Text);
            Assert.Equal("Error", Get<Label>(row, "label_mcitem_item_error").Text);
            Assert.Equal("Range", form.caseSpeed1.cmbUseType.Text);
            Assert.Equal("1500", form.caseSpeed1.tbMaxSpeed.Text);
            Assert.Equal("Zone group 5", form.caseFieldSet.cmbFieldSetNo.Text);
            Assert.Equal("Recognition field 1", form.caseContour.cmbFieldSetNo.Text);

            form.ChangeLanguage("zh-CN");
            // Switching back relabels the same choices in the zh-CN texts.
            Assert.Equal("区域组 5", Get<ComboBox>(row, "cmbFieldSetNo").Text);
            Assert.Equal("范围", form.caseSpeed1.cmbUseType.Text);
        }

        [Fact]
        public void ErrorFrame_IsDrawnOnRowsBelowTheFirst()
        {
            Case(5).caseName = "";
            form.ShowProject();
            ShowCases();
            MonitorCaseItem row = form.caseItems[5];
            // The row is checked to be below the first row and to have an error, here from its
            // empty name.
            Assert.True(row.HasError && row.Top > row.Height);
            using (Bitmap bmp = new Bitmap(row.Width, row.Height))
            {
                row.DrawToBitmap(bmp, new Rectangle(Point.Empty, row.Size));
                // the row's own border may or may not be in the bitmap: look at the first pixels
                Func<int, int, bool> red = (x, y) => bmp.GetPixel(x, y).ToArgb() == Color.Red.ToArgb();
                // Each edge is checked at its midpoint on the first two pixels.
                Assert.True(red(0, row.Height / 2) || red(1, row.Height / 2), "left edge");
                Assert.True(red(row.Width / 2, 0) || red(row.Width / 2, 1), "top edge");
            }
        }

        [Fact]
        public void SubItems_ProtectModeShowsSecondCaptionAndSignalSetterRechecksBorders()
        {
            using (Form host = new Form())
            {
                // The sub-items are built alone on a plain form and take their settings through
                // property setters.
                FieldSetSelectSubItem fields = new FieldSetSelectSubItem { WorkMode = (int)FieldWorkMode.ContourRecognitionMode };
                DynamicInputSubItem speed = new DynamicInputSubItem { EncodersCfg = form.ps.encoderCfg };
                speed.Top = fields.Bottom;
                host.Controls.Add(fields);
                host.Controls.Add(speed);
                host.Show();
                Pump();

                fields.WorkMode = (int)FieldWorkMode.ProtectZoneMode;
                // Protect-zone mode shows the second field's caption.
                Assert.True(Get<Label>(fields, "lbField2").Visible);

                speed.DynamicInputSignal = new DynamicInputCondition { minSpeed = 50, maxSpeed = 1000 };
                // Assigning a condition rechecks it: min 50 gets error 1 and a red border.
                Assert.Equal(1, speed.ErrorTypeMinSpeed);
                Assert.Equal(Color.Red, Get<PanelEx>(speed, "panelEx_min").BorderColor);
                speed.DynamicInputSignal = new DynamicInputCondition { minSpeed = 200, maxSpeed = 1000 };
                // A valid min of 200 puts the border back to DimGray.
                Assert.Equal(Color.DimGray, Get<PanelEx>(speed, "panelEx_min").BorderColor);
            }
        }
    }
}
