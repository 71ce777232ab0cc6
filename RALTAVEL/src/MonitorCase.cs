/*
 * Holds one monitoring case and the encoder settings, together with the equality tests and text
 * summaries used when the current and device configurations are compared. MonitorCase keeps six
 * static input codes, two speed conditions and the indexes of the chosen zone group and
 * recognition field. Its Equals compares all of these, while its hash mixes only the number and
 * the two indexes. EncodersCfg compares and prints one encoder pair at a time, chosen by an index
 * of 0 or 2, and both pairs share a single speed range.
 */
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
        /// <summary>
        /// FieldSet.Unselected and ContourDetectionField.Unused (both 255) are the nothing-chosen
        /// values. Other values index the project's zone groups and recognition fields.
        /// </summary>
        public int fieldSetIndex = FieldSet.Unselected;
        public int contourDetectIndex = ContourDetectionField.Unused;

        public MonitorCase(int no)
        {
            caseNo = no;
            // For example, case 3 is named "Case3".
            caseName = "Case" + no.ToString();
        }

        #region 比较（FrmCfgDiffer）
        public override bool Equals(object obj)
        {
            MonitorCase mc = obj as MonitorCase;
            // A null name counts as equal to an empty name.
            if (mc == null || caseNo != mc.caseNo || (caseName ?? "") != (mc.caseName ?? "")
                || fieldSetIndex != mc.fieldSetIndex || contourDetectIndex != mc.contourDetectIndex)
            {
                return false;
            }
            // The loops run over this case's array lengths, so the other case's arrays must be at
            // least as long.
            for (int i = 0; i < staticInputCondition.Length; i++)
            {
                if (staticInputCondition[i] != mc.staticInputCondition[i])
                {
                    return false;
                }
            }
            for (int i = 0; i < dynamicInputCondition.Length; i++)
            {
                if (dynamicInputCondition[i].minSpeed != mc.dynamicInputCondition[i].minSpeed
                    || dynamicInputCondition[i].maxSpeed != mc.dynamicInputCondition[i].maxSpeed)
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Shift binds tighter than ^, so this is caseNo ^ (fieldSetIndex << 8) ^
            // (contourDetectIndex << 16). Cases that are equal under Equals share these three
            // fields and so get equal hashes. Example: 3, 255 and 255 give 3 ^ 65280 ^ 16711680 =
            // 16776963.
            return caseNo ^ fieldSetIndex << 8 ^ contourDetectIndex << 16;
        }

        /// <summary>
        /// 多行摘要：名称、静态输入A-F（-未使用 H高 L低 X忽略）、速度1、速度2、区域组、识别场
        /// </summary>
        public string MonitorCaseInfo()
        {
            string inputs = "";
            foreach (byte b in staticInputCondition)
            {
                // Each code indexes "-HLX", so 0 shows '-', 1 'H', 2 'L' and 3 'X', and any code
                // of 4 or more shows '?'. Six Ignore codes print "XXXXXX".
                inputs += b < 4 ? "-HLX"[b] : '?';
            }
            // Indexes are shown one-based, so fieldSetIndex 0 reads as zone group 1.
            string fieldSet = fieldSetIndex == FieldSet.Unselected ? Properties.Resources.unselected
                : Properties.Resources.zoneGroup + " " + (fieldSetIndex + 1);
            string contour = contourDetectIndex == ContourDetectionField.Unused ? Properties.Resources.unused
                : contourDetectIndex == ContourDetectionField.NoBasedConsistency ? Properties.Resources.noRecognitionFieldMatches
                : Properties.Resources.recognitionField + " " + (contourDetectIndex + 1);
            return Properties.Resources.monitorCaseName + ": " + caseName + "\r\n"
                + "A-F: " + inputs + "\r\n"
                + Properties.Resources.monitorCaseSpeed1Info + ": " + SpeedInfo(dynamicInputCondition[0]) + "\r\n"
                + Properties.Resources.monitorCaseSpeed2Info + ": " + SpeedInfo(dynamicInputCondition[1]) + "\r\n"
                + fieldSet + "\r\n"
                + contour;
        }

        private static string SpeedInfo(DynamicInputCondition dic)
        {
            // Only minSpeed decides which text is shown. A range of 100 to 2000 prints the range
            // caption followed by " 100..2000".
            if (dic.minSpeed == (int)DynamicInput.Ignore)
            {
                return Properties.Resources.unused;
            }
            if (dic.minSpeed == (int)DynamicInput.Always)
            {
                return Properties.Resources.range + " *";
            }
            return Properties.Resources.range + " " + dic.minSpeed + ".." + dic.maxSpeed;
        }
        #endregion
    }

    /// <summary>
    /// 动态输入条件（速度范围），minSpeed 为 32766 表示忽略，32767 表示总是
    /// </summary>
    [Serializable]
    public class DynamicInputCondition
    {
        /// <summary>
        /// A condition created with new starts as Ignore, but MonitorCase replaces its own two
        /// conditions with Always.
        /// </summary>
        public int minSpeed = (int)DynamicInput.Ignore;
        public int maxSpeed = (int)DynamicInput.Ignore;
    }

    /// <summary>
    /// 编码器参数
    /// </summary>
    [Serializable]
    public class EncodersCfg
    {
        /// <summary>
        /// These are the encoder speed limits. MonitorCaseItem checks set ranges against them and
        /// shows them for Always speeds.
        /// </summary>
        public int minSpeed = -20000;
        public int maxSpeed = 20000;

        #region 编码器（FrmCfgDiffer）
        public bool encoder12Enable;
        public bool encoder34Enable;
        public int[] pulse = { 100, 100, 100, 100 };    // 编码器1..4 的脉冲数
        public int[] route = { 10, 10, 10, 10 };        // 编码器1..4 的行程(mm)
        public int tolerance12 = 10;                    // 速度公差(%)
        public int tolerance34 = 10;

        /// <summary>
        /// first = 0：编码器1/2；first = 2：编码器3/4。速度范围两组共用，都参与比较
        /// </summary>
        public bool EncoderEquals(EncodersCfg cfg, int first)
        {
            // first selects the pair. With 0 it compares pulse and route at 0 and 1 together with
            // tolerance12; with 2 it compares them at 2 and 3 together with tolerance34. Only 0
            // and 2 fit this layout.
            return pulse[first] == cfg.pulse[first] && route[first] == cfg.route[first]
                && pulse[first + 1] == cfg.pulse[first + 1] && route[first + 1] == cfg.route[first + 1]
                && (first == 0 ? tolerance12 == cfg.tolerance12 : tolerance34 == cfg.tolerance34)
                && minSpeed == cfg.minSpeed && maxSpeed == cfg.maxSpeed;
        }

        public string EncoderInfo(int first)
        {
            // With the default values and first 0, the text is "1: 100/10mm  2: 100/10mm  10%
            // -20000..20000mm/s".
            return (first + 1) + ": " + pulse[first] + "/" + route[first] + "mm  "
                + (first + 2) + ": " + pulse[first + 1] + "/" + route[first + 1] + "mm  "
                + (first == 0 ? tolerance12 : tolerance34) + "%  "
                + minSpeed + ".." + maxSpeed + "mm/s";
        }
        #endregion
    }
}
