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
