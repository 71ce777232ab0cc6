using System;

namespace RALTAVEL
{
    /// <summary>
    /// 监控实例
    /// </summary>
    [Serializable]
    public class MonitorCase
    {
        public int caseNo;
        public string caseName;                                 // 最多32个字符
        public byte[] staticInputCondition = { 3, 3, 3, 3, 3, 3 };    // A-F：0未使用 1高 2低 3忽略；新实例均为忽略
        public DynamicInputCondition[] dynamicInputCondition =      // 新实例两个速度均为“总是”
            new DynamicInputCondition[] {
                new DynamicInputCondition { minSpeed = (int)DynamicInput.Always, maxSpeed = (int)DynamicInput.Always },
                new DynamicInputCondition { minSpeed = (int)DynamicInput.Always, maxSpeed = (int)DynamicInput.Always } };
        public int fieldSetIndex = FieldSet.Unselected;
        public int contourDetectIndex = ContourDetectionField.Unused;

        public MonitorCase(int no)
        {
            caseNo = no;
            caseName = "Case" + no.ToString();
        }
    }

    /// <summary>
    /// 动态输入条件（速度范围），minSpeed 为 32766 表示忽略，32767 表示总是
    /// </summary>
    [Serializable]
    public class DynamicInputCondition
    {
        public int minSpeed = (int)DynamicInput.Ignore;
        public int maxSpeed = (int)DynamicInput.Ignore;
    }

    /// <summary>
    /// 编码器参数
    /// </summary>
    [Serializable]
    public class EncodersCfg
    {
        public int minSpeed = -20000;
        public int maxSpeed = 20000;
    }
}
