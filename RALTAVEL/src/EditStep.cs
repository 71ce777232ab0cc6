/*
 * Serializable record of the three zone point arrays after one edit; it holds array references,
 * not copies.
 */
using System;
using System.Drawing;

namespace RALTAVEL
{
    /// <summary>
    /// 编辑步骤：一次编辑之后三个区域的快照（物理坐标，每个角度步一个点）
    /// </summary>
    [Serializable]
    public class EditStep
    {
        public PointF[] pProtect;       // 区域1（保护区）
        public PointF[] pAlarm;         // 区域2（警告区1）
        public PointF[] pProtect3;      // 区域3（警告区2）
    }
}
