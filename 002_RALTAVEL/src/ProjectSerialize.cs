using System;
using System.Collections.Generic;

namespace RALTAVEL
{
    /// <summary>
    /// 项目（保存为项目文件，也是设备内的配置）
    /// </summary>
    [Serializable]
    public class ProjectSerialize
    {
        public int WorkMode = (int)FieldWorkMode.ProtectWarningZoneMode;

        public List<FieldSet> alFieldSets = new List<FieldSet>();
        public List<ContourDetectionField> contourDetectionFieldList = new List<ContourDetectionField>();
        public List<MonitorCase> monitorCaseList = new List<MonitorCase>();
        public EncodersCfg encoderCfg = new EncodersCfg();

        public DevicePars devicePars = new DevicePars();
        public Resolution resolution = new Resolution();
        public Restart restart = new Restart();
        public int EchoData = 1;                        // 1 = 第一次回波
        public CaseSet[] caseset = new CaseSet[16];

        public string ModelNumber = "";
        public string DeviceName = "";
        public string ProjectName = "";
        public string ApplyName = "";
        public string UserName = "";
        public string Description = "";

        public ProjectSerialize()
        {
            for (int i = 0; i < 64; i++)
                alFieldSets.Add(new FieldSet((i + 1).ToString()));
            for (int i = 0; i < 4; i++)
                contourDetectionFieldList.Add(new ContourDetectionField((i + 1).ToString()));
            for (int i = 0; i < 16; i++)
            {
                monitorCaseList.Add(new MonitorCase(i + 1));
                caseset[i] = new CaseSet();
            }
        }

        public MonitorCase GetMonitorCase(int caseNo)
        {
            return monitorCaseList.Find(mc => mc.caseNo == caseNo);
        }
    }

    /// <summary>
    /// 设备参数：电机转速(Hz)和角分辨率(°)
    /// </summary>
    [Serializable]
    public class DevicePars
    {
        public int MotorSpeed = 15;
        public double AngleResolution = 0.120;
    }

    [Serializable]
    public class Resolution
    {
        public int iScanTtimes = 2;     // 扫描次数
    }

    [Serializable]
    public class Restart
    {
        public int RestartLocal = 1;    // 2 = 手动
        public bool bExternalMonitorActive;
    }

    /// <summary>
    /// 场景：四个输入各取 0禁用 1高 2低 3X
    /// </summary>
    [Serializable]
    public class CaseSet
    {
        public bool bEnabled;
        public byte bZ1;
        public byte bZ2;
        public byte bZ3;
        public byte bZ4;
    }
}
