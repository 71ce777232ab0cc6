using System;

namespace RALTAVEL
{
    /// <summary>
    /// 激光雷达型号的相关信息
    /// </summary>
    class RadarTypeInfo
    {
        /// <summary>
        /// 雷达型号字符串
        /// </summary>
        public String modelNumber;
        /// <summary>
        /// 雷达类型
        /// </summary>
        public int category;
    }
}
