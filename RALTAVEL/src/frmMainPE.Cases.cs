/*
 * Runs the monitor-case page. InitCasePage builds a scrollable row panel and a bottom editor strip
 * once. ShowCasePage rebuilds the signal view and one MonitorCaseItem per entry of
 * ps.monitorCaseList, then selects the first row. A row and the editors work on the same
 * MonitorCase object: editor changes call RefreshSelectedCaseItem to redraw the row, and row
 * changes call BindCaseEditors to reload the editors. After each change UpdateCaseErrors
 * recomputes the name and speed error marks, and AppLangCasePage redoes the layout and rebuilds
 * the speed editors for a new language.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 监控实例页：信号条在上，每个监控实例一行（MonitorCaseItem），下方为所选实例的编辑控件
    /// </summary>
    public partial class frmMainPE
    {
        private Panel pnlCaseRows;                          // 信号条和监控实例行（可滚动）
        private FlowLayoutPanel flpCaseEditors;             // 所选监控实例的编辑控件
        /// <summary>
        /// This is rebuilt by BuildSignalView on each ShowCasePage, so its concrete type can change
        /// between projects, and code that uses it tests the type first.
        /// </summary>
        internal UserControl signalView;                    // 工作模式1：SignalAssociationViewForPP，其它：SignalAssociationView
        /// <summary>
        /// Holds the rows in the same order as ps.monitorCaseList. The first row anchors the signal
        /// view, and CaseNameChanged rechecks every row.
        /// </summary>
        internal List<MonitorCaseItem> caseItems = new List<MonitorCaseItem>();
        /// <summary>
        /// This is null when the project has no monitor cases. The editor strip is then disabled,
        /// and every handler that edits a case returns early.
        /// </summary>
        internal MonitorCaseItem selectedCaseItem;
        internal StaticInputSubItem caseStaticInput;
        internal DynamicInputSubItem caseSpeed1;
        internal DynamicInputSubItem caseSpeed2;
        internal FieldSetSelectSubItem caseFieldSet;        // 区域组
        internal FieldSetSelectSubItem caseContour;         // 识别场（轮廓模式）
        /// <summary>
        /// Set once, by the static input editor's Load handler. BindStaticInput uses it to choose
        /// between copying the array and assigning it by reference.
        /// </summary>
        private bool caseStaticInputLoaded;

        partial void InitCasePage()
        {
            pnlCaseRows = new Panel();
            pnlCaseRows.Dock = DockStyle.Fill;
            pnlCaseRows.AutoScroll = true;
            pnlCaseRows.BackColor = Color.White;
            flpCaseEditors = new FlowLayoutPanel();
            flpCaseEditors.Dock = DockStyle.Bottom;
            flpCaseEditors.Height = 105;
            flpCaseEditors.AutoScroll = true;
            flpCaseEditors.BorderStyle = BorderStyle.FixedSingle;
            flpCaseEditors.BackColor = Color.White;
            // The fill panel is added before the bottom-docked strip, so the strip takes its 105
            // pixels first and the rows fill the rest of the tab.
            tabCases.Controls.Add(pnlCaseRows);
            tabCases.Controls.Add(flpCaseEditors);

            caseStaticInput = new StaticInputSubItem();
            caseStaticInput.SingleStaticSignalChanged += CaseEditor_Changed;
            // 载入后按钮才有序号，StaticInputSignals 的更改才会刷新按钮；此时改为直接编辑所选实例的数组
            caseStaticInput.Load += (s, e) => { caseStaticInputLoaded = true; BindStaticInput(); };
            // Both speed editors come from NewSpeedEditor, so they share the focus-leave and Enter
            // handlers that refresh the selected row.
            caseSpeed1 = NewSpeedEditor(Properties.Resources.monitorCaseSpeed1Info);
            caseSpeed2 = NewSpeedEditor(Properties.Resources.monitorCaseSpeed2Info);
            caseFieldSet = new FieldSetSelectSubItem();
            caseFieldSet.SelectionChangeCommitted += CaseFieldSet_SelectionChangeCommitted;
            // 载入时才建预览位图，载入后重画
            caseFieldSet.Load += (s, e) => BindFieldSetEditors();
            caseContour = new FieldSetSelectSubItem();
            // The contour editor is fixed to the contour type and mode here. AppLangCasePage sets
            // WorkMode again after AppLang resets the layout.
            caseContour.ft1 = FieldType.ContourRecognition;
            caseContour.WorkMode = (int)FieldWorkMode.ContourRecognitionMode;
            caseContour.SelectionChangeCommitted += CaseContour_SelectionChangeCommitted;
            caseContour.Load += (s, e) => BindFieldSetEditors();
            flpCaseEditors.Controls.Add(caseStaticInput);
            flpCaseEditors.Controls.Add(caseSpeed1);
            flpCaseEditors.Controls.Add(caseSpeed2);
            flpCaseEditors.Controls.Add(caseFieldSet);
            flpCaseEditors.Controls.Add(caseContour);
            // 区域组和轮廓场在其它页上编辑，回到本页时重画编辑控件的预览（行在 Paint 中直接读取）
            tabControl1.SelectedIndexChanged += (s, e) =>
            {
                if (tabControl1.SelectedTab == tabCases)
                    BindCaseEditors();
            };
        }

        /// <summary>
        /// 按当前 ps 重建信号条、监控实例行和编辑控件
        /// </summary>
        partial void ShowCasePage()
        {
            // Old rows are removed and disposed before new ones are built. The selection is
            // cleared because it would otherwise point at a disposed row.
            pnlCaseRows.SuspendLayout();
            foreach (MonitorCaseItem item in caseItems)
            {
                pnlCaseRows.Controls.Remove(item);
                item.Dispose();
            }
            caseItems.Clear();
            selectedCaseItem = null;
            // Resetting the scroll offset makes BuildSignalView place the signal view at the panel
            // origin, so the row coordinates below start from an unscrolled top.
            pnlCaseRows.AutoScrollPosition = Point.Empty;
            BuildSignalView();
            // Rows stack directly under the signal view. With a view bottom of 40 and rows 60
            // high, the rows get y = 40, 100 and 160.
            int y = signalView.Bottom;
            foreach (MonitorCase mc in ps.monitorCaseList)
            {
                MonitorCaseItem item = new MonitorCaseItem(mc, ps);
                item.Location = new Point(0, y);
                item.Click += CaseItem_Click;
                item.CaseNameChanged += CaseItem_CaseNameChanged;
                item.CaseStaticInputConditionChanged += CaseItem_CaseChanged;
                item.CaseSpeed1Changed += CaseItem_CaseChanged;
                item.CaseSpeed2Changed += CaseItem_CaseChanged;
                item.CaseContourFieldChanged += CaseItem_CaseChanged;
                item.CaseFieldSetChanged += CaseItem_CaseChanged;
                // 行在载入时检查速度、算出宽度并挂上选中着色，之后才能标记错误、对齐信号条和显示选中
                item.Load += CaseItem_Load;
                // A row's width is only known after it loads, so each resize places the signal
                // view again against the first row.
                item.Resize += (s, e) => PlaceSignalView();
                pnlCaseRows.Controls.Add(item);
                caseItems.Add(item);
                y += item.Height;
            }
            pnlCaseRows.ResumeLayout();
            PlaceSignalView();
            SetFieldSetEditorMode();
            // With no cases, null is passed, which disables the editor strip.
            SelectCaseItem(caseItems.Count > 0 ? caseItems[0] : null);
            // Rows that have not loaded yet have no speed errors computed, so CaseItem_Load checks
            // them again.
            foreach (MonitorCaseItem item in caseItems)
                UpdateCaseErrors(item);
        }

        partial void AppLangCasePage(string lang)
        {
            // The AppLang call is chosen by the view's concrete type, because the two signal view
            // classes share no common method here.
            if (signalView is SignalAssociationView)
                ((SignalAssociationView)signalView).AppLang(lang, null);
            else
                ((SignalAssociationViewForPP)signalView).AppLang(lang, null);
            UpdateSignalWarnings();
            foreach (MonitorCaseItem item in caseItems)
            {
                item.AppLang(null);
                // 标题在 Paint 中按当前语言绘制
                item.Invalidate();
                UpdateCaseErrors(item);
            }
            // AppLang 恢复设计时的布局和文字，再设一次工作模式恢复该模式的布局
            caseFieldSet.AppLang(null);
            caseContour.AppLang(null);
            SetFieldSetEditorMode();
            caseContour.WorkMode = (int)FieldWorkMode.ContourRecognitionMode;
            // 速度编辑控件没有 AppLang，按新语言重建
            caseSpeed1 = ReplaceSpeedEditor(caseSpeed1, Properties.Resources.monitorCaseSpeed1Info);
            caseSpeed2 = ReplaceSpeedEditor(caseSpeed2, Properties.Resources.monitorCaseSpeed2Info);
            // This rebinding is needed because the rebuilt speed editors are empty until the
            // selected case is loaded into them.
            BindCaseEditors();
        }

        DynamicInputSubItem NewSpeedEditor(string name)
        {
            DynamicInputSubItem speed = new DynamicInputSubItem { DisplayName = name };
            speed.onSubFocusLeave += CaseEditor_Changed;
            speed.onSubEnterKeyDown += CaseEditor_Changed;
            return speed;
        }

        DynamicInputSubItem ReplaceSpeedEditor(DynamicInputSubItem old, string name)
        {
            DynamicInputSubItem speed = NewSpeedEditor(name);
            // The old editor's position is taken before it is removed, so the new editor stays in
            // the same slot. For example, caseSpeed1 stays at index 1, between the static input
            // and the second speed editor. The caller must store the returned control, because the
            // old one is disposed.
            int index = flpCaseEditors.Controls.GetChildIndex(old);
            flpCaseEditors.Controls.Remove(old);
            old.Dispose();
            flpCaseEditors.Controls.Add(speed);
            flpCaseEditors.Controls.SetChildIndex(speed, index);
            return speed;
        }

        /// <summary>
        /// 工作模式1用 SignalAssociationViewForPP（两个 OSSD），其它用 SignalAssociationView（OSSD1、报警1、报警2）
        /// </summary>
        void BuildSignalView()
        {
            if (signalView != null)
            {
                pnlCaseRows.Controls.Remove(signalView);
                signalView.Dispose();
            }
            // In ProtectZoneMode the view has no alarm checkboxes, so UpdateSignalWarnings returns
            // early for it. Other modes wire both alarm checkboxes to refresh the warnings.
            if (ps.WorkMode == (int)FieldWorkMode.ProtectZoneMode)
            {
                signalView = new SignalAssociationViewForPP();
            }
            else
            {
                SignalAssociationView sav = new SignalAssociationView();
                AlarmCheckBox(sav, 1).CheckedChanged += (s, e) => UpdateSignalWarnings();
                AlarmCheckBox(sav, 2).CheckedChanged += (s, e) => UpdateSignalWarnings();
                signalView = sav;
            }
            // This places the view at the top of the scrolled content. After the reset in
            // ShowCasePage that is (0,0), and PlaceSignalView moves it later.
            signalView.Location = pnlCaseRows.AutoScrollPosition;
            pnlCaseRows.Controls.Add(signalView);
            UpdateSignalWarnings();
        }

        /// <summary>
        /// 信号条放在第一行之上，各列对准行中的区域预览：行宽在 InitialBoundaryInfo 中止于第三个预览中心右侧
        /// 70 像素，预览中心相距 110，第一个中心距右边 290；信号条各列宽 110，第一列中心在 55
        /// </summary>
        void PlaceSignalView()
        {
            if (signalView == null || caseItems.Count == 0)
                return;
            MonitorCaseItem first = caseItems[0];
            // Example: a first row at left 0 with width 800 gives x = 800 - 290 - 55 = 455. The
            // first column centre is then 455 + 55 = 510, which equals the first preview centre at
            // 800 - 290. The y value sets the view's bottom edge on the first row's top edge.
            signalView.Location = new Point(first.Left + first.Width - 290 - 55, first.Top - signalView.Height);
        }

        static CheckBox AlarmCheckBox(SignalAssociationView sav, int alarm)
        {
            // The checkbox is found by control name. For example, alarm 2 looks up
            // chckBx_association_signal_alarm2.
            return (CheckBox)sav.Controls["chckBx_association_signal_alarm" + alarm];
        }

        /// <summary>
        /// 报警1/2 未勾选（该警告区没有报警输出）时显示警告标记
        /// </summary>
        void UpdateSignalWarnings()
        {
            SignalAssociationView sav = signalView as SignalAssociationView;
            if (sav == null)
                return;
            sav.ResetDisplay();
            // A checked box passes 0, which shows no mark, and an unchecked box passes 1, which
            // shows the warning symbol.
            sav.SetErrorSymbolForAlrm1(AlarmCheckBox(sav, 1).Checked ? 0 : 1);
            sav.SetErrorSymbolForAlrm2(AlarmCheckBox(sav, 2).Checked ? 0 : 1);
        }

        private void CaseItem_Load(object sender, EventArgs e)
        {
            MonitorCaseItem item = (MonitorCaseItem)sender;
            UpdateCaseErrors(item);
            // A row selected before it loaded could not show its selection then, so the selection
            // is applied again here.
            if (item == selectedCaseItem)
                item.IsSelected = true;
        }

        private void CaseItem_Click(object sender, EventArgs e)
        {
            SelectCaseItem((MonitorCaseItem)sender);
        }

        internal void SelectCaseItem(MonitorCaseItem item)
        {
            selectedCaseItem = item;
            foreach (MonitorCaseItem it in caseItems)
            {
                // Only rows whose selected state actually changes are written to. The new item
                // ends up selected and every other row ends up deselected.
                if (it.IsSelected != (it == item))
                    it.IsSelected = it == item;
            }
            BindCaseEditors();
        }

        /// <summary>
        /// 编辑控件显示并编辑所选监控实例
        /// </summary>
        void BindCaseEditors()
        {
            // When nothing is selected the strip is disabled, and the editors keep whatever they
            // showed last.
            flpCaseEditors.Enabled = selectedCaseItem != null;
            if (selectedCaseItem == null)
                return;
            MonitorCase mc = selectedCaseItem.monitorCase;
            BindStaticInput();
            // Speed 1 and speed 2 map to dynamicInputCondition[0] and [1]. Both are checked
            // against the project's encoder configuration.
            caseSpeed1.UpdateAllData(mc.dynamicInputCondition[0], ps.encoderCfg);
            caseSpeed2.UpdateAllData(mc.dynamicInputCondition[1], ps.encoderCfg);
            BindFieldSetEditors();
        }

        void BindStaticInput()
        {
            if (selectedCaseItem == null)
                return;
            // 载入前只显示一份副本；载入后直接编辑所选实例的数组
            if (caseStaticInputLoaded)
                caseStaticInput.StaticInputSignals = selectedCaseItem.monitorCase.staticInputCondition;
            else
                caseStaticInput.SetInputSignals(selectedCaseItem.monitorCase.staticInputCondition);
        }

        void SetFieldSetEditorMode()
        {
            caseFieldSet.ft1 = FieldType.Protect;
            // In ProtectZoneMode the second field shows as a protection field. In other modes it
            // shows as alarm level 1.
            caseFieldSet.ft2 = ps.WorkMode == (int)FieldWorkMode.ProtectZoneMode ? FieldType.Protect : FieldType.Alarm_Lvl1;
            caseFieldSet.ft3 = FieldType.Alarm_Lvl2;
            caseFieldSet.WorkMode = ps.WorkMode;
        }

        /// <summary>
        /// 区域组：0 未选择，1..64 为区域组 1..64；识别场：0 未使用，1..4 为识别场 1..4，5 无匹配识别场
        /// </summary>
        void BindFieldSetEditors()
        {
            if (selectedCaseItem == null)
                return;
            MonitorCase mc = selectedCaseItem.monitorCase;
            // Combo item = fieldSetIndex + 1, so fieldSetIndex 0 shows item 1. Any index outside
            // the list, FieldSet.Unselected included, shows item 0 with empty previews.
            if (mc.fieldSetIndex >= 0 && mc.fieldSetIndex < ps.alFieldSets.Count)
            {
                FieldSet fs = ps.alFieldSets[mc.fieldSetIndex];
                caseFieldSet.InitData(fs.pfField1, fs.pfField2, fs.pfField3);
                caseFieldSet.cmbFieldSetNo.SelectedIndex = mc.fieldSetIndex + 1;
            }
            else
            {
                caseFieldSet.InitData(null, null, null);
                caseFieldSet.cmbFieldSetNo.SelectedIndex = 0;
            }
            // Contour indices 0..3 show items 1..4 with that field's preview. NoBasedConsistency
            // shows item 5, and any other value shows item 0.
            if (mc.contourDetectIndex >= 0 && mc.contourDetectIndex < 4)
            {
                caseContour.InitData(ps.contourDetectionFieldList[mc.contourDetectIndex].pfContourField);
                caseContour.cmbFieldSetNo.SelectedIndex = mc.contourDetectIndex + 1;
            }
            else
            {
                caseContour.InitData(null);
                caseContour.cmbFieldSetNo.SelectedIndex = mc.contourDetectIndex == ContourDetectionField.NoBasedConsistency ? 5 : 0;
            }
        }

        private void CaseFieldSet_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (selectedCaseItem == null)
                return;
            int index = caseFieldSet.cmbFieldSetNo.SelectedIndex;
            // This is the reverse of the mapping in BindFieldSetEditors: item 3 stores index 2,
            // and item 0 or no selection (-1) stores FieldSet.Unselected. The editors are then
            // rebound to load the new set's previews before the row is redrawn.
            selectedCaseItem.monitorCase.fieldSetIndex = index <= 0 ? FieldSet.Unselected : index - 1;
            BindFieldSetEditors();
            RefreshSelectedCaseItem();
        }

        private void CaseContour_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (selectedCaseItem == null)
                return;
            int index = caseContour.cmbFieldSetNo.SelectedIndex;
            // Item 0 or -1 stores Unused, items 1..4 store indices 0..3, and item 5 or higher
            // stores NoBasedConsistency.
            if (index <= 0)
                selectedCaseItem.monitorCase.contourDetectIndex = ContourDetectionField.Unused;
            else if (index <= 4)
                selectedCaseItem.monitorCase.contourDetectIndex = index - 1;
            else
                selectedCaseItem.monitorCase.contourDetectIndex = ContourDetectionField.NoBasedConsistency;
            BindFieldSetEditors();
            RefreshSelectedCaseItem();
        }

        /// <summary>
        /// 编辑控件改了所选实例（静态输入、速度）后刷新该行
        /// </summary>
        private void CaseEditor_Changed(object sender, EventArgs e)
        {
            RefreshSelectedCaseItem();
        }

        void RefreshSelectedCaseItem()
        {
            if (selectedCaseItem == null)
                return;
            // The row rereads its data from the same MonitorCase object and repaints. Its error
            // marks are then recomputed, because changed speeds can now fall outside the encoder
            // range.
            selectedCaseItem.InitData(selectedCaseItem.monitorCase, ps);
            selectedCaseItem.Invalidate();
            UpdateCaseErrors(selectedCaseItem);
        }

        /// <summary>
        /// 行中改了所选实例后刷新编辑控件
        /// </summary>
        private void CaseItem_CaseChanged(object sender, EventArgs e)
        {
            MonitorCaseItem item = (MonitorCaseItem)sender;
            UpdateCaseErrors(item);
            // Only the selected case is shown in the editors, so edits on any other row just
            // update that row's error marks.
            if (item == selectedCaseItem)
                BindCaseEditors();
        }

        private void CaseItem_CaseNameChanged(object sender, EventArgs e)
        {
            // 重名涉及其它行，全部重查
            foreach (MonitorCaseItem item in caseItems)
                UpdateCaseErrors(item);
        }

        /// <summary>
        /// 名称错误：0 无，1 名称为空，2 与其它监控实例重名
        /// </summary>
        internal int CaseNameError(MonitorCase mc)
        {
            // A name that is empty or only whitespace gives 1.
            if (string.IsNullOrWhiteSpace(mc.caseName))
                return 1;
            // Other cases are compared by reference and by exact string match. For example, two
            // cases both named "A" each get 2, so both rows are marked.
            foreach (MonitorCase other in ps.monitorCaseList)
            {
                if (other != mc && other.caseName == mc.caseName)
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// 名称错误标在名称旁；速度超出编码器范围等错误标在行上；有任一错误时行画红框
        /// </summary>
        void UpdateCaseErrors(MonitorCaseItem item)
        {
            int nameError = CaseNameError(item.monitorCase);
            // Each of the four speed error fields holds -1 when it is fine, so any other value
            // counts as a speed error.
            bool speedError = item.speed1MinError != -1 || item.speed1MaxError != -1 ||
                item.speed2MinError != -1 || item.speed2MaxError != -1;
            item.SetErrorSymbolForName(nameError);
            item.SetErrorSymbolForMCItem(speedError ? 1 : 0);
            item.HasError = nameError > 0 || speedError;
        }
    }
}
