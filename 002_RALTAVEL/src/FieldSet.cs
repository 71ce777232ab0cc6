using System;
using System.Drawing;

namespace RALTAVEL
{
    /// <summary>
    /// 区域组：三个区域，每个角度步一个顶点，PointF.Empty 表示该步未定义
    /// </summary>
    [Serializable]
    public class FieldSet
    {
        public const int Unselected = 0xFF;

        public string fieldName;

        public PointF[] pfField1;       // 保护区
        public PointF[] pfField2;       // 警告区1（工作模式1时为保护区2）
        public PointF[] pfField3;       // 警告区2

        public PointF[] pfAllField1;
        public PointF[] pfAllField2;
        public PointF[] pfAllField3;

        public ushort[] definedPolarDistance1;
        public ushort[] definedPolarDistance2;
        public ushort[] definedPolarDistance3;

        public ushort[] allPolarDistance1;
        public ushort[] allPolarDistance2;
        public ushort[] allPolarDistance3;

        public FieldSet(string name)
        {
            fieldName = name;
            int n = Program.iPointCount;
            pfField1 = new PointF[n];
            pfField2 = new PointF[n];
            pfField3 = new PointF[n];
            pfAllField1 = new PointF[n];
            pfAllField2 = new PointF[n];
            pfAllField3 = new PointF[n];
            definedPolarDistance1 = new ushort[n];
            definedPolarDistance2 = new ushort[n];
            definedPolarDistance3 = new ushort[n];
            allPolarDistance1 = new ushort[n];
            allPolarDistance2 = new ushort[n];
            allPolarDistance3 = new ushort[n];
        }
    }
}
