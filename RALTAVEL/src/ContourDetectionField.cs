/*
 * Holds a contour recognition field as lines of points plus a positive and a negative tolerance,
 * derives tolerance zones from them and draws everything into a small preview. The zones are
 * derived state and are not serialized. They change only when the two Update methods run, which
 * also happens after deserialization, so after lines or tolerances are edited those methods must
 * run before drawing. BuildToleranceZone densifies each segment by angle and pushes every point
 * along its ray from the origin. DrawInSmallView fills the band between matching zone lines and
 * then draws the zone lines and the contour on top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace RALTAVEL
{
    /// <summary>
    /// 轮廓识别场
    /// </summary>
    [Serializable]
    public class ContourDetectionField
    {
        /// <summary>
        /// These are special values for MonitorCase.contourDetectIndex. Unused marks that no field
        /// is chosen and NoBasedConsistency marks the no-match choice, while real fields use small
        /// indexes, 0..3 in MonitorCaseItem.
        /// </summary>
        public const int Unused = 0xFF;
        public const int NoBasedConsistency = 0xFE;

        public string contourFieldName;
        public List<ContourFieldLine> contourFieldLines = new List<ContourFieldLine>();
        public short positiveTolerance;
        public short negativeTolerance;

        public ContourDetectionField(string name)
        {
            contourFieldName = name;
        }

        /// <summary>
        /// 各轮廓线的点依次排列，每条线之后跟一个 PointF.Empty
        /// </summary>
        public PointF[] pfContourField
        {
            get
            {
                // The array is built anew on every read, so each caller gets its own copy. The
                // separators lie at the origin, which MonitorCaseItem's GetBoundRectangle includes
                // in any case. An empty line list gives an empty array.
                List<PointF> points = new List<PointF>();
                foreach (ContourFieldLine line in contourFieldLines)
                {
                    for (int i = 0; i < line.PointsCount; i++)
                        points.Add(line[i].ptf);
                    points.Add(PointF.Empty);
                }
                return points.ToArray();
            }
        }

        /// <summary>
        /// 在小视图中绘制轮廓及其公差区：点 p 画在 origin + (100·p.X/scale, −100·p.Y/scale)，scale 为0时按100处理。
        /// 不改变 Graphics 的变换
        /// </summary>
        public void DrawInSmallView(Graphics g, PointF origin, int unused, float scale)
        {
            // A zero scale would divide by zero in ToSmallView. A scale of 100 makes one model
            // unit one pixel, because 100·x/100 = x.
            if (scale == 0)
                scale = 100;
            // The band needs one zone line per contour line on both sides. The lists match after
            // both Update methods have run on the current lines; if they do not, only the lines
            // drawn below appear.
            if (positiveToleranceZone.Count == contourFieldLines.Count && negativeToleranceZone.Count == contourFieldLines.Count)
            {
                using (SolidBrush zoneBrush = new SolidBrush(Color.FromArgb(80, Color.Orange)))
                {
                    for (int i = 0; i < contourFieldLines.Count; i++)
                    {
                        // Lines with fewer than 2 points are skipped here and below, because they
                        // span no segment and DrawLines needs at least two points.
                        if (contourFieldLines[i].PointsCount < 2)
                            continue;
                        // 正公差线与反向的负公差线围成公差带
                        List<PointF> band = new List<PointF>(ToSmallView(positiveToleranceZone[i], origin, scale));
                        PointF[] negative = ToSmallView(negativeToleranceZone[i], origin, scale);
                        // Reversing the negative line makes the outline run out along the positive
                        // side and back along the negative side. For example, P1..Pn followed by
                        // Nn..N1 closes around the band instead of crossing it.
                        Array.Reverse(negative);
                        band.AddRange(negative);
                        g.FillPolygon(zoneBrush, band.ToArray());
                    }
                }
            }
            // Drawing order is the filled band, then the positive zone in orange, then the
            // negative zone in green, and finally the contour in blue on top.
            foreach (ContourFieldLine line in positiveToleranceZone)
            {
                if (line.PointsCount >= 2)
                    g.DrawLines(Pens.DarkOrange, ToSmallView(line, origin, scale));
            }
            foreach (ContourFieldLine line in negativeToleranceZone)
            {
                if (line.PointsCount >= 2)
                    g.DrawLines(Pens.SeaGreen, ToSmallView(line, origin, scale));
            }
            foreach (ContourFieldLine line in contourFieldLines)
            {
                if (line.PointsCount < 2)
                    continue;
                g.DrawLines(Pens.Blue, ToSmallView(line, origin, scale));
            }
        }

        private static PointF[] ToSmallView(ContourFieldLine line, PointF origin, float scale)
        {
            PointF[] pts = new PointF[line.PointsCount];
            for (int i = 0; i < pts.Length; i++)
                pts[i] = new PointF(origin.X + 100 * line[i].ptf.X / scale, origin.Y - 100 * line[i].ptf.Y / scale);
            return pts;
        }

        /// <summary>
        /// 正公差区：轮廓线沿扫描光束向外移 positiveTolerance(mm)，与 contourFieldLines 逐线对应
        /// </summary>
        [NonSerialized]
        public List<ContourFieldLine> positiveToleranceZone = new List<ContourFieldLine>();
        /// <summary>
        /// 负公差区：轮廓线沿扫描光束向内移 negativeTolerance(mm)，距离不小于0
        /// </summary>
        [NonSerialized]
        public List<ContourFieldLine> negativeToleranceZone = new List<ContourFieldLine>();

        /// <summary>
        /// 按 positiveTolerance 重算正公差区
        /// </summary>
        public void UpdatePositiveToleranceZone()
        {
            positiveToleranceZone = BuildToleranceZone(positiveTolerance);
        }

        /// <summary>
        /// 按 negativeTolerance 重算负公差区
        /// </summary>
        public void UpdateNegativeToleranceZone()
        {
            // negativeTolerance is negated so that the same builder moves points toward the origin
            // instead of away from it.
            negativeToleranceZone = BuildToleranceZone(-negativeTolerance);
        }

        /// <summary>
        /// 清空轮廓线及公差区（公差值保留）
        /// </summary>
        public void Clear()
        {
            contourFieldLines.Clear();
            positiveToleranceZone.Clear();
            negativeToleranceZone.Clear();
        }

        /// <summary>
        /// 公差区不存入项目文件，打开项目后由轮廓线和公差重算
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // This step is needed because fields marked [NonSerialized] come back null after
            // binary deserialization, and field initializers do not run for deserialized objects.
            // Both Update methods assign new lists, so the zones exist again before any drawing.
            UpdatePositiveToleranceZone();
            UpdateNegativeToleranceZone();
        }

        /// <summary>
        /// 每条线的各段按光束细分（每小段不超过一个角分辨率），各点沿其光束方向移动 offset(mm)
        /// </summary>
        private List<ContourFieldLine> BuildToleranceZone(int offset)
        {
            // A fresh list replaces the old one on each call, so a zone list handed out earlier
            // keeps its old lines.
            List<ContourFieldLine> zone = new List<ContourFieldLine>();
            foreach (ContourFieldLine line in contourFieldLines)
            {
                ContourFieldLine zoneLine = new ContourFieldLine();
                for (int i = 0; i < line.PointsCount; i++)
                {
                    PointF p = line[i].ptf;
                    if (i > 0)
                    {
                        PointF p0 = line[i - 1].ptf;
                        // This is the angle between the two points as seen from the origin, in
                        // degrees, taken from atan2 of their cross and dot products, so it lies in
                        // 0..180. For example, (100, 0) and (0, 100) give a cross product of 10000
                        // and a dot product of 0, which is 90°.
                        double sweep = Math.Abs(Math.Atan2(p0.X * p.Y - p0.Y * p.X, p0.X * p.X + p0.Y * p.Y)) * 180 / Math.PI;
                        // For example, with an angular resolution of 0.5° a 90° sweep gives 180
                        // steps and adds 179 inner points. A zero sweep still gives one step and
                        // adds no inner points.
                        int steps = Math.Max(1, (int)Math.Ceiling(sweep / Program.dAngleResolution));
                        // Inner points are linear interpolations along the straight segment, and
                        // each is then pushed along its own ray, so the zone follows the beam
                        // directions rather than a parallel offset of the segment.
                        for (int k = 1; k < steps; k++)
                            zoneLine.points.Add(MoveAlongBeam(new PointF(p0.X + (p.X - p0.X) * k / steps, p0.Y + (p.Y - p0.Y) * k / steps), offset));
                    }
                    zoneLine.points.Add(MoveAlongBeam(p, offset));
                }
                zone.Add(zoneLine);
            }
            return zone;
        }

        private static ContourPoint MoveAlongBeam(PointF p, int offset)
        {
            // The point is moved radially: the new radius is r + offset, clamped at 0. For
            // example, (300, 400) has r 500, so offset −100 gives k 0.8 and the point (240, 320).
            // Offset −600 gives k 0, which is the origin.
            double r = Math.Sqrt(p.X * p.X + p.Y * p.Y);
            // A point at the origin has no beam direction and is kept as it is.
            if (r == 0)
                return new ContourPoint { ptf = p };
            double k = Math.Max(r + offset, 0) / r;
            return new ContourPoint { ptf = new PointF((float)(p.X * k), (float)(p.Y * k)) };
        }
    }

    /// <summary>
    /// 轮廓线
    /// </summary>
    [Serializable]
    public class ContourFieldLine
    {
        public List<ContourPoint> points = new List<ContourPoint>();

        public int PointsCount
        {
            get { return points.Count; }
        }

        public ContourPoint this[int index]
        {
            get { return points[index]; }
        }

        /// <summary>
        /// 深拷贝（撤销步骤保存的是副本）
        /// </summary>
        public ContourFieldLine Clone()
        {
            ContourFieldLine line = new ContourFieldLine();
            // New ContourPoint objects are made so that editing the copy never changes the
            // original. PointF is a struct, so its value is copied.
            foreach (ContourPoint cp in points)
                line.points.Add(new ContourPoint { ptf = cp.ptf });
            return line;
        }
    }

    /// <summary>
    /// 轮廓点
    /// </summary>
    [Serializable]
    public class ContourPoint
    {
        public PointF ptf;
    }
}
