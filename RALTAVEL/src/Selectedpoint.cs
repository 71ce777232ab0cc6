using System.Drawing;

namespace RALTAVEL
{
    /// <summary>
    /// 主窗口中选中的点
    /// </summary>
    public struct Selectedpoint
    {
        public PointF p;        // 屏幕坐标
        public int id;          // 角度步序号
    }
}
