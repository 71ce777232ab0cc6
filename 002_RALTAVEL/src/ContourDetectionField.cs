using System;
using System.Collections.Generic;
using System.Drawing;

namespace RALTAVEL
{
    /// <summary>
    /// 轮廓识别场
    /// </summary>
    [Serializable]
    public class ContourDetectionField
    {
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
        /// 在小视图中绘制：点 p 画在 origin + (100·p.X/scale, −100·p.Y/scale)，scale 为0时按100处理
        /// </summary>
        public void DrawInSmallView(Graphics g, PointF origin, int unused, float scale)
        {
            if (scale == 0)
                scale = 100;
            foreach (ContourFieldLine line in contourFieldLines)
            {
                if (line.PointsCount < 2)
                    continue;
                PointF[] pts = new PointF[line.PointsCount];
                for (int i = 0; i < pts.Length; i++)
                    pts[i] = new PointF(origin.X + 100 * line[i].ptf.X / scale, origin.Y - 100 * line[i].ptf.Y / scale);
                g.DrawLines(Pens.Blue, pts);
            }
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
