/*
 * Edits the vertices of one monitoring zone, held as two arrays indexed by point id: physical
 * coordinates and their screen positions, with PointF.Empty marking an id that has no vertex. Load
 * fills the list with every non-empty id and keeps a copy of both arrays. The user then changes a
 * point as X/Y or as radius/angle, either by typing or with the step buttons, and Save snaps it
 * onto the angular grid, checks its radius, and writes it back into both arrays and the list. Each
 * save or delete appends an EditStep snapshot, built from the parent form, to alEdit. Undo and
 * redo move iCurstep through that list and copy the snapshot for the selected zone back into the
 * arrays. The bEdit and bSaved flags track whether the text boxes hold changes that Save has not
 * yet applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    public partial class frmEdit : Form
    {
        /// <summary>
        /// Set to true after every completed save or delete, so it records that at least one edit
        /// step was made during this session.
        /// </summary>
        public bool bEdited = false;
        /// <summary>
        /// Parent form, used for the selection list (alSelected), canvas redraws (picMain),
        /// coordinate conversion both ways, and the zone data that edit-step snapshots are taken
        /// from.
        /// </summary>
        frmMainPE frmParentPE;
        /// <summary>
        /// Set by step buttons and accepted keystrokes; cleared by row selection, Save and a tab
        /// switch. A tab switch only converts between coordinate forms while this is true.
        /// </summary>
        public bool bEdit = false;      // 是否编辑状态
        /// <summary>
        /// Index in alEdit of the snapshot now shown. It drops to -1 when undo goes back past the
        /// first step, which means the Load-time copies are restored.
        /// </summary>
        public int iCurstep = 0;        // 当前步骤
        /// <summary>
        /// Most recent snapshot, either built by Save or Delete or taken from alEdit by undo or
        /// redo.
        /// </summary>
        public EditStep es;
        /// <summary>
        /// Indexed by point id; an entry equal to PointF.Empty means that id has no vertex. The
        /// constructor replaces this allocation with the caller's array.
        /// </summary>
        public PointF[] ptPhysics = new PointF[Program.iPointCount];
        public PointF[] ptScreen = new PointF[Program.iPointCount];
        /// <summary>
        /// Filled during Load with every non-empty vertex; undo copies these back once it steps
        /// before the first recorded edit.
        /// </summary>
        public PointF[] ptpOrigin = new PointF[Program.iPointCount];        // 原始物理坐标
        public PointF[] ptsOrigin = new PointF[Program.iPointCount];        // 原始屏幕坐标
        /// <summary>
        /// True means the text boxes hold nothing to apply, and Save returns at once.
        /// </summary>
        public bool bSaved = true;
        /// <summary>
        /// Redo works because entries after iCurstep are kept until the next save or delete cuts
        /// them off.
        /// </summary>
        public List<EditStep> alEdit = new List<EditStep>();  // 用于保存编辑步骤信息的链表（重做）

        int WorkMode;           // 工作模式（FieldWorkMode）
        /// <summary>
        /// Also picks which snapshot array undo and redo copy back: 0 uses pProtect, 1 uses pAlarm,
        /// and any other value uses pProtect3.
        /// </summary>
        int iFieldSelected;     // 选择的区域（0=I区；1=II区；2=III区）

        /// <summary>
        /// The arrays are stored as references, so writes to ptPhysics[i] and ptScreen[i], and the
        /// CopyTo calls in undo and redo, change the caller's arrays. WorkMode and the selected
        /// zone are read once here, so later changes on the parent are not seen.
        /// </summary>
        public frmEdit(ref PointF[] ptP, ref PointF[] ptS, frmMainPE main)
        {
            InitializeComponent();
            frmParentPE = main;
            ptPhysics = ptP;
            ptScreen = ptS;
            this.WorkMode = frmParentPE.ps.WorkMode;
            this.iFieldSelected = frmParentPE.iFieldSelected;
        }

        /// <summary>
        /// 退出A区编辑
        /// </summary>
        private void btExit_Click(object sender, EventArgs e)
        {
            // Rebuilds the physical points from the list rows: column 0 holds the id, and columns
            // 1 and 2 hold X and Y already rounded to two decimals. Ids that have no row stay
            // empty in the new array.
            ptPhysics = new PointF[Program.iPointCount];
            for (int i = 0; i < lvPoints.Items.Count; i++)
            {
                ListViewItem item = lvPoints.Items[i];
                int index = Convert.ToInt32(item.SubItems[0].Text);
                double x = Convert.ToDouble(item.SubItems[1].Text);
                double y = Convert.ToDouble(item.SubItems[2].Text);
                ptPhysics[index].X = (float)x;
                ptPhysics[index].Y = (float)y;
            }

            this.Close();
        }
        /// <summary>
        /// 窗口加载事件：显示A区顶点
        /// </summary>
        private void frmEdit_Load(object sender, EventArgs e)
        {
            // Only ids with a non-empty physical point get a row. Each such point and its screen
            // position are also copied into the origin arrays, so undo can return to this state.
            this.lvPoints.Items.Clear();
            float dis = 0f;
            for (int i = 0; i < Program.iPointCount; i++)
            {
                if (ptPhysics[i] != PointF.Empty)
                {
                    ptpOrigin[i] = ptPhysics[i];
                    ptsOrigin[i] = ptScreen[i];
                    ListViewItem item = new ListViewItem(i.ToString());
                    item.SubItems.Add(Math.Round(ptPhysics[i].X, 2).ToString());
                    item.SubItems.Add(Math.Round(ptPhysics[i].Y, 2).ToString());
                    // Distance from the origin; for example, the point (3, 4) shows 5.
                    dis = (float)Math.Sqrt(Math.Pow(ptPhysics[i].X, 2) + Math.Pow(ptPhysics[i].Y, 2));
                    item.SubItems.Add(Math.Round(dis, 2).ToString());
                    // The angle column comes from the id, not from the coordinates. With
                    // dStartAngle 45 and dAngleResolution 0.5, id 100 shows 5.00.
                    item.SubItems.Add(Math.Round(-Program.dStartAngle + i * Program.dAngleResolution, 2).ToString("F2"));
                    // The screen position kept in Tag is what selection hands to the parent for
                    // highlighting.
                    item.Tag = ptScreen[i];
                    this.lvPoints.Items.Add(item);
                }
            }
            // Sorted by the id column using the comparer for column 0.
            lvPoints.ListViewItemSorter = new ListViewItemComparer(0);
            lvPoints.Sort();
            txtX.Text = "0"; txtY.Text = "0";
            txtAgl.Text = "0"; txtR.Text = "0";
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 数据ListView表格选择改变事件：相应表格选择，自动编辑状态为否
        /// </summary>
        private void lvPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a row drops any pending, unsaved text-box values, because it clears both
            // flags before loading the row.
            this.lvPoints.Cursor = Cursors.Arrow;
            this.bSaved = true;
            this.bEdit = false;
            if (this.lvPoints.SelectedItems.Count == 1)
            {
                tsbDelete.Enabled = true;
                tsbDelete.Image = global::RALTAVEL.Properties.Resources.删除;
                ListViewItem lv = lvPoints.SelectedItems[0];
                // The four text boxes take the row's X, Y, distance and angle text as shown, so
                // Cancel and Save start from the displayed rounded values.
                txtX.Text = lv.SubItems[1].Text;
                txtY.Text = lv.SubItems[2].Text;
                txtR.Text = lv.SubItems[3].Text;
                txtAgl.Text = lv.SubItems[4].Text;
                // The parent's selection is replaced, not added to. With MultiSelect off, this
                // loop adds at most one entry.
                Selectedpoint sp = new Selectedpoint();
                this.frmParentPE.alSelected.Clear();
                for (int i = 0; i < this.lvPoints.SelectedItems.Count; i++)
                {
                    // 获取选中的节点坐标值
                    sp.p = (PointF)this.lvPoints.SelectedItems[i].Tag;
                    int id = 0;
                    if (int.TryParse(this.lvPoints.SelectedItems[i].Text, out id))
                    {
                        sp.id = id;
                        this.frmParentPE.alSelected.Add(sp);
                    }
                    else
                    {
                        // An id cell that cannot be parsed as an integer stops the update before
                        // the parent is redrawn.
                        MessageBox.Show(Properties.Resources.selectItemError);
                        return;
                    }
                }
                frmParentPE.picMain.Invalidate();
                return;
            }
            // Reached when zero rows are selected; Delete is only usable with exactly one selected
            // row.
            tsbDelete.Enabled = false;
            tsbDelete.Image = global::RALTAVEL.Properties.Resources.删除禁;
        }
        /// <summary>
        /// X增加事件
        /// </summary>
        private void btAddX_Click(object sender, EventArgs e)
        {
            // Moves the point one unit along +X and recomputes the polar boxes. The angle shown is
            // the grid angle from GetId, not the exact atan2 angle. For example, with start 45 and
            // resolution 0.5, the point (10, 0) gets id 90 and shows 0.00.
            try
            {
               //扫描区编辑
                    bEdit = true;
                    bSaved = false;
                    double x = Convert.ToDouble(txtX.Text);
                    double y = Convert.ToDouble(txtY.Text);
                    x += 1;
                    txtX.Text = x.ToString("F2");
                    double distance = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                    int id = GetId(new PointF((float)x, (float)y));
                    double angle = id * Program.dAngleResolution - Program.dStartAngle;
                    txtR.Text = Math.Round(distance, 2).ToString("F2");
                    txtAgl.Text = Math.Round(angle, 2).ToString("F2");
            }
            catch (Exception)
            {
                // Reached when X or Y does not parse as a number.
                MessageBox.Show(Properties.Resources.xAddError);
            }
        }
        /// <summary>
        /// X减小事件
        /// </summary>
        private void btSubX_Click(object sender, EventArgs e)
        {
            // Moves the point one unit along -X and recomputes radius and grid-snapped angle the
            // same way as the +X step.
            try
            {
                  bEdit = true;
                    bSaved = false;
                    double x = Convert.ToDouble(txtX.Text);
                    double y = Convert.ToDouble(txtY.Text);
                    x -= 1;
                    txtX.Text = x.ToString("F2");
                    double distance = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                    int id = GetId(new PointF((float)x, (float)y));
                    double angle = id * Program.dAngleResolution - Program.dStartAngle;
                    txtR.Text = Math.Round(distance, 2).ToString("F2");
                    txtAgl.Text = Math.Round(angle, 2).ToString("F2");
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.xSubtractError);
            }
        }
        /// <summary>
        /// Y增加事件
        /// </summary>
        private void btAddY_Click(object sender, EventArgs e)
        {
            // Moves the point one unit along +Y, then updates radius and snapped angle from GetId.
            try
            {
                  bEdit = true;
                    bSaved = false;
                    double x = Convert.ToDouble(txtX.Text);
                    double y = Convert.ToDouble(txtY.Text);
                    y += 1;
                    txtY.Text = y.ToString("F2");
                    double distance = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                    int id = GetId(new PointF((float)x, (float)y));
                    double angle = id * Program.dAngleResolution - Program.dStartAngle;
                    txtR.Text = Math.Round(distance, 2).ToString("F2");
                    txtAgl.Text = Math.Round(angle, 2).ToString("F2");
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.yAddError);
            }
        }
        /// <summary>
        /// Y减小事件
        /// </summary>
        private void btSubY_Click(object sender, EventArgs e)
        {
            // Moves the point one unit along -Y. This handler writes its results with default
            // number formatting instead of two fixed decimals.
            try
            {
                bEdit = true;
                bSaved = false;
                double x = Convert.ToDouble(txtX.Text);
                double y = Convert.ToDouble(txtY.Text);
                y -= 1;
                txtY.Text = y.ToString();
                double distance = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                int id = GetId(new PointF((float)x, (float)y));
                double angle = id * Program.dAngleResolution - Program.dStartAngle;
                txtR.Text = Math.Round(distance, 2).ToString();
                txtAgl.Text = Math.Round(angle, 2).ToString();
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ySubtractError);
            }
        }
        /// <summary>
        /// 获取编号
        /// </summary>
        private int GetId(PointF p)
        {
            // Turns a physical point into the nearest id on the angular grid, where id 0 lies at
            // -dStartAngle and each id adds dAngleResolution degrees.
            try
            {
                int id = 0;
                // atan2 gives an angle in (-180, 180]; negative values are moved into [0, 360).
                double angle = 180f * Math.Atan2(p.Y, p.X) / Math.PI;
                if (angle < 0)
                {
                    angle += 360;
                }
                // Angles within dStartAngle below 360 are made negative again, so points just
                // clockwise of the +X axis get small ids. For example, with start 45, an angle of
                // 354.29 becomes -5.71.
                if (angle >= 360 - Program.dStartAngle)
                {
                    angle -= 360;           //兼容180°扫描雷达
                }
                // The value is never negative here, so the cast drops the fraction. Continuing the
                // example with resolution 0.5: (-5.71 + 45) / 0.5 = 78.58, which gives 78.
                id = (int)((angle + Program.dStartAngle) / Program.dAngleResolution);       //获取点编号
                // Rounds to the nearest grid step: the remainder 39.29 - 39 = 0.29 is more than
                // half a step (0.25), so the id becomes 79.
                if (angle + Program.dStartAngle - id * Program.dAngleResolution > Program.dAngleResolution / 2)
                {
                    id++;
                }
                // An id equal to a full turn is the same direction as id 0.
                if (id >= 360d / Program.dAngleResolution)
                {
                    id = 0;       //兼容180°扫描雷达
                }
                return id;
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.calCoordError);
                // On any failure the point is treated as id 0.
                return 0;
            }
        }
        /// <summary>
        /// 取消键事件
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Restores the four boxes from the selected row. The flags are left as they are, and
            // without a selection nothing changes.
            if (this.lvPoints.SelectedItems.Count == 1)
            {
                ListViewItem lv = lvPoints.SelectedItems[0];
                txtX.Text = lv.SubItems[1].Text;
                txtY.Text = lv.SubItems[2].Text;
                txtR.Text = lv.SubItems[3].Text;
                txtAgl.Text = lv.SubItems[4].Text;
                
            }
        }
        /// <summary>
        /// 保存键事件
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            // Nothing is pending, so the boxes are not re-applied.
            if (this.bSaved) return;
            ListViewItem lvi;
            double oldId = 0;
            int id = 0;
            double physicsX = 0, physicsY = 0, radius = 0, angle = 0;
            PointF pScreenBuff = new PointF();
            // With one row selected, that vertex is moved to the new position; otherwise the boxes
            // describe a new vertex to add.
            if (this.lvPoints.SelectedItems.Count == 1)
            {
                // The parent's selection is cleared before validation, so an early return below
                // leaves nothing selected.
                this.frmParentPE.alSelected.Clear();
                if (this.tabControl1.SelectedIndex == 0)     // 直角坐标编辑
                {
                    if (!double.TryParse(this.txtX.Text, out physicsX))
                    {
                        MessageBox.Show(Properties.Resources.xInputError);
                        this.txtX.Focus();
                        return;
                    }
                    if (!double.TryParse(this.txtY.Text, out physicsY))
                    {
                        MessageBox.Show(Properties.Resources.yInputError);
                        this.txtY.Focus();
                        return;
                    }
                    // A point at the origin counts as no input and is ignored without a message.
                    if (physicsX == 0 && physicsY == 0)
                    {
                        return;
                    }
                    else
                    {
                        // Radius limit by zone: zone 0 uses dLaserZone1Distance; zone 1 uses
                        // dLaserZone2Distance in ProtectWarningZoneMode and dLaserZone1Distance
                        // otherwise; any other zone uses dLaserZone3Distance.
                        radius = Math.Sqrt(Math.Pow(physicsX, 2) + Math.Pow(physicsY, 2));
                        if (this.iFieldSelected == 0)
                        {
                            if (radius > Program.dLaserZone1Distance)
                            {
                                MessageBox.Show(Properties.Resources.poingOutOfRange);
                                return;
                            }
                        }
                        else if (this.iFieldSelected == 1)
                        {
                            if (this.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
                            {
                                if (radius > Program.dLaserZone2Distance)
                                {
                                    MessageBox.Show(Properties.Resources.poingOutOfRange);
                                    return;
                                }
                            }
                            else
                            {
                                if (radius > Program.dLaserZone1Distance)
                                {
                                    MessageBox.Show(Properties.Resources.poingOutOfRange);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (radius > Program.dLaserZone3Distance)
                            {
                                MessageBox.Show(Properties.Resources.poingOutOfRange);
                                return;
                            }
                        }
                        // Points closer than 5 are rejected on this path.
                        if (radius < 5)
                        {
                            MessageBox.Show(Properties.Resources.distanceMustGreatThan);
                            return;
                        }
                        // Ids beyond the last point fall in the range the scanner does not cover.
                        // Those up to (270 + dStartAngle) / dAngleResolution snap to the last
                        // point, and those above snap to id 0. For example, with start 45,
                        // resolution 0.5 and 541 points, id 630 (straight down) becomes 540, and
                        // id 700 becomes 0.
                        id = GetId(new PointF((float)physicsX, (float)physicsY));
                        if (id > Program.iPointCount - 1 && id <= (360 / Program.dAngleResolution))
                        {//180扫描雷达
                            if (id > Program.iPointCount - 1 && id <= (270 + Program.dStartAngle) / Program.dAngleResolution)
                            {
                                id = Program.iPointCount - 1;
                            }
                            else if (id > ((270 + Program.dStartAngle) / Program.dAngleResolution) && id <= (360 / Program.dAngleResolution))
                            {
                                id = 0;       //compatible with wide-angle radar
                            }
                        }
                        // The coordinates are recomputed from the radius and the snapped angle, so
                        // the vertex lies exactly on its scan ray and keeps the typed distance.
                        angle = id * Program.dAngleResolution - Program.dStartAngle;
                        physicsX = radius * Math.Cos(angle * Math.PI / 180f);
                        physicsY = radius * Math.Sin(angle * Math.PI / 180f);
                    }
                }
                else                       // 极坐标编辑
                {
                    if (!double.TryParse(this.txtR.Text, out radius))
                    {
                        MessageBox.Show(Properties.Resources.radiusInputError);
                        this.txtR.Focus();
                        return;
                    }
                    if (!double.TryParse(this.txtAgl.Text, out angle))
                    {
                        MessageBox.Show(Properties.Resources.angleInputError);
                        this.txtAgl.Focus();
                        return;
                    }
                    if (radius == 0 && angle == 0)
                    {
                        return;
                    }
                    else
                    {
                        if (radius < 5)
                        {
                            MessageBox.Show(Properties.Resources.distanceMustGreatThan);
                            return;
                        }
                        if (this.iFieldSelected == 0)
                        {
                            if (radius > Program.dLaserZone1Distance)
                            {
                                MessageBox.Show(Properties.Resources.poingOutOfRange);
                                return;
                            }
                        }
                        else if (this.iFieldSelected == 1)
                        {
                            if (this.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
                            {
                                if (radius > Program.dLaserZone2Distance)
                                {
                                    MessageBox.Show(Properties.Resources.poingOutOfRange);
                                    return;
                                }
                            }
                            else
                            {
                                if (radius > Program.dLaserZone1Distance)
                                {
                                    MessageBox.Show(Properties.Resources.poingOutOfRange);
                                    return;
                                }
                            }
                        }
                        else if (this.iFieldSelected == 2)
                        {
                            if (radius > Program.dLaserZone3Distance)
                            {
                                MessageBox.Show(Properties.Resources.poingOutOfRange);
                                return;
                            }
                        }
                        // The angle is handled in hundredths of a degree as an integer, dropping
                        // anything finer (12.349 becomes 1234). The loop brings it into 0..35999.
                        int tempA = (int)(angle * 100);
                        bool _while = true;
                        while (_while)
                        {
                            if (tempA >= 36000)
                                tempA -= 36000;
                            else if (tempA < 0)
                                tempA += 36000;
                            else
                                _while = false;
                        }
                        // Angles in the last dStartAngle degrees below a full turn become
                        // negative. Those between the end angle and 270 clamp to the end angle,
                        // and those between 270 and that band clamp to -dStartAngle.
                        if (tempA >= ((360 - Program.dStartAngle) * 100))
                        {
                            tempA -= 36000;
                        }
                        else if (tempA > Program.dEndAngle * 100 && tempA <= 27000)
                        {
                            // The cast applies to dEndAngle before scaling, so a fractional end
                            // angle is cut to whole degrees here.
                            tempA = (int)Program.dEndAngle * 100;       //兼容180°扫描雷达
                        }
                        else if (tempA > 27000 && tempA < 36000 - Program.dStartAngle * 100)
                        {
                            tempA = (int)-Program.dStartAngle * 100; //兼容180°扫描雷达
                        }
                        // Same rounding as GetId, in hundredths. For example, -44.7° with start 45
                        // and resolution 0.5 gives tempA -4470, then 30 / 50, so id 0; the
                        // remainder 30 is more than 25, so id becomes 1 and the angle becomes
                        // -44.5.
                        id = (int)((tempA + Program.dStartAngle * 100) / (Program.dAngleResolution * 100));       //获取点编号
                        if (tempA + Program.dStartAngle * 100 - id * Program.dAngleResolution * 100 > Program.dAngleResolution * 100 / 2)
                        {
                            id++;
                        }
                        if (id == 360 / Program.dAngleResolution)
                        {
                            id = 0;			//兼容180°扫描雷达
                        }
                        angle = id * Program.dAngleResolution - Program.dStartAngle;
                        physicsX = radius * Math.Cos(angle * Math.PI / 180f);
                        physicsY = radius * Math.Sin(angle * Math.PI / 180f);
                    }
                }
                // The boxes are rewritten with the snapped values, so the user sees where the
                // point actually went.
                this.txtX.Text = Math.Round(physicsX, 2).ToString("F2");
                this.txtY.Text = Math.Round(physicsY, 2).ToString("F2");
                this.txtAgl.Text = Math.Round(angle, 2).ToString("F2");
                this.txtR.Text = Math.Round(radius, 2).ToString("F2");
                lvi = lvPoints.SelectedItems[0];
                // The row's previous id, used to clear its old slot in the arrays.
                double.TryParse(lvi.Text, out oldId);
                // An id past the array wraps to id 0.
                if (id > Program.iPointCount - 1)
                {
                    id = 0;
                }
                lvi.SubItems[0].Text = id.ToString();
                lvi.SubItems[1].Text = this.txtX.Text;
                lvi.SubItems[2].Text = this.txtY.Text;
                lvi.SubItems[3].Text = this.txtR.Text;
                lvi.SubItems[4].Text = this.txtAgl.Text;
                pScreenBuff = this.frmParentPE.PhysicsToScreen(new PointF((float)physicsX, (float)physicsY));
                lvi.Tag = pScreenBuff;
                // The old slot is cleared before the new one is written. When the id does not
                // change, the second write puts the point back; the reverse order would erase it.
                ptScreen[(int)oldId] = PointF.Empty;
                ptScreen[id] = pScreenBuff;
                ptPhysics[(int)oldId] = PointF.Empty;
                ptPhysics[id] = new PointF((float)physicsX, (float)physicsY);
                // Keeps one row per id: if another row already holds the new id, it is removed
                // because the moved point replaced it in the arrays.
                int rowIndex = lvPoints.Items.IndexOf(lvi);
                for (int j = 0; j < lvPoints.Items.Count; j++)
                {
                    if (j != rowIndex)
                    {
                        if (lvPoints.Items[j].Text == lvi.SubItems[0].Text)
                        {
                            this.lvPoints.Items.Remove(lvPoints.Items[j]);
                            break;
                        }
                    }
                }
            }
            else
            {
                if (this.tabControl1.SelectedIndex == 0)     // 直角坐标编辑
                {
                    bool blX = double.TryParse(this.txtX.Text, out physicsX);
                    bool blY = double.TryParse(this.txtY.Text, out physicsY);
                    // Only X parsing with Y failing is reported. A failed TryParse leaves 0, so an
                    // unparsable X paired with a valid Y is read as X = 0.
                    if (blX == true)
                    {
                        if (blY == false)
                        {
                            MessageBox.Show(Properties.Resources.pointInputError);
                            return;
                        }
                    }
                    if (physicsX == 0 && physicsY == 0)
                    {
                        return;
                    }
                    else
                    {
                        // Same radius limits per zone and the same minimum distance as when a
                        // selected vertex is edited.
                        radius = Math.Sqrt(physicsX * physicsX + physicsY * physicsY);
                        if (this.iFieldSelected == 0)
                        {
                            if (radius > Program.dLaserZone1Distance)
                            {
                                MessageBox.Show(Properties.Resources.poingOutOfRange);
                                return;
                            }
                        }
                        else if (this.iFieldSelected == 1)
                        {
                            if (this.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
                            {
                                if (radius > Program.dLaserZone2Distance)
                                {
                                    MessageBox.Show(Properties.Resources.poingOutOfRange);
                                    return;
                                }
                            }
                            else
                            {
                                if (radius > Program.dLaserZone1Distance)
                                {
                                    MessageBox.Show(Properties.Resources.poingOutOfRange);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (radius > Program.dLaserZone3Distance)
                            {
                                MessageBox.Show(Properties.Resources.poingOutOfRange);
                                return;
                            }
                        }
                        if (radius < 5)
                        {
                            MessageBox.Show(Properties.Resources.distanceMustGreatThan);
                            return;
                        }
                        // Ids past the last point snap to the last point or to 0, using the same
                        // (270 + dStartAngle) boundary as the edit branch.
                        id = GetId(new PointF((float)physicsX, (float)physicsY));
                        if (id > Program.iPointCount - 1 && id <= ((270 + Program.dStartAngle) / Program.dAngleResolution))
                        {
                            id = Program.iPointCount - 1;
                        }
                        else if (id > ((270 + Program.dStartAngle) / Program.dAngleResolution) && id <= (360 / Program.dAngleResolution))
                        {
                            id = 0;       //compatible with wide-angle radar
                        }
                        angle = id * Program.dAngleResolution - Program.dStartAngle;
                        physicsX = radius * Math.Cos(angle * Math.PI / 180f);
                        physicsY = radius * Math.Sin(angle * Math.PI / 180f);
                    }
                }
                else
                {
                    // Only a valid angle paired with an invalid radius is reported; a failed parse
                    // leaves 0.
                    bool blR = double.TryParse(this.txtR.Text, out radius);
                    bool blAgl = double.TryParse(this.txtAgl.Text, out angle);
                    if (blAgl == true)
                    {
                        if (blR == false)
                        {
                            MessageBox.Show(Properties.Resources.pointInputError);
                            return;
                        }
                    }
                    if (radius == 0 && angle == 0)
                    {
                        return;
                    }
                    else
                    {
                        if (radius < 5)
                        {
                            MessageBox.Show(Properties.Resources.distanceMustGreatThan);
                            return;
                        }
                        if (this.iFieldSelected == 0)
                        {
                            if (radius > Program.dLaserZone1Distance)
                            {
                                MessageBox.Show(Properties.Resources.poingOutOfRange);
                                return;
                            }
                        }
                        else if (this.iFieldSelected == 1)
                        {
                            if (this.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
                            {
                                if (radius > Program.dLaserZone2Distance)
                                {
                                    MessageBox.Show(Properties.Resources.poingOutOfRange);
                                    return;
                                }
                            }
                            else
                            {
                                if (radius > Program.dLaserZone1Distance)
                                {
                                    MessageBox.Show(Properties.Resources.poingOutOfRange);
                                    return;
                                }
                            }
                        }
                        else if (this.iFieldSelected == 2)
                        {
                            if (radius > Program.dLaserZone3Distance)
                            {
                                MessageBox.Show(Properties.Resources.poingOutOfRange);
                                return;
                            }
                        }
                        // Angle normalisation and clamping in hundredths of a degree, as in the
                        // edit branch. Here the end angle is scaled before the cast.
                        int tempA = (int)(angle * 100);
                        bool _while = true;
                        while (_while)
                        {
                            if (tempA >= 36000)
                                tempA -= 36000;
                            else if (tempA < 0)
                                tempA += 36000;
                            else
                                _while = false;
                        }
                        if (tempA >= (360 - Program.dStartAngle) * 100)
                        {
                            tempA -= 36000;
                        }
                        else if (tempA > Program.dEndAngle * 100 && tempA <= 27000)
                        {
                            tempA = (int)(Program.dEndAngle * 100);       //兼容180°扫描雷达
                        }
                        else if (tempA > 27000 && tempA < 36000 - Program.dStartAngle * 100)
                        {
                            tempA = (int)-(Program.dStartAngle * 100); //兼容180°扫描雷达
                        }
                        // The start angle is added before rounding to the nearest grid step; an id
                        // of a full turn or more wraps to 0.
                        id = (int)((tempA + Program.dStartAngle * 100) / (Program.dAngleResolution * 100));       //获取点编号
                        if (Program.dStartAngle * 100 + tempA - id * Program.dAngleResolution * 100 > Program.dAngleResolution * 100 / 2)
                        {
                            id++;
                        }
                        if (id >= 360 / Program.dAngleResolution)
                        {
                            id = 0;			//兼容180°扫描雷达
                        }
                        angle = id * Program.dAngleResolution - Program.dStartAngle;
                        physicsX = radius * Math.Cos(angle * Math.PI / 180f);
                        physicsY = radius * Math.Sin(angle * Math.PI / 180f);
                    }
                }
                this.txtX.Text = Math.Round(physicsX, 2).ToString("F2");
                this.txtY.Text = Math.Round(physicsY, 2).ToString("F2");
                this.txtAgl.Text = Math.Round(angle, 2).ToString("F2");
                this.txtR.Text = Math.Round(radius, 2).ToString("F2");
                // A new row built from the snapped values, with its screen position kept in Tag
                // for selection.
                lvi = new ListViewItem();
                lvi.Selected = true;
                lvi.Text = id.ToString();
                lvi.SubItems.Add(Math.Round(physicsX, 2).ToString("F2"));
                lvi.SubItems.Add(Math.Round(physicsY, 2).ToString("F2"));
                lvi.SubItems.Add(Math.Round(radius, 2).ToString("F2"));
                lvi.SubItems.Add(Math.Round(angle, 2).ToString("F2"));
                pScreenBuff = this.frmParentPE.PhysicsToScreen(new PointF((float)physicsX, (float)physicsY));
                lvi.Tag = pScreenBuff;
                ptScreen[id] = pScreenBuff;
                ptPhysics[id] = new PointF((float)physicsX, (float)physicsY);
                // Rows already showing the new id are removed first, because the new point
                // overwrote that slot in the arrays.
                for (int i = 0; i < lvPoints.Items.Count; i++)
                {
                    if (lvi.Text == lvPoints.Items[i].Text)
                    {
                        lvPoints.Items.RemoveAt(i);
                    }
                }
                this.lvPoints.Items.Add(lvi);
            }
            lvPoints.Sort();
            // The snapshot holds all three zones in physical coordinates, so undo can restore
            // whichever zone this form edits.
            this.es = new EditStep();
            this.es.pProtect = new PointF[Program.iPointCount];
            this.es.pAlarm = new PointF[Program.iPointCount];
            this.es.pProtect3 = new PointF[Program.iPointCount];
            // When the parent has a field set being edited, it is serialised first and its three
            // field arrays are copied. Otherwise the parent's three screen boundaries are
            // converted back to physical points.
            if (frmParentPE.editingFieldSetIndex != -1)
            {
                frmParentPE.bPointsEdited = true;
                frmParentPE.SerializeNow();
                frmParentPE.editingFieldSet.pfField1.CopyTo(this.es.pProtect, 0);
                frmParentPE.editingFieldSet.pfField2.CopyTo(this.es.pAlarm, 0);
                frmParentPE.editingFieldSet.pfField3.CopyTo(this.es.pProtect3, 0);
            }
            else
            {
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    this.es.pProtect[i] = frmParentPE.ScreenToPhysics(frmParentPE.pFieldBounday1[i]);
                    this.es.pAlarm[i] = frmParentPE.ScreenToPhysics(frmParentPE.pFieldBounday2[i]);
                    this.es.pProtect3[i] = frmParentPE.ScreenToPhysics(frmParentPE.pFieldBounday3[i]);
                }
            }
            // The parent's selection is set to the saved point, and the canvas is redrawn.
            this.frmParentPE.ResetSelect(id, pScreenBuff);
            this.frmParentPE.picMain.Invalidate();
            // Drops redo steps after the current one. For example, with 5 steps and iCurstep 2,
            // indices 4 and 3 are removed; the new step then makes the count 4 and sets iCurstep
            // to 3. At iCurstep -1, every step is removed.
            for (int i = alEdit.Count - 1; i > iCurstep; i--)
            {
                alEdit.RemoveAt(i);
            }
            this.bEdited = true;
            this.bEdit = false;
            this.bSaved = true;
            this.alEdit.Add(es);
            this.iCurstep = this.alEdit.Count - 1;      // 编辑序号
            // After a new step, undo is available and redo is not.
            this.toolStripButton1.Enabled = true;
            this.toolStripButton1.Image=global::RALTAVEL.Properties.Resources.撤销;
            this.toolStripButton2.Enabled = false;
            toolStripButton2.Image = global::RALTAVEL.Properties.Resources.恢复禁;
        }
        /// <summary>
        /// 点击列表头部排序事件：升序或者降序
        /// </summary>
        private void lvPoints_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Any column header click re-sorts by the id column; the clicked column is not used.
            lvPoints.ListViewItemSorter = new ListViewItemComparer(0);
            lvPoints.Sort();
        }
        private void tsbExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clearing the list selection is what sends the next Save down the add branch; the boxes
        /// start from zero.
        /// </summary>
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            this.bEdit = true;
            this.bSaved = false;
            this.frmParentPE.alSelected.Clear();
            this.lvPoints.SelectedItems.Clear();
            this.tsbDelete.Enabled = false;
            tsbDelete.Image = global::RALTAVEL.Properties.Resources.删除禁;
            txtX.Text = "0";
            txtY.Text = "0";
            txtR.Text = "0";
            txtAgl.Text = "0";
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // Delete is only enabled while exactly one row is selected, so the first selected item
            // is the one removed.
            int id = 0;
            int.TryParse(this.lvPoints.SelectedItems[0].Text, out id);
            // Emptying both slots removes the vertex, and a later Load or rebuild will skip this
            // id.
            ptScreen[id] = PointF.Empty;
            ptPhysics[id] = PointF.Empty;
            this.lvPoints.Items.Remove(this.lvPoints.SelectedItems[0]);
            this.lvPoints.Sort();
            this.es = new EditStep();
            this.es.pProtect = new PointF[Program.iPointCount];
            this.es.pAlarm = new PointF[Program.iPointCount];
            this.es.pProtect3 = new PointF[Program.iPointCount];
            this.frmParentPE.alSelected.Clear();
            this.frmParentPE.bPointsEdited = true;
            // The parent's field set is serialised and its three field arrays are copied into the
            // snapshot. Unlike Save, this path does not check editingFieldSetIndex.
            this.frmParentPE.SerializeNow();
            frmParentPE.editingFieldSet.pfField1.CopyTo(this.es.pProtect, 0);
            frmParentPE.editingFieldSet.pfField2.CopyTo(this.es.pAlarm, 0);
            frmParentPE.editingFieldSet.pfField3.CopyTo(this.es.pProtect3, 0);
            this.frmParentPE.picMain.Invalidate();
            // As in Save, steps after the current one are dropped before the new snapshot is
            // appended.
            for (int i = alEdit.Count - 1; i > iCurstep; i--)
            {
                alEdit.RemoveAt(i);
            }
            this.alEdit.Add(es);
            this.iCurstep = this.alEdit.Count - 1;      // 编辑序号
            this.toolStripButton1.Enabled = true;
            toolStripButton1.Image = global::RALTAVEL.Properties.Resources.撤销;
            this.toolStripButton2.Enabled = false;
            toolStripButton2.Image = global::RALTAVEL.Properties.Resources.恢复禁;
            this.bEdited = true;
        }
        /// <summary>
        /// 角度增加事件
        /// </summary>
        private void btAddAgl_Click(object sender, EventArgs e)
        {
            bEdit = true;
            bSaved = false;
            double tempA = 0;

            // An unparsable angle is treated as 0 before one grid step is added.
            double.TryParse(txtAgl.Text, out tempA);
            tempA += Program.dAngleResolution;
            if (!btSubAgl.Enabled)
            {
                btSubAgl.Enabled = true;
            }
            // Clamps at dEndAngle and disables the + button. For example, with end 135 and
            // resolution 0.5, 134.5 becomes 135 and the button is disabled.
            if (tempA >= Program.dEndAngle)
            {
                tempA = Program.dEndAngle;
                btAddAgl.Enabled = false;
            }
            else
            {
                btAddAgl.Enabled = true;
            }
            txtAgl.Text = tempA.ToString("F2");
            double tempR = 0;
            double.TryParse(txtR.Text, out tempR);
            // X and Y follow from the current radius and the new angle.
            txtY.Text = Math.Round(tempR * Math.Sin(tempA * Math.PI / 180), 2).ToString("F2");
            txtX.Text = Math.Round((tempR * Math.Cos(tempA * Math.PI / 180)), 2).ToString("F2");
        }
        /// <summary>
        /// 角度减小事件
        /// </summary>
        private void btSubAgl_Click(object sender, EventArgs e)
        {
            this.bEdit = true;
            this.bSaved = false;
            double tempA = 0;
            double.TryParse(this.txtAgl.Text, out tempA);
            tempA -= Program.dAngleResolution;
            if (!this.btAddAgl.Enabled)
            {
                this.btAddAgl.Enabled = true;
            }
            // Lower bound is -dStartAngle, the angle of id 0; reaching it disables the - button.
            if (tempA <= -Program.dStartAngle)
            {
                tempA = -Program.dStartAngle;
                this.btSubAgl.Enabled = false;
            }
            else
            {
                this.btSubAgl.Enabled = true;
            }
            this.txtAgl.Text = tempA.ToString("F2");
            double tempR = 0;
            double.TryParse(this.txtR.Text, out tempR);
            this.txtY.Text = Math.Round((tempR * Math.Sin(tempA * Math.PI / 180)), 2).ToString("F2");
            this.txtX.Text = Math.Round((tempR * Math.Cos(tempA * Math.PI / 180)), 2).ToString("F2");
        }
        /// <summary>
        /// 半径增加事件
        /// </summary>
        private void btAddR_Click(object sender, EventArgs e)
        {
            this.bEdit = true;
            this.bSaved = false;
            double tempR = 0;
            double.TryParse(this.txtR.Text, out tempR);
            // No upper limit is enforced here; the zone radius limit is checked when the point is
            // saved.
            tempR += 1;
            this.txtR.Text = tempR.ToString("F2");
            if (!this.btSubR.Enabled)
            {
                this.btSubR.Enabled = true;
            }
            double tempA = 0;
            double.TryParse(txtAgl.Text, out tempA);
            this.txtY.Text = Math.Round((tempR * Math.Sin(tempA * Math.PI / 180)), 2).ToString("F2");
            this.txtX.Text = Math.Round((tempR * Math.Cos(tempA * Math.PI / 180)), 2).ToString("F2");
        }
        /// <summary>
        /// 半径减小事件
        /// </summary>
        private void btSubR_Click(object sender, EventArgs e)
        {
            this.bEdit = true;
            this.bSaved = false;
            double tempR = 0;
            double.TryParse(this.txtR.Text, out tempR);
            tempR -= 1;
            // Floor of 5 matches Save's minimum distance. For example, 5.4 steps to 4.4, which is
            // raised to 5 and disables the button.
            if (tempR < 5)
            {
                tempR = 5;
                this.btSubR.Enabled = false;
            }
            else
            {
                this.btSubR.Enabled = true;
            }
            this.txtR.Text = Math.Round(tempR, 2).ToString("F2");
            double tempA = 0;
            double.TryParse(this.txtAgl.Text, out tempA);
            this.txtY.Text = Math.Round((tempR * Math.Sin(tempA * Math.PI / 180)), 2).ToString("F2");
            this.txtX.Text = Math.Round((tempR * Math.Cos(tempA * Math.PI / 180)), 2).ToString("F2");
        }

        private void frmEdit_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Values are converted only when the boxes hold unsaved edits; otherwise the other tab
            // keeps whatever it last showed.
            if(!bEdit)
            {
                return;
            }
            if (this.tabControl1.SelectedIndex == 0)        // 如果激活直角坐标系
            {
                double r = 0;
                double agl = 0;
                bool rx = double.TryParse(this.txtR.Text, out r);
                bool rangle = double.TryParse(this.txtAgl.Text, out agl);
                // A radius that parses with an angle that does not resets all four boxes to zero.
                if (rx && !rangle)
                {
                    this.txtR.Text = "0";
                    this.txtAgl.Text = "0";
                    this.txtX.Text = "0";
                    this.txtY.Text = "0";
                }
                else
                {
                    // Snaps the angle to the grid before computing X and Y. For example, with
                    // start 45 and resolution 0.5, 0.3° gives 45.3 / 0.5 = 90.6, so step 90; the
                    // remainder 0.3 is more than 0.25, so step 91, which is 0.5°.
                    int step = (int)((agl + Program.dStartAngle) / Program.dAngleResolution);
                    if (agl + Program.dStartAngle - step * Program.dAngleResolution > Program.dAngleResolution / 2)
                    {
                        step++;
                    }
                    agl = Math.Round(step * Program.dAngleResolution - Program.dStartAngle, 2);
                    this.txtAgl.Text = agl.ToString();
                    this.txtR.Text = Math.Round(r, 2).ToString();
                    double tempX = r * Math.Cos(agl * Math.PI / 180);
                    double tempY = r * Math.Sin(agl * Math.PI / 180);
                    this.txtX.Text = Math.Round(tempX, 2).ToString();
                    this.txtY.Text = Math.Round(tempY, 2).ToString();
                }
            }
            else              // 如果激活极坐标系
            {
                double x = 0;
                double y = 0;
                bool dbx = double.TryParse(this.txtX.Text, out x);
                bool dby = double.TryParse(this.txtY.Text, out y);
                if (dbx && !dby)
                {
                    this.txtR.Text = "0";
                    this.txtAgl.Text = "0";
                    this.txtX.Text = "0";
                    this.txtY.Text = "0";
                }
                else
                {
                    // The polar form takes its angle from GetId, so it also shows the snapped grid
                    // angle.
                    double tempR = Math.Sqrt(x * x + y * y);
                    int id = GetId(new PointF((float)x, (float)y));
                    double tempA = Program.dAngleResolution * id - Program.dStartAngle;
                    this.txtR.Text = Math.Round(tempR, 2).ToString();
                    this.txtAgl.Text = Math.Round(tempA, 2).ToString();
                }
            }
            // Cleared so that switching tabs back does not convert again.
            this.bEdit = false;
        }
        /// <summary>
        /// 撤销上一次编辑
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Moves back one step. Since index k holds the state after the k-th edit, the previous
            // index shows the state before the latest undone edit.
            this.iCurstep--;
            this.frmParentPE.alSelected.Clear();
            this.toolStripButton2.Enabled = true;
            toolStripButton2.Image = global::RALTAVEL.Properties.Resources.恢复;
            if (this.iCurstep > -1)
            {
                this.es = alEdit[iCurstep];
                this.toolStripButton1.Enabled = true;
                this.toolStripButton1.Image=global::RALTAVEL.Properties.Resources.撤销;
                if (iFieldSelected == 0)
                {
                    // Only the array for this form's zone is copied into the shared physical
                    // points.
                    es.pProtect.CopyTo(ptPhysics, 0);
                }
                else if (iFieldSelected == 1)
                {
                    es.pAlarm.CopyTo(ptPhysics, 0);
                }
                else
                {
                    es.pProtect3.CopyTo(ptPhysics, 0);
                }
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // Every slot is recomputed, including empty ones, so the screen array matches
                    // the restored physical array.
                    ptScreen[i] = this.frmParentPE.PhysicsToScreen(ptPhysics[i]);
                }
                this.frmParentPE.picMain.Invalidate();
            }
            else
            {
                // Going before the first step restores the Load-time copies, and undo is disabled,
                // so iCurstep stops at -1.
                this.toolStripButton1.Enabled = false;
                this.toolStripButton1.Image=global::RALTAVEL.Properties.Resources.撤销禁;
                ptpOrigin.CopyTo(this.ptPhysics, 0);
                ptsOrigin.CopyTo(this.ptScreen, 0);
                this.frmParentPE.picMain.Invalidate();
            }
            // The list is rebuilt from the arrays, with the same columns as at Load and default
            // number formatting.
            this.lvPoints.Items.Clear();
            for (int i = 0; i < Program.iPointCount; i++)
            {
                if (ptPhysics[i] != PointF.Empty)
                {
                    ListViewItem item = new ListViewItem(i.ToString());
                    item.SubItems.Add(Math.Round(ptPhysics[i].X, 2).ToString());
                    item.SubItems.Add(Math.Round(ptPhysics[i].Y, 2).ToString());
                    float dis = (float)Math.Sqrt(Math.Pow(ptPhysics[i].X, 2) + Math.Pow(ptPhysics[i].Y, 2));
                    item.SubItems.Add(Math.Round(dis, 2).ToString());
                    item.SubItems.Add(Math.Round(i * Program.dAngleResolution - Program.dStartAngle, 2).ToString());
                    item.Tag = ptScreen[i];
                    this.lvPoints.Items.Add(item);
                }
            }
            lvPoints.Sort();
            txtX.Text = "0"; txtY.Text = "0";
            txtAgl.Text = "0"; txtR.Text = "0";
        }
        /// <summary>
        /// 恢复上一次编辑
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Redo only becomes enabled after an undo, so the incremented index stays within
            // alEdit; the last index disables redo.
            this.iCurstep++;
            this.frmParentPE.alSelected.Clear();
            this.toolStripButton1.Enabled = true;
           this.toolStripButton1.Image=global::RALTAVEL.Properties.Resources.撤销;
            if (iCurstep == alEdit.Count - 1)
            {
                this.toolStripButton2.Enabled = false;

                this.toolStripButton2.Image = global::RALTAVEL.Properties.Resources.恢复禁;
            }
            else
            {
                this.toolStripButton2.Enabled = true;
                this.toolStripButton2.Image = global::RALTAVEL.Properties.Resources.恢复;
            }
            this.es = alEdit[iCurstep];
            // Same zone-to-snapshot mapping as undo.
            if (iFieldSelected == 0)
            {
                es.pProtect.CopyTo(ptPhysics, 0);
            }
            else if (iFieldSelected == 1)
            {
                es.pAlarm.CopyTo(ptPhysics, 0);
            }
            else
            {
                es.pProtect3.CopyTo(ptPhysics, 0);
            }
            for (int i = 0; i < Program.iPointCount; i++)
            {
                ptScreen[i] = this.frmParentPE.PhysicsToScreen(ptPhysics[i]);
            }
            this.frmParentPE.picMain.Invalidate();
            this.lvPoints.Items.Clear();
            for (int i = 0; i < Program.iPointCount; i++)
            {
                if (ptPhysics[i] != PointF.Empty)
                {
                    ListViewItem item = new ListViewItem(i.ToString());
                    item.SubItems.Add(Math.Round(ptPhysics[i].X, 2).ToString());
                    item.SubItems.Add(Math.Round(ptPhysics[i].Y, 2).ToString());
                    float dis = (float)Math.Sqrt(Math.Pow(ptPhysics[i].X, 2) + Math.Pow(ptPhysics[i].Y, 2));
                    item.SubItems.Add(Math.Round(dis, 2).ToString());
                    item.SubItems.Add(Math.Round(i * Program.dAngleResolution - Program.dStartAngle, 2).ToString());
                    item.Tag = ptScreen[i];
                    this.lvPoints.Items.Add(item);
                }
            }
            lvPoints.ListViewItemSorter = new ListViewItemComparer(0);
            lvPoints.Sort();
            txtX.Text = "0"; txtY.Text = "0";
            txtAgl.Text = "0"; txtR.Text = "0";
        }

        private void txtX_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits, backspace (character 8), minus and decimal point; any other key is
            // swallowed. An accepted key marks the boxes as holding unsaved changes.
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8 || e.KeyChar == '-' || e.KeyChar == '.')
            {
                e.Handled = false;
                this.bEdit = true;
                this.bSaved = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtY_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as X, and it also marks the boxes as holding unsaved changes.
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8 || e.KeyChar == '-' || e.KeyChar == '.')
            {
                e.Handled = false;
                this.bEdit = true;
                this.bSaved = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtAgl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter; the angle may be typed as negative, down to -dStartAngle.
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8 || e.KeyChar == '-' || e.KeyChar == '.')
            {
                e.Handled = false;
                this.bEdit = true;
                this.bSaved = false;
            }
            else
            {
                e.Handled = true;
            }
        }

      

        private void txtR_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter. A typed radius below 5 is only rejected when saved.
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8 || e.KeyChar == '-' || e.KeyChar == '.')
            {
                e.Handled = false;
                this.bEdit = true;
                this.bSaved = false;
            }
            else
            {
                e.Handled = true;
            }
        }

      
    }
}
