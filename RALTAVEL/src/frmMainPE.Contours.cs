/*
 * Runs the contour-field page: four small views for ps.contourDetectionFieldList[0..3], a
 * tolerance editor for the clicked view, and undo/redo buttons. Each field keeps its own
 * ContourEditStepsInfo. ShowContourPage records step 0 from the project, and each clear from a
 * view's X records another step. Undo and redo copy a stored step back into the live field and
 * recompute its tolerance zones. The buttons follow whichever view is selected, and with none
 * selected both are reported as unavailable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 轮廓识别场页：4个轮廓场小视图和选中轮廓场的公差
    /// </summary>
    public partial class frmMainPE
    {
        /// <summary>
        /// ps.contourDetectionFieldList[0..3] 的小视图
        /// </summary>
        internal ContourDetectionFieldView[] contourFieldViews = new ContourDetectionFieldView[4];
        /// <summary>
        /// 选中轮廓场的正、负公差
        /// </summary>
        internal ContourToleranceView contourToleranceView;
        /// <summary>
        /// 每个轮廓场的撤销/恢复记录
        /// </summary>
        internal ContourEditStepsInfo[] contourEditSteps = new ContourEditStepsInfo[4];
        private Button btUndoContour;
        private Button btRedoContour;

        partial void InitContourPage()
        {
            contourToleranceView = new ContourToleranceView();
            // The tolerance editor stays disabled until a view is clicked, because no field is
            // bound to it before then.
            contourToleranceView.BEnable = false;
            contourToleranceView.Location = new Point(10, 120);
            contourToleranceView.ToleranceChanged += new EventHandler(contourToleranceView_ToleranceChanged);
            tabContours.Controls.Add(contourToleranceView);

            btUndoContour = new Button { Name = "btUndoContour", Location = new Point(540, 10), Size = new Size(80, 25), TextImageRelation = TextImageRelation.ImageBeforeText };
            btRedoContour = new Button { Name = "btRedoContour", Location = new Point(540, 40), Size = new Size(80, 25), TextImageRelation = TextImageRelation.ImageBeforeText };
            btUndoContour.Click += (s, e) => UndoContour();
            btRedoContour.Click += (s, e) => RedoContour();
            tabContours.Controls.Add(btUndoContour);
            tabContours.Controls.Add(btRedoContour);
            SetContourPageTexts();
        }

        /// <summary>
        /// 撤销、恢复按钮的文字与点编辑窗口的相同
        /// </summary>
        private void SetContourPageTexts()
        {
            // The captions come from frmEdit's resources for its first two toolbar buttons, so
            // they follow the current UI culture in the same way.
            ComponentResourceManager rmEdit = new ComponentResourceManager(typeof(frmEdit));
            btUndoContour.Text = rmEdit.GetString("toolStripButton1.Text");
            btRedoContour.Text = rmEdit.GetString("toolStripButton2.Text");
        }

        /// <summary>
        /// 为当前 ps 重建4个小视图，不选中任何轮廓场
        /// </summary>
        partial void ShowContourPage()
        {
            // This loop reads indices 0..3 of ps.contourDetectionFieldList, so the list must hold
            // at least four fields.
            for (int i = 0; i < contourFieldViews.Length; i++)
            {
                if (contourFieldViews[i] != null)
                {
                    tabContours.Controls.Remove(contourFieldViews[i]);
                    contourFieldViews[i].Dispose();
                }
                ContourDetectionFieldView view = new ContourDetectionFieldView(ps.contourDetectionFieldList[i]);
                // The views are spaced 130 pixels apart, at x = 10, 140, 270 and 400.
                view.Location = new Point(10 + i * 130, 10);
                view.IsSelected = false;
                view.Click += new EventHandler(contourFieldView_Click);
                view.BoundaryCleared += new EventHandler(contourFieldView_BoundaryCleared);
                tabContours.Controls.Add(view);
                contourFieldViews[i] = view;
                // The history is replaced with a new one, and its first step records the current
                // lines. That step is index 0, which undo cannot go past.
                contourEditSteps[i] = new ContourEditStepsInfo(i);
                AddContourEditStep(i);
            }
            // After a rebuild no view is selected, so the tolerance editor is emptied and both
            // undo and redo report false.
            contourToleranceView.ChangeContourField(null);
            contourToleranceView.BEnable = false;
            UpdateContourUndoRedoButtons();
        }

        partial void AppLangContourPage(string lang)
        {
            foreach (ContourDetectionFieldView view in contourFieldViews)
            {
                view.AppLang(null);
                // AppLang 重新应用了 bnClear 的 Visible=False，重设选中状态使选中视图的 X 重新显示
                view.IsSelected = view.IsSelected;
            }
            contourToleranceView.AppLang(null);
            SetContourPageTexts();
        }

        /// <summary>
        /// 选中被点击的轮廓场，并在公差视图中编辑其公差
        /// </summary>
        private void contourFieldView_Click(object sender, EventArgs e)
        {
            ContourDetectionFieldView selected = (ContourDetectionFieldView)sender;
            foreach (ContourDetectionFieldView view in contourFieldViews)
                view.IsSelected = view == selected;
            contourToleranceView.ChangeContourField(selected.ContDetectionField);
            contourToleranceView.BEnable = true;
            UpdateContourUndoRedoButtons();
        }

        /// <summary>
        /// 小视图的 X 已清空该轮廓场（sender 为其中的按钮）：记下这一步
        /// </summary>
        private void contourFieldView_BoundaryCleared(object sender, EventArgs e)
        {
            // The sender is the clear button inside a view, so its Parent is the view.
            // Array.IndexOf then gives 0..3, the same index used in ps.contourDetectionFieldList.
            int i = Array.IndexOf(contourFieldViews, ((Control)sender).Parent as ContourDetectionFieldView);
            AddContourEditStep(i);
            UpdateContourUndoRedoButtons();
        }

        /// <summary>
        /// 公差改变后重绘该轮廓场的小视图
        /// </summary>
        private void contourToleranceView_ToleranceChanged(object sender, EventArgs e)
        {
            foreach (ContourDetectionFieldView view in contourFieldViews)
            {
                // Views are matched to the edited field by reference, so only the one view showing
                // that field is repainted.
                if (view.ContDetectionField == contourToleranceView.cdf)
                    view.Invalidate();
            }
        }

        #region 撤销/恢复（ContourEditStepsInfo）
        /// <summary>
        /// 选中的轮廓场序号，未选中为 -1
        /// </summary>
        private int SelectedContourIndex()
        {
            // The first selected view found is returned. After a click, at most one view is
            // selected.
            for (int i = 0; i < contourFieldViews.Length; i++)
            {
                if (contourFieldViews[i] != null && contourFieldViews[i].IsSelected)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 记下轮廓场 i 的当前轮廓线（副本）；当前步骤之后的步骤被丢弃
        /// </summary>
        private void AddContourEditStep(int i)
        {
            // The lines are cloned, so later edits to the live field do not change the stored
            // step.
            ContourEditStep step = new ContourEditStep();
            step.Initilize();
            foreach (ContourFieldLine line in ps.contourDetectionFieldList[i].contourFieldLines)
                step.AddLine(line.Clone());
            contourEditSteps[i].AddStep(step);
        }

        /// <summary>
        /// 撤销选中轮廓场的上一步（第0步是打开项目时的状态）
        /// </summary>
        public void UndoContour()
        {
            int i = SelectedContourIndex();
            // Step 0 is the state when the project was opened, so undo stops there. Undo and redo
            // only act on the selected field.
            if (i < 0 || contourEditSteps[i].CurrentStepIndex <= 0)
                return;
            RestoreContourEditStep(i, contourEditSteps[i].PriorStep);
        }

        public void RedoContour()
        {
            int i = SelectedContourIndex();
            if (i < 0 || !contourEditSteps[i].CanMoveNext())
                return;
            RestoreContourEditStep(i, contourEditSteps[i].NextStep);
        }

        private void RestoreContourEditStep(int i, ContourEditStep step)
        {
            ContourDetectionField cdf = ps.contourDetectionFieldList[i];
            // The lines are cloned again on restore, so editing the live field afterwards leaves
            // the stored step unchanged. Both tolerance zones are then rebuilt from the restored
            // lines before the view is repainted.
            cdf.contourFieldLines.Clear();
            for (int k = 0; k < step.LineCount; k++)
                cdf.contourFieldLines.Add(step[k].Clone());
            cdf.UpdatePositiveToleranceZone();
            cdf.UpdateNegativeToleranceZone();
            contourFieldViews[i].Invalidate();
            UpdateContourUndoRedoButtons();
        }

        private void UpdateContourUndoRedoButtons()
        {
            int i = SelectedContourIndex();
            // Both values are computed from the selected field's history alone. With no selection,
            // i is -1 and both are false.
            bool canUndo = i >= 0 && contourEditSteps[i].CurrentStepIndex > 0;
            bool canRedo = i >= 0 && contourEditSteps[i].CanMoveNext();
            ShowUndoRedo(btUndoContour, btRedoContour, canUndo, canRedo);
        }
        #endregion
    }
}
