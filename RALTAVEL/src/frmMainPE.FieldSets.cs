/*
 * Builds and runs the main window's field-set page and the project open and save commands. The
 * page has a strip of thumbnails, one per field set in ps, a toolbar, and picMain, which draws the
 * opened field set. Opening a field set makes its three physical point arrays the editing target.
 * FitView picks a scale from their extent and converts them into the pFieldBoundayN screen arrays,
 * which painting and frmEdit use. Edits come back through ApplyFieldEditorResult and SerializeNow,
 * and each change records an undo step of cloned arrays that undo and redo copy back. Project
 * files and configurations read from the device both load through ReadProject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 主窗口：区域组页（64个区域组缩略图、picMain、区域点编辑）和项目文件的打开/保存
    /// </summary>
    public partial class frmMainPE
    {
        /// <summary>
        /// 主绘图区：以屏幕坐标绘制打开的区域组
        /// </summary>
        public PictureBox picMain;
        /// <summary>
        /// 选中的点（Selectedpoint），在 picMain 上突出显示
        /// </summary>
        public ArrayList alSelected = new ArrayList();
        /// <summary>
        /// 打开（编辑中）的区域组；未打开时为 null
        /// </summary>
        public FieldSet editingFieldSet;
        /// <summary>
        /// 打开的区域组序号（0..63），-1 = 未打开
        /// </summary>
        public int editingFieldSetIndex = -1;
        /// <summary>
        /// 编辑的区域（0=区域1；1=区域2；2=区域3）
        /// </summary>
        public int iFieldSelected;
        /// <summary>
        /// 上次 SerializeNow 之后点是否改变
        /// </summary>
        public bool bPointsEdited;
        /// <summary>
        /// 打开的区域组三个区域的屏幕坐标，每个角度步一个点，PointF.Empty 表示未定义
        /// </summary>
        public PointF[] pFieldBounday1 = new PointF[Program.iPointCount];
        public PointF[] pFieldBounday2 = new PointF[Program.iPointCount];
        public PointF[] pFieldBounday3 = new PointF[Program.iPointCount];
        /// <summary>
        /// 打开的区域组的撤销/恢复步骤（Steps[CurrentStep] 为当前状态，Steps[0] 为打开时的状态）
        /// </summary>
        public EditOperationsInfo editOperations;

        /// <summary>
        /// Toolbar controls created in code by InitFieldSetPage.
        /// </summary>
        private Panel pnlFieldSetTools;
        private Label lbWorkMode;
        private ComboBox cmbWorkMode;
        private ComboBox cmbField;
        private Button btEditField;
        private Button btUndoFieldSet;
        private Button btRedoFieldSet;
        private FlowLayoutPanel flpFieldSets;
        /// <summary>
        /// Index i holds the thumbnail of ps.alFieldSets[i]; opening and clearing look field sets
        /// up by this index.
        /// </summary>
        private List<FieldSetView> fieldSetViews = new List<FieldSetView>();

        /// <summary>
        /// A larger value zooms out; FitView sets it from the opened field set's extent.
        /// </summary>
        private float fViewScale = 1;           // picMain 的比例：物理单位/像素
        private PointF pViewOrigin;             // 扫描仪在 picMain 上的位置
        /// <summary>
        /// Null until a project is opened or saved; later offered as the default name in the save
        /// dialog.
        /// </summary>
        private string projectFileName;
        /// <summary>
        /// Window title captured at startup, the base for showing the file name.
        /// </summary>
        private string sTitle;
        // 工作模式选择的位置 → ps.WorkMode（轮廓识别模式只用于监控实例的识别场列，不是项目的工作模式）
        private static readonly int[] workModes = { (int)FieldWorkMode.ProtectWarningZoneMode, (int)FieldWorkMode.ProtectZoneMode };

        partial void InitFieldSetPage()
        {
            sTitle = this.Text;
            tabFieldSets.SuspendLayout();

            picMain = new PictureBox();
            picMain.Name = "picMain";
            picMain.Dock = DockStyle.Fill;
            picMain.BackColor = Color.White;
            picMain.BorderStyle = BorderStyle.FixedSingle;
            picMain.Paint += picMain_Paint;
            // The screen arrays depend on picMain's size, so a resize refits them before
            // repainting.
            picMain.Resize += (s, e) => { FitView(); picMain.Invalidate(); };

            flpFieldSets = new FlowLayoutPanel();
            flpFieldSets.Name = "flpFieldSets";
            flpFieldSets.Dock = DockStyle.Left;
            // Room for three thumbnails of 120 px plus 3 px margin on each side (126 each), the
            // scrollbar and 8 px.
            flpFieldSets.Width = 3 * 126 + SystemInformation.VerticalScrollBarWidth + 8;
            flpFieldSets.AutoScroll = true;
            flpFieldSets.BackColor = Color.Gainsboro;

            pnlFieldSetTools = new Panel();
            pnlFieldSetTools.Name = "pnlFieldSetTools";
            pnlFieldSetTools.Dock = DockStyle.Top;
            pnlFieldSetTools.Height = 36;
            lbWorkMode = new Label { Name = "lbWorkMode", AutoSize = true, Location = new Point(8, 11) };
            cmbWorkMode = new ComboBox { Name = "cmbWorkMode", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 7), Width = 320 };
            cmbField = new ComboBox { Name = "cmbField", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(420, 7), Width = 140 };
            btEditField = new Button { Name = "btEditField", Location = new Point(570, 5), Size = new Size(140, 25), Enabled = false };
            btUndoFieldSet = new Button { Name = "btUndoFieldSet", Location = new Point(720, 5), Size = new Size(80, 25), TextImageRelation = TextImageRelation.ImageBeforeText };
            btRedoFieldSet = new Button { Name = "btRedoFieldSet", Location = new Point(805, 5), Size = new Size(80, 25), TextImageRelation = TextImageRelation.ImageBeforeText };
            pnlFieldSetTools.Controls.AddRange(new Control[] { lbWorkMode, cmbWorkMode, cmbField, btEditField, btUndoFieldSet, btRedoFieldSet });

            cmbWorkMode.SelectionChangeCommitted += cmbWorkMode_SelectionChangeCommitted;
            // Index -1 during Items.Clear is ignored, so the last choice survives the refill in
            // SetFieldSetPageTexts.
            cmbField.SelectedIndexChanged += (s, e) => { if (cmbField.SelectedIndex >= 0) iFieldSelected = cmbField.SelectedIndex; };
            btEditField.Click += btEditField_Click;
            btUndoFieldSet.Click += (s, e) => UndoFieldSet();
            btRedoFieldSet.Click += (s, e) => RedoFieldSet();

            // 停靠顺序：先工具栏（上），再缩略图（左），picMain 填充其余部分
            tabFieldSets.Controls.Add(picMain);
            tabFieldSets.Controls.Add(flpFieldSets);
            tabFieldSets.Controls.Add(pnlFieldSetTools);
            tabFieldSets.ResumeLayout(true);

            tsmiOpen.Click += tsmiOpen_Click;
            tsmiSave.Click += tsmiSave_Click;
        }

        /// <summary>
        /// 按当前 ps 重建64个区域组缩略图；不打开任何区域组
        /// </summary>
        partial void ShowFieldSetPage()
        {
            // Old thumbnails are disposed before the rebuild so their handles are released.
            flpFieldSets.SuspendLayout();
            foreach (FieldSetView v in fieldSetViews)
                v.Dispose();
            fieldSetViews.Clear();
            flpFieldSets.Controls.Clear();
            for (int i = 0; i < ps.alFieldSets.Count; i++)
            {
                // Each thumbnail receives the work mode when it is created, so a mode change needs
                // a rebuild.
                FieldSetView v = new FieldSetView(ps.alFieldSets[i], ps.WorkMode);
                v.Size = new Size(120, 100);
                v.Margin = new Padding(3);
                v.Click += FieldSetView_Click;
                v.BoundaryCleared += FieldSetView_BoundaryCleared;
                fieldSetViews.Add(v);
                flpFieldSets.Controls.Add(v);
            }
            flpFieldSets.ResumeLayout(true);
            SetFieldSetPageTexts();
            // The page always ends with no field set open and the undo history dropped.
            CloseFieldSet();
        }

        partial void AppLangFieldSetPage(string lang)
        {
            SetFieldSetPageTexts();
        }

        /// <summary>
        /// 本页的文字：工作模式、区域选择（工作模式2有三个区域，其余两个）、编辑、撤销、恢复
        /// </summary>
        private void SetFieldSetPageTexts()
        {
            // The edit, undo and redo labels reuse frmEdit's resource strings.
            ComponentResourceManager rmEdit = new ComponentResourceManager(typeof(frmEdit));
            lbWorkMode.Text = Properties.Resources.workMode;
            btEditField.Text = rmEdit.GetString("$this.Text") + "...";
            btUndoFieldSet.Text = rmEdit.GetString("toolStripButton1.Text");
            btRedoFieldSet.Text = rmEdit.GetString("toolStripButton2.Text");

            cmbWorkMode.Items.Clear();
            cmbWorkMode.Items.Add(Properties.Resources.protectZone + " + " + Properties.Resources.warnZone1 + " + " + Properties.Resources.warnZone2);   // ProtectWarningZoneMode
            cmbWorkMode.Items.Add(Properties.Resources.protectZone1 + " + " + Properties.Resources.protectZone2);     // ProtectZoneMode
            // A work mode not in workModes gives -1, leaving the combo box empty.
            cmbWorkMode.SelectedIndex = Array.IndexOf(workModes, ps.WorkMode);

            int field = iFieldSelected;
            cmbField.Items.Clear();
            if (ps.WorkMode == (int)FieldWorkMode.ProtectZoneMode)
            {
                cmbField.Items.Add(Properties.Resources.protectZone1);
                cmbField.Items.Add(Properties.Resources.protectZone2);
            }
            else
            {
                cmbField.Items.Add(Properties.Resources.protectZone);
                cmbField.Items.Add(Properties.Resources.warnZone1);
                if (ps.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
                    cmbField.Items.Add(Properties.Resources.warnZone2);
            }
            // Keeps the previous field, clamped to the new list. For example, field 2 after
            // switching to ProtectZoneMode becomes 1.
            cmbField.SelectedIndex = Math.Min(field, cmbField.Items.Count - 1);
        }

        private void cmbWorkMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Ignores an empty selection or the mode already in use.
            if (cmbWorkMode.SelectedIndex < 0 || workModes[cmbWorkMode.SelectedIndex] == ps.WorkMode)
                return;
            // The open index is saved before the redisplay so the same field set can be reopened
            // afterwards.
            int index = editingFieldSetIndex;
            ps.WorkMode = workModes[cmbWorkMode.SelectedIndex];
            // 其它页也依赖工作模式，所以整个项目重新显示，然后再打开原来的区域组
            ShowProject();
            if (index != -1)
                OpenFieldSet(index);
        }

        private void FieldSetView_Click(object sender, EventArgs e)
        {
            OpenFieldSet(fieldSetViews.IndexOf((FieldSetView)sender));
        }

        /// <summary>
        /// 缩略图的 X 已清空该区域组（sender 为其中的按钮）：打开的区域组重新显示
        /// </summary>
        private void FieldSetView_BoundaryCleared(object sender, EventArgs e)
        {
            // Sender is the thumbnail's button, so its Parent is the thumbnail; clearing any other
            // field set needs no redraw here.
            if (fieldSetViews.IndexOf((FieldSetView)((Control)sender).Parent) != editingFieldSetIndex)
                return;
            // Records the cleared state as an undo step; FitView then rebuilds the screen arrays
            // from the cleared points.
            AddEditStep();
            alSelected.Clear();
            FitView();
            picMain.Invalidate();
        }

        /// <summary>
        /// 在 picMain 中打开区域组并选中其缩略图
        /// </summary>
        public void OpenFieldSet(int index)
        {
            // Out-of-range indexes, including -1 from IndexOf, are ignored.
            if (index < 0 || index >= fieldSetViews.Count)
                return;
            for (int i = 0; i < fieldSetViews.Count; i++)
                fieldSetViews[i].IsSelected = (i == index);
            editingFieldSetIndex = index;
            editingFieldSet = ps.alFieldSets[index];
            alSelected.Clear();
            // Each opening starts a fresh history whose step 0 is the state at opening.
            editOperations = new EditOperationsInfo();
            editOperations.FieldSetId = index;
            AddEditStep();
            FitView();
            btEditField.Enabled = true;
            picMain.Invalidate();
        }

        private void CloseFieldSet()
        {
            editingFieldSetIndex = -1;
            editingFieldSet = null;
            editOperations = null;
            alSelected.Clear();
            FitView();
            btEditField.Enabled = false;
            UpdateUndoRedoButtons();
            picMain.Invalidate();
        }

        #region 区域点编辑（frmEdit）
        private void btEditField_Click(object sender, EventArgs e)
        {
            frmEdit fe = CreateFieldEditor();
            DialogResult result = fe.ShowDialog(this);
            ApplyFieldEditorResult(fe, result);
            fe.Dispose();
        }

        /// <summary>
        /// 为打开的区域组中选择的区域建立 frmEdit：物理点为区域组自己的数组，屏幕点为 pFieldBoundayN
        /// </summary>
        public frmEdit CreateFieldEditor()
        {
            // Takes the field from the combo box, so the editor always edits the field shown as
            // selected.
            iFieldSelected = cmbField.SelectedIndex;
            PointF[] phys = GetField(editingFieldSet, iFieldSelected);
            PointF[] scr = GetBoundary(iFieldSelected);
            alSelected.Clear();
            picMain.Invalidate();
            return new frmEdit(ref phys, ref scr, this);
        }

        /// <summary>
        /// frmEdit 关闭之后：确定时把列表中的点写回区域组；有改变时保存并记下撤销步骤
        /// </summary>
        public void ApplyFieldEditorResult(frmEdit fe, DialogResult result)
        {
            // On OK the editor's physical points are copied into the field set's existing array
            // and the screen points recomputed from them.
            if (result == DialogResult.OK)
            {
                PointF[] field = GetField(editingFieldSet, iFieldSelected);
                PointF[] scr = GetBoundary(iFieldSelected);
                fe.ptPhysics.CopyTo(field, 0);
                for (int i = 0; i < Program.iPointCount; i++)
                    scr[i] = PhysicsToScreen(field[i]);
            }
            // SerializeNow converts the screen arrays back into physical points, rounding them to
            // two decimals, before the new state is recorded.
            if (fe.bEdited)
            {
                SerializeNow();
                AddEditStep();
            }
            alSelected.Clear();
            // Refits because the edit may have changed the extent.
            FitView();
            picMain.Invalidate();
        }

        /// <summary>
        /// 0 gives field 1, 1 gives field 2, any other value gives field 3.
        /// </summary>
        private static PointF[] GetField(FieldSet fs, int field)
        {
            if (field == 0)
                return fs.pfField1;
            if (field == 1)
                return fs.pfField2;
            return fs.pfField3;
        }

        private PointF[] GetBoundary(int field)
        {
            if (field == 0)
                return pFieldBounday1;
            if (field == 1)
                return pFieldBounday2;
            return pFieldBounday3;
        }

        /// <summary>
        /// 把 pFieldBoundayN 换算回物理坐标（保留两位小数）写入打开的区域组（原数组），并更新派生数组
        /// </summary>
        public void SerializeNow()
        {
            for (int i = 0; i < Program.iPointCount; i++)
            {
                editingFieldSet.pfField1[i] = RoundPoint(ScreenToPhysics(pFieldBounday1[i]));
                editingFieldSet.pfField2[i] = RoundPoint(ScreenToPhysics(pFieldBounday2[i]));
                editingFieldSet.pfField3[i] = RoundPoint(ScreenToPhysics(pFieldBounday3[i]));
            }
            // The derived arrays are refreshed after the point arrays change.
            editingFieldSet.UpdateDerivedArrays();
            // Repaints the thumbnail, which draws from the same field set.
            fieldSetViews[editingFieldSetIndex].Invalidate();
        }

        private static PointF RoundPoint(PointF p)
        {
            // A point at exactly (0,0) equals PointF.Empty and is treated as undefined here.
            if (p == PointF.Empty)
                return p;
            // Rounds each coordinate to two decimals, e.g. 1234.567 becomes 1234.57.
            return new PointF((float)Math.Round(p.X, 2), (float)Math.Round(p.Y, 2));
        }

        /// <summary>
        /// 选中的点只有这一个
        /// </summary>
        public void ResetSelect(int id, PointF screenPt)
        {
            alSelected.Clear();
            Selectedpoint sp = new Selectedpoint();
            sp.id = id;
            sp.p = screenPt;
            alSelected.Add(sp);
        }
        #endregion

        #region 撤销/恢复（EditOperationsInfo）
        /// <summary>
        /// 记下打开的区域组的当前状态；当前步骤之后的步骤被丢弃
        /// </summary>
        private void AddEditStep()
        {
            // Drops the redo steps. For example, with 5 steps and CurrentStep 2, steps 4 and 3 are
            // removed; after the add there are 4 steps and CurrentStep is 3.
            for (int i = editOperations.Steps.Count - 1; i > editOperations.CurrentStep; i--)
                editOperations.Steps.RemoveAt(i);
            EditStep es = new EditStep();
            // Clones, so later edits to the field set leave the recorded step unchanged.
            es.pProtect = (PointF[])editingFieldSet.pfField1.Clone();
            es.pAlarm = (PointF[])editingFieldSet.pfField2.Clone();
            es.pProtect3 = (PointF[])editingFieldSet.pfField3.Clone();
            editOperations.Steps.Add(es);
            editOperations.CurrentStep = editOperations.Steps.Count - 1;
            editOperations.FieldSetType = iFieldSelected;
            UpdateUndoRedoButtons();
        }

        public void UndoFieldSet()
        {
            // Step 0 is the state at opening and cannot be undone past.
            if (editOperations == null || editOperations.CurrentStep <= 0)
                return;
            editOperations.CurrentStep--;
            RestoreEditStep(editOperations.Steps[editOperations.CurrentStep]);
        }

        public void RedoFieldSet()
        {
            if (editOperations == null || editOperations.CurrentStep >= editOperations.Steps.Count - 1)
                return;
            editOperations.CurrentStep++;
            RestoreEditStep(editOperations.Steps[editOperations.CurrentStep]);
        }

        private void RestoreEditStep(EditStep es)
        {
            // Copies into the field set's existing arrays; the step's own arrays stay as recorded,
            // so the step can be restored again.
            es.pProtect.CopyTo(editingFieldSet.pfField1, 0);
            es.pAlarm.CopyTo(editingFieldSet.pfField2, 0);
            es.pProtect3.CopyTo(editingFieldSet.pfField3, 0);
            editingFieldSet.UpdateDerivedArrays();
            alSelected.Clear();
            // FitView rebuilds the screen arrays from the restored points.
            FitView();
            fieldSetViews[editingFieldSetIndex].Invalidate();
            picMain.Invalidate();
            UpdateUndoRedoButtons();
        }

        private void UpdateUndoRedoButtons()
        {
            bool canUndo = editOperations != null && editOperations.CurrentStep > 0;
            bool canRedo = editOperations != null && editOperations.CurrentStep < editOperations.Steps.Count - 1;
            ShowUndoRedo(btUndoFieldSet, btRedoFieldSet, canUndo, canRedo);
        }

        /// <summary>
        /// 撤销、恢复按钮（区域组页和轮廓场页）：可用时为彩色图标，否则为灰色图标
        /// </summary>
        private static void ShowUndoRedo(Button undo, Button redo, bool canUndo, bool canRedo)
        {
            undo.Enabled = canUndo;
            undo.Image = canUndo ? Properties.Resources.撤销 : Properties.Resources.撤销禁;
            redo.Enabled = canRedo;
            redo.Image = canRedo ? Properties.Resources.恢复 : Properties.Resources.恢复禁;
        }
        #endregion

        #region picMain：坐标换算和绘制
        /// <summary>
        /// 物理坐标 → picMain 像素（Y 向上）；PointF.Empty 仍为 PointF.Empty
        /// </summary>
        public PointF PhysicsToScreen(PointF p)
        {
            // Screen x is origin.X + x/scale, and Y is flipped. For example, scale 10 and origin
            // (200,160) map (500,300) to (250,130).
            if (p == PointF.Empty)
                return PointF.Empty;
            return new PointF(pViewOrigin.X + p.X / fViewScale, pViewOrigin.Y - p.Y / fViewScale);
        }

        /// <summary>
        /// picMain 像素 → 物理坐标；PointF.Empty 仍为 PointF.Empty
        /// </summary>
        public PointF ScreenToPhysics(PointF p)
        {
            if (p == PointF.Empty)
                return PointF.Empty;
            // Inverse of PhysicsToScreen: (250,130) goes back to ((250-200)*10, (160-130)*10) =
            // (500,300).
            return new PointF((p.X - pViewOrigin.X) * fViewScale, (pViewOrigin.Y - p.Y) * fViewScale);
        }

        /// <summary>
        /// 按打开的区域组的范围（至少为保护区的最大距离）确定比例，并重新计算 pFieldBoundayN
        /// </summary>
        private void FitView()
        {
            // A 100 px minimum keeps the divisions below away from zero while picMain is
            // collapsed.
            int width = Math.Max(picMain.Width, 100);
            int height = Math.Max(picMain.Height, 100);
            // The origin sits centered and four fifths down, leaving the bottom fifth for points
            // with negative Y.
            pViewOrigin = new PointF(width / 2f, height * 4 / 5f);
            // The extent starts at the protective field's maximum distance on both sides and
            // above, so the view never zooms in past that range.
            double left = -Program.dLaserZone1Distance, right = Program.dLaserZone1Distance, top = Program.dLaserZone1Distance, bottom = 0;
            if (editingFieldSet != null)
            {
                foreach (PointF[] field in new PointF[][] { editingFieldSet.pfField1, editingFieldSet.pfField2, editingFieldSet.pfField3 })
                {
                    foreach (PointF p in field)
                    {
                        left = Math.Min(left, p.X);
                        right = Math.Max(right, p.X);
                        top = Math.Max(top, p.Y);
                        bottom = Math.Min(bottom, p.Y);
                    }
                }
            }
            // 留一成边距
            double scale = Math.Max(Math.Max(-left, right) / (width / 2.0), Math.Max(top / pViewOrigin.Y, -bottom / (height - pViewOrigin.Y)));
            // For example, a 400×300 box puts the origin at (200,240); right 5000 and top 3000
            // give 25 and 12.5, and the larger, 25, over 0.9 gives about 27.78 units per pixel.
            fViewScale = (float)(scale / 0.9);
            for (int i = 0; i < Program.iPointCount; i++)
            {
                // With no field set open, every screen point becomes PointF.Empty.
                pFieldBounday1[i] = editingFieldSet == null ? PointF.Empty : PhysicsToScreen(editingFieldSet.pfField1[i]);
                pFieldBounday2[i] = editingFieldSet == null ? PointF.Empty : PhysicsToScreen(editingFieldSet.pfField2[i]);
                pFieldBounday3[i] = editingFieldSet == null ? PointF.Empty : PhysicsToScreen(editingFieldSet.pfField3[i]);
            }
        }

        private void picMain_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The axes cross at the scanner position.
            g.DrawLine(Pens.Blue, 0, pViewOrigin.Y, picMain.Width, pViewOrigin.Y);
            g.DrawLine(Pens.Blue, pViewOrigin.X, 0, pViewOrigin.X, picMain.Height);
            // 保护区的最大距离
            float r = (float)(Program.dLaserZone1Distance / fViewScale);
            // DrawArc measures angles clockwise from the positive X axis, so the negative sweep
            // runs counterclockwise from dStartAngle.
            using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
                g.DrawArc(pen, pViewOrigin.X - r, pViewOrigin.Y - r, 2 * r, 2 * r, (float)Program.dStartAngle, -(float)(Program.dStartAngle + Program.dEndAngle));
            if (editingFieldSet == null)
                return;

            // Antialiasing is switched on only for the fields, after the axes and the arc.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // 颜色与 FieldSetView 相同：区域3只在工作模式2中绘制，区域2在工作模式1中与保护区同色
            if (ps.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
                DrawBoundary(g, pFieldBounday3, Color.Yellow);
            DrawBoundary(g, pFieldBounday2, ps.WorkMode == (int)FieldWorkMode.ProtectZoneMode ? Color.DarkRed : Color.DarkOrange);
            DrawBoundary(g, pFieldBounday1, Color.DarkRed);

            // Small black squares mark the defined points of the field selected in cmbField.
            PointF[] edited = GetBoundary(iFieldSelected);
            foreach (PointF p in edited)
            {
                if (!p.IsEmpty)
                    g.FillRectangle(Brushes.Black, p.X - 2, p.Y - 2, 4, 4);
            }
            // Each selected point is drawn as an 8 px blue square inside a 12 px red frame.
            foreach (Selectedpoint sp in alSelected)
            {
                g.FillRectangle(Brushes.Blue, sp.p.X - 4, sp.p.Y - 4, 8, 8);
                g.DrawRectangle(Pens.Red, sp.p.X - 6, sp.p.Y - 6, 12, 12);
            }
        }

        /// <summary>
        /// 与 FieldSetView 相同：多边形从扫描仪位置开始，两个已定义点相隔 180° 及以上时分为两个多边形
        /// </summary>
        private void DrawBoundary(Graphics g, PointF[] boundary, Color color)
        {
            // Both polygons start at the scanner position, so each fill forms a fan.
            List<PointF> first = new List<PointF> { pViewOrigin };
            List<PointF> second = new List<PointF> { pViewOrigin };
            int startPos = -1;
            bool startFlag = false;
            for (int i = 0; i < Program.iPointCount; i++)
            {
                if (boundary[i].IsEmpty)
                    continue;
                // A point joins the first polygon while its gap from the previous first-polygon
                // point is under 180° in steps; after that it and every later point go to the
                // second. For example, at 0.5° per step, points 0..100 and 500..600 split, because
                // the gap of 400 is at least 360.
                if (!startFlag && (startPos == -1 || i - startPos < 180 / Program.dAngleResolution))
                {
                    startPos = i;
                    first.Add(boundary[i]);
                }
                else
                {
                    startFlag = true;
                    second.Add(boundary[i]);
                }
            }
            // Alpha 128 makes overlapping fields show through each other.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, color)))
            {
                foreach (List<PointF> polygon in new List<PointF>[] { first, second })
                {
                    // A polygon needs the origin plus at least one point; with only one point it
                    // draws as a line.
                    if (polygon.Count > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, polygon.ToArray());
                        g.FillPolygon(brush, polygon.ToArray());
                    }
                }
            }
        }
        #endregion

        #region 项目文件
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = Properties.Resources.projectFileFilter;
                if (ofd.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // Read or deserialization errors appear in a message box; ps is replaced only
                    // after ReadProject returns.
                    OpenProject(ofd.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void tsmiSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = Properties.Resources.projectFileFilter;
                // Suggests the last opened or saved file name.
                if (projectFileName != null)
                    sfd.FileName = projectFileName;
                if (sfd.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    SaveProject(sfd.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// 打开项目文件（BinaryFormatter，经 ProjectSerializeBinder）并在各页显示
        /// </summary>
        public void OpenProject(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                ps = ReadProject(stream);
            }
            projectFileName = fileName;
            ShowProject();
            ShowProjectFileName();
        }

        /// <summary>
        /// 读出项目（BinaryFormatter，经 ProjectSerializeBinder）：项目文件和设备内的配置
        /// </summary>
        private static ProjectSerialize ReadProject(Stream stream)
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The same binder is used when ConfigChunk rebuilds a configuration read from the
            // device.
            bf.Binder = new ProjectSerializeBinder();
            return (ProjectSerialize)bf.Deserialize(stream);
        }

        /// <summary>
        /// 把 ps 保存为项目文件（BinaryFormatter）
        /// </summary>
        public void SaveProject(string fileName)
        {
            // FileMode.Create overwrites an existing file of that name.
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(stream, ps);
            }
            projectFileName = fileName;
            ShowProjectFileName();
        }

        private void ShowProjectFileName()
        {
            // The title shows only the file name, not its folder.
            this.Text = sTitle + " - " + Path.GetFileName(projectFileName);
        }
        #endregion
    }
}
