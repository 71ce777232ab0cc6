using System;
using System.Drawing;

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

        partial void InitContourPage()
        {
            contourToleranceView = new ContourToleranceView();
            contourToleranceView.BEnable = false;
            contourToleranceView.Location = new Point(10, 120);
            contourToleranceView.ToleranceChanged += new EventHandler(contourToleranceView_ToleranceChanged);
            tabContours.Controls.Add(contourToleranceView);
        }

        /// <summary>
        /// 为当前 ps 重建4个小视图，不选中任何轮廓场
        /// </summary>
        partial void ShowContourPage()
        {
            for (int i = 0; i < contourFieldViews.Length; i++)
            {
                if (contourFieldViews[i] != null)
                {
                    tabContours.Controls.Remove(contourFieldViews[i]);
                    contourFieldViews[i].Dispose();
                }
                ContourDetectionFieldView view = new ContourDetectionFieldView(ps.contourDetectionFieldList[i]);
                view.Location = new Point(10 + i * 130, 10);
                view.IsSelected = false;
                view.Click += new EventHandler(contourFieldView_Click);
                tabContours.Controls.Add(view);
                contourFieldViews[i] = view;
            }
            contourToleranceView.ChangeContourField(null);
            contourToleranceView.BEnable = false;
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
        }

        /// <summary>
        /// 公差改变后重绘该轮廓场的小视图
        /// </summary>
        private void contourToleranceView_ToleranceChanged(object sender, EventArgs e)
        {
            foreach (ContourDetectionFieldView view in contourFieldViews)
            {
                if (view != null && view.ContDetectionField == contourToleranceView.cdf)
                    view.Invalidate();
            }
        }
    }
}
