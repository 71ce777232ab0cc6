/*
 * Stores one zone group as three point arrays with one slot per angle step, plus derived arrays
 * that UpdateDerivedArrays rebuilds from them. Empty slots mark undefined steps. The derived pass
 * fills the steps between two defined points by intersecting each step's ray with the chord
 * joining them, and it turns points into rounded distances. All twelve arrays get the length
 * Program.iPointCount read at construction.
 */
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
        /// <summary>
        /// Stored in MonitorCase.fieldSetIndex when no group is chosen. At 255 it lies outside the
        /// 0..63 range that MonitorCaseItem maps to groups.
        /// </summary>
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
            // The length is read once here, so if iPointCount changes later, existing sets keep
            // their old length.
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

        #region 派生数组（frmMainPE.SerializeNow 更新）
        /// <summary>
        /// 由 pfField1..3 重新计算派生数组：definedPolarDistanceN 为已定义点的距离；
        /// pfAllFieldN / allPolarDistanceN 为每个角度步上的边界（相邻两个已定义点之间的连线与该步射线的交点），
        /// 相隔 180° 及以上的两点之间不连线（与 FieldSetView 的绘制相同），该处为空。
        /// </summary>
        public void UpdateDerivedArrays()
        {
            UpdateDerived(pfField1, pfAllField1, definedPolarDistance1, allPolarDistance1);
            UpdateDerived(pfField2, pfAllField2, definedPolarDistance2, allPolarDistance2);
            UpdateDerived(pfField3, pfAllField3, definedPolarDistance3, allPolarDistance3);
        }

        private static void UpdateDerived(PointF[] field, PointF[] all, ushort[] defined, ushort[] allDistance)
        {
            // prev holds the index of the last defined point seen, or −1 before the first one. A
            // gap is filled only once both of its ends are known.
            int prev = -1;
            for (int i = 0; i < field.Length; i++)
            {
                // Every slot is reset first, so no value from an earlier pass survives. A step
                // outside any filled gap ends up empty with distance 0.
                all[i] = PointF.Empty;
                allDistance[i] = 0;
                defined[i] = 0;
                if (field[i].IsEmpty)
                    continue;
                defined[i] = ToDistance(field[i]);
                all[i] = field[i];
                allDistance[i] = defined[i];
                // The gap test counts steps against 180° divided by the resolution. At 0.5° steps,
                // for example, a gap of 359 steps is filled and a gap of 360 is not. Steps before
                // the first or after the last defined point are never filled, and the last point
                // is not joined back to the first.
                if (prev != -1 && i - prev < 180 / Program.dAngleResolution)
                {
                    PointF a = field[prev];
                    PointF b = field[i];
                    for (int k = prev + 1; k < i; k++)
                    {
                        // Step k lies at k·resolution − dStartAngle degrees, converted here to
                        // radians.
                        double angle = (k * Program.dAngleResolution - Program.dStartAngle) * Math.PI / 180;
                        double dx = Math.Cos(angle), dy = Math.Sin(angle);
                        double ex = b.X - a.X, ey = b.Y - a.Y;
                        // The code finds t so that a + t·(b − a) lies on the ray (dx, dy). The
                        // cross product of that point with the direction must be zero, which gives
                        // t = −(dx·a.Y − dy·a.X) / den with den = dx·ey − dy·ex.
                        double den = dx * ey - dy * ex;
                        // A chord parallel to the ray has den 0 and takes t = 0, which is the
                        // start point a.
                        double t = den == 0 ? 0 : -(dx * a.Y - dy * a.X) / den;
                        // Example: a = (100, 0), b = (0, 100) and a 45° ray give den ≈ 141.4 and t
                        // = 0.5, so the point is (50, 50) and the stored distance is 71. The clamp
                        // keeps the result on the segment.
                        t = Math.Max(0, Math.Min(1, t));
                        all[k] = new PointF((float)(a.X + t * ex), (float)(a.Y + t * ey));
                        allDistance[k] = ToDistance(all[k]);
                    }
                }
                prev = i;
            }
        }

        private static ushort ToDistance(PointF p)
        {
            // The rounded Euclidean length is capped at 65535 so that the ushort cast stays in
            // range.
            double r = Math.Round(Math.Sqrt(p.X * p.X + p.Y * p.Y));
            return (ushort)Math.Min(r, ushort.MaxValue);
        }
        #endregion
    }
}
