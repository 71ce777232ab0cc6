/*
 * Holds one complete scanner configuration: 64 field sets, 4 contour detection fields and 16
 * monitor cases, plus encoder, device, resolution, restart and pin settings and the identity text.
 * It also supplies the per-item comparisons and display strings used when two configurations are
 * compared. The constructor fills the lists with numbered defaults. The caseset property derives a
 * 16-entry view from the monitor cases. Equals chains the per-item comparisons and stops at the
 * first difference, and GetHashCode mixes a subset of the same values so that equal projects hash
 * alike.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace RALTAVEL
{
    /// <summary>
    /// 项目（保存为项目文件，也是设备内的配置）
    /// </summary>
    [Serializable]
    public class ProjectSerialize
    {
        public int WorkMode = (int)FieldWorkMode.ProtectWarningZoneMode;

        /// <summary>
        /// FieldSetEquals and Equals index this list from 0 to 63, so it must keep at least 64
        /// entries; the constructor supplies them.
        /// </summary>
        public List<FieldSet> alFieldSets = new List<FieldSet>();
        /// <summary>
        /// ContourDetectionFieldsEquals and Equals index this list from 0 to 3, which matches the
        /// four entries the constructor adds.
        /// </summary>
        public List<ContourDetectionField> contourDetectionFieldList = new List<ContourDetectionField>();
        /// <summary>
        /// Equals matches these entries by caseNo, while caseset reads them by position from 0 to
        /// 15.
        /// </summary>
        public List<MonitorCase> monitorCaseList = new List<MonitorCase>();
        public EncodersCfg encoderCfg = new EncodersCfg();

        public DevicePars devicePars = new DevicePars();
        public Resolution resolution = new Resolution();
        public Restart restart = new Restart();
        public int EchoData = 1;                        // 1 = 第一次回波

        public string ModelNumber = "";
        public string DeviceName = "";
        public string ProjectName = "";
        public string ApplyName = "";
        public string UserName = "";
        public string Description = "";

        /// <summary>
        /// Names start at "1": field set index 0 is named "1" and index 63 is "64". Monitor cases
        /// get caseNo 1 to 16, which GetMonitorCase later matches on.
        /// </summary>
        public ProjectSerialize()
        {
            for (int i = 0; i < 64; i++)
                alFieldSets.Add(new FieldSet((i + 1).ToString()));
            for (int i = 0; i < 4; i++)
                contourDetectionFieldList.Add(new ContourDetectionField((i + 1).ToString()));
            for (int i = 0; i < 16; i++)
                monitorCaseList.Add(new MonitorCase(i + 1));
        }

        /// <summary>
        /// 打印预览的16个场景：场景 i 为监控实例 i，四个输入为其静态输入 A–D，选了区域组的实例才启用
        /// </summary>
        public CaseSet[] caseset
        {
            get
            {
                // A new array is built on every read, so writing to its elements does not change
                // the project.
                CaseSet[] cs = new CaseSet[16];
                for (int i = 0; i < 16; i++)
                {
                    cs[i] = new CaseSet();
                    // If the list holds fewer than 16 cases, the remaining entries stay as default
                    // CaseSet objects: disabled, with all four inputs 0.
                    if (i >= monitorCaseList.Count)
                        continue;
                    MonitorCase mc = monitorCaseList[i];
                    cs[i].bEnabled = mc.fieldSetIndex != FieldSet.Unselected;
                    // Only the first four static input conditions are copied. A monitor case with
                    // fewer than four entries makes this read throw.
                    cs[i].bZ1 = mc.staticInputCondition[0];
                    cs[i].bZ2 = mc.staticInputCondition[1];
                    cs[i].bZ3 = mc.staticInputCondition[2];
                    cs[i].bZ4 = mc.staticInputCondition[3];
                }
                return cs;
            }
        }

        public MonitorCase GetMonitorCase(int caseNo)
        {
            // Returns the first case with that number, or null when none matches.
            return monitorCaseList.Find(mc => mc.caseNo == caseNo);
        }

        #region 配置比较（FrmCfgDiffer）
        public int MajorVersion = 1;
        public int MinorVersion = 0;
        public int OSSDRestartDelay = 0;                // OSSD 重启延时(ms)
        public int ContourRatio = 80;                   // 轮廓比例(%)
        /// <summary>
        /// 本地 I/O 引脚 Pin5..Pin16 的功能：0 禁用，其余见 PinFunctions
        /// </summary>
        public byte[] LocalIOPins = new byte[12];

        /// <summary>
        /// Indexed by the pin function byte. Entry 0 is never shown, because PinInfo handles 0
        /// before it reaches the table.
        /// </summary>
        private static readonly string[] PinFunctions =
            { "", "IN A", "IN B", "IN C", "IN D", "IN E", "IN F", "OSSD1", "OSSD2", "Alarm1", "Alarm2", "EDM", "Reset" };

        private static bool TextEquals(string a, string b)
        {
            // A null string is treated as empty, so a null name and an empty name compare equal.
            return (a ?? "") == (b ?? "");
        }

        public bool ProjectIdentiyDeviceNameEquals(ProjectSerialize ps)
        {
            return TextEquals(DeviceName, ps.DeviceName);
        }

        public bool ProjectIdentiyProjectNameEquals(ProjectSerialize ps)
        {
            return TextEquals(ProjectName, ps.ProjectName);
        }

        public bool ProjectIdentiyApplyNameEquals(ProjectSerialize ps)
        {
            return TextEquals(ApplyName, ps.ApplyName);
        }

        public bool ProjectIdentiyUserNameEquals(ProjectSerialize ps)
        {
            return TextEquals(UserName, ps.UserName);
        }

        public bool ProjectIdentiyDescriptionEquals(ProjectSerialize ps)
        {
            return TextEquals(Description, ps.Description);
        }

        public bool ProjectIdentiyVersionEquals(ProjectSerialize ps)
        {
            return MajorVersion == ps.MajorVersion && MinorVersion == ps.MinorVersion;
        }

        public string VersionInfo()
        {
            // The defaults give "1.0".
            return MajorVersion + "." + MinorVersion;
        }

        public bool ScanTimesEquals(ProjectSerialize ps)
        {
            return resolution.iScanTtimes == ps.resolution.iScanTtimes;
        }

        public string ScanTimesInfo()
        {
            return resolution.iScanTtimes.ToString();
        }

        public bool OSSDRestartDelayEquals(ProjectSerialize ps)
        {
            return OSSDRestartDelay == ps.OSSDRestartDelay;
        }

        public string OSSDRestartDelayInfo()
        {
            // A delay of 500 gives "500 ms".
            return OSSDRestartDelay + " ms";
        }

        public bool ContourRatioEquals(ProjectSerialize ps)
        {
            return ContourRatio == ps.ContourRatio;
        }

        public string ContourRationInfo()
        {
            return ContourRatio.ToString();
        }

        /// <summary>
        /// i = 0..11 对应 Pin5..Pin16
        /// </summary>
        public bool LocalIOPinEquals(ProjectSerialize ps, int i)
        {
            // Throws for i outside 0 to 11, or when either project's array is shorter than i + 1.
            return LocalIOPins[i] == ps.LocalIOPins[i];
        }

        public string PinInfo(int i)
        {
            // Example: 7 shows "OSSD1" and 12 shows "Reset"; 20 lies beyond the 13-entry table and
            // shows "20".
            byte f = LocalIOPins[i];
            if (f == 0)
            {
                return Properties.Resources.disabled;
            }
            return f < PinFunctions.Length ? PinFunctions[f] : f.ToString();
        }

        public bool Encoder12Enable()
        {
            return encoderCfg.encoder12Enable;
        }

        public bool Encoder34Enable()
        {
            return encoderCfg.encoder34Enable;
        }

        public bool Encoder12CfgEquals(ProjectSerialize ps)
        {
            return encoderCfg.EncoderEquals(ps.encoderCfg, 0);
        }

        public bool Encoder34CfgEquals(ProjectSerialize ps)
        {
            return encoderCfg.EncoderEquals(ps.encoderCfg, 2);
        }

        public string Encoder12Info()
        {
            return encoderCfg.EncoderInfo(0);
        }

        public string Encoder34Info()
        {
            return encoderCfg.EncoderInfo(2);
        }

        /// <summary>
        /// i = 0..3：线条、各点、公差和名称都相同
        /// </summary>
        public bool ContourDetectionFieldsEquals(ProjectSerialize ps, int i)
        {
            ContourDetectionField a = contourDetectionFieldList[i];
            ContourDetectionField b = ps.contourDetectionFieldList[i];
            // The cheap checks run first, and the line counts must match before the lines are
            // walked in pairs.
            if (!TextEquals(a.contourFieldName, b.contourFieldName) || a.positiveTolerance != b.positiveTolerance
                || a.negativeTolerance != b.negativeTolerance || a.contourFieldLines.Count != b.contourFieldLines.Count)
            {
                return false;
            }
            for (int l = 0; l < a.contourFieldLines.Count; l++)
            {
                ContourFieldLine la = a.contourFieldLines[l];
                ContourFieldLine lb = b.contourFieldLines[l];
                if (la.PointsCount != lb.PointsCount)
                {
                    return false;
                }
                for (int k = 0; k < la.PointsCount; k++)
                {
                    // Points compare by exact float equality, so even a tiny rounding difference
                    // counts as a change.
                    if (la[k].ptf != lb[k].ptf)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// i = 0..63：名称和三个区域的各点都相同
        /// </summary>
        public bool FieldSetEquals(ProjectSerialize ps, int i)
        {
            FieldSet a = alFieldSets[i];
            FieldSet b = ps.alFieldSets[i];
            return TextEquals(a.fieldName, b.fieldName) && PointsEquals(a.pfField1, b.pfField1)
                && PointsEquals(a.pfField2, b.pfField2) && PointsEquals(a.pfField3, b.pfField3);
        }

        private static bool PointsEquals(PointF[] a, PointF[] b)
        {
            // Two null arrays are equal; a null array and a non-null array are not.
            if (a == null || b == null)
            {
                return a == b;
            }
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 整个配置相同：FrmCfgDiffer 列出的每一项都相同
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any object that is not a ProjectSerialize, including null, gives false.
            ProjectSerialize ps = obj as ProjectSerialize;
            if (ps == null)
            {
                return false;
            }
            if (!ProjectIdentiyDeviceNameEquals(ps) || !ProjectIdentiyProjectNameEquals(ps) || !ProjectIdentiyApplyNameEquals(ps)
                || !ProjectIdentiyUserNameEquals(ps) || !ProjectIdentiyDescriptionEquals(ps) || !ProjectIdentiyVersionEquals(ps)
                || !ScanTimesEquals(ps) || !OSSDRestartDelayEquals(ps) || !ContourRatioEquals(ps))
            {
                return false;
            }
            for (int i = 0; i < 12; i++)
            {
                if (!LocalIOPinEquals(ps, i))
                {
                    return false;
                }
            }
            // The enable flags must match. The encoder settings matter only for an enabled pair,
            // so a disabled pair's stored settings can differ without making the projects unequal.
            if (Encoder12Enable() != ps.Encoder12Enable() || (Encoder12Enable() && !Encoder12CfgEquals(ps))
                || Encoder34Enable() != ps.Encoder34Enable() || (Encoder34Enable() && !Encoder34CfgEquals(ps)))
            {
                return false;
            }
            foreach (MonitorCase mc in monitorCaseList)
            {
                if (!mc.Equals(ps.GetMonitorCase(mc.caseNo)))
                {
                    return false;
                }
            }
            // The first loop walks only this project's cases, so this loop is what rejects a case
            // number that exists only in ps. Example: if this project has cases 1 to 16 and ps has
            // 1 to 17, the first loop passes and this loop fails on 17.
            foreach (MonitorCase mc in ps.monitorCaseList)
            {
                if (GetMonitorCase(mc.caseNo) == null)
                {
                    return false;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                if (!ContourDetectionFieldsEquals(ps, i))
                {
                    return false;
                }
            }
            for (int i = 0; i < 64; i++)
            {
                if (!FieldSetEquals(ps, i))
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Uses only the names, the version and the scan count, and Equals compares each of
            // these, so equal projects give equal hashes. Null names hash as empty, which matches
            // TextEquals. For version 1.0 the version term is 256, and a scan count of 2 adds 2 <<
            // 16 = 131072.
            return (DeviceName ?? "").GetHashCode() ^ (ProjectName ?? "").GetHashCode() ^ (MajorVersion << 8 | MinorVersion)
                ^ resolution.iScanTtimes << 16;
        }
        #endregion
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
