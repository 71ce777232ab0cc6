namespace RALTAVEL
{
    /// <summary>
    /// 区域工作模式（ProjectSerialize.WorkMode 保存其整数值）
    /// </summary>
    public enum FieldWorkMode
    {
        ContourRecognitionMode = 0,     // 轮廓识别
        ProtectZoneMode = 1,            // 两个保护区
        ProtectWarningZoneMode = 2      // 保护区 + 两个警告区
    }

    /// <summary>
    /// 区域类型
    /// </summary>
    public enum FieldType
    {
        Protect,
        Alarm_Lvl1,
        Alarm_Lvl2,
        ContourRecognition
    }

    /// <summary>
    /// 静态输入条件（0 = 未使用）
    /// </summary>
    public enum StaticInput
    {
        HighLevel = 1,
        LowLevel = 2,
        Ignore = 3
    }

    /// <summary>
    /// 动态输入（速度）的特殊值
    /// </summary>
    public enum DynamicInput
    {
        Ignore = 32766,
        Always = 32767
    }
}
