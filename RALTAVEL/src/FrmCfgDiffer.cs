/*
 * Lists in a flow panel each setting that differs between two project configurations, one row per
 * difference, with the current value beside the configured one. The constructor only stores both
 * objects. All comparison happens when the form loads, using the equality and info helpers of
 * ProjectSerialize and MonitorCase. Nothing is added when the two configurations compare equal as
 * a whole.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using RALTAVEL.Properties;

namespace RALTAVEL
{
    public partial class FrmCfgDiffer : Form
    {
        /// <summary>
        /// psCurrent supplies the first value column of every row and psConfiged the second.
        /// Neither object is changed here.
        /// </summary>
        private ProjectSerialize psCurrent, psConfiged;
        public FrmCfgDiffer(ProjectSerialize currentPs, ProjectSerialize configedPs)
        {
            psCurrent = currentPs;
            psConfiged = configedPs;

            InitializeComponent();
        }

        private void FrmCfgDiffer_Load(object sender, EventArgs e)
        {
            // Clearing first keeps rows from an earlier load from piling up.
            flowLayoutPanel1.Controls.Clear();

            if (psCurrent.Equals(psConfiged) == false)
            {
                // Header row naming the two columns. It is added before any item row so it always
                // comes first.
                flowLayoutPanel1.Controls.Add(new CmpText(Resources.differentItems, Resources.curCfg, Resources.innerCfg, false, false));

                if (!psCurrent.ProjectIdentiyDeviceNameEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.projectIdentiyDeviceName,
                        psCurrent.DeviceName, psConfiged.DeviceName));
                }

                if (!psCurrent.ProjectIdentiyProjectNameEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.projectIdentiyProjectName,
                        psCurrent.ProjectName, psConfiged.ProjectName));
                }

                if (!psCurrent.ProjectIdentiyApplyNameEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.projectIdentiyApplyName,
                        psCurrent.ApplyName, psConfiged.ApplyName));
                }

                if (!psCurrent.ProjectIdentiyUserNameEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.projectIdentiyUserName,
                        psCurrent.UserName, psConfiged.UserName));
                }

                if (!psCurrent.ProjectIdentiyDescriptionEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.projectIdentiyDescription,
                        psCurrent.Description, psConfiged.Description));
                }

                if (!psCurrent.ProjectIdentiyVersionEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.projectIdentiyVersion,
                        psCurrent.VersionInfo(), psConfiged.VersionInfo()));
                }

                if (!psCurrent.ScanTimesEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.scanTime,
                        psCurrent.ScanTimesInfo(), psConfiged.ScanTimesInfo()));
                }

                if (!psCurrent.OSSDRestartDelayEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.OSSDDelay,
                        psCurrent.OSSDRestartDelayInfo(), psConfiged.OSSDRestartDelayInfo()));
                }

                if (!psCurrent.ContourRatioEquals(psConfiged))
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.contourPercent,
                        psCurrent.ContourRationInfo(), psConfiged.ContourRationInfo()));
                }
                
                // Twelve local IO pins are compared by index 0..11 but labelled Pin5 to Pin16, the
                // label being the index plus 5.
                for(int i=0;i<12;i++)
                {
                    if(!psCurrent.LocalIOPinEquals(psConfiged,i))
                    {
                        flowLayoutPanel1.Controls.Add(new CmpText("Pin"+(i+5).ToString(),
                            psCurrent.PinInfo(i),psConfiged.PinInfo(i)));
                    }
                }

                // Encoder settings are compared only when both sides have the encoder enabled.
                // When just one side is enabled, its info is shown against the disabled text. When
                // neither is enabled, no row is added. The 34 pair below follows the same rules.
                if (psCurrent.Encoder12Enable())
                {
                    if (psConfiged.Encoder12Enable())
                    {
                        if (!psCurrent.Encoder12CfgEquals(psConfiged))
                        {
                            flowLayoutPanel1.Controls.Add(new CmpText(Resources.EncoderString + "12",
                                psCurrent.Encoder12Info(),psConfiged.Encoder12Info()));
                        }
                    }
                    else
                    {
                        flowLayoutPanel1.Controls.Add(new CmpText(Resources.EncoderString + "12",
                            psCurrent.Encoder12Info(), Resources.disabled));
                    }
                }
                else if (psConfiged.Encoder12Enable())
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.EncoderString + "12",
                        Resources.disabled, psConfiged.Encoder12Info()));
                }

                if (psCurrent.Encoder34Enable())
                {
                    if (psConfiged.Encoder34Enable())
                    {
                        if (!psCurrent.Encoder34CfgEquals(psConfiged))
                        {
                            flowLayoutPanel1.Controls.Add(new CmpText(Resources.EncoderString + "34",
                                psCurrent.Encoder34Info(),psConfiged.Encoder34Info()));
                        }
                    }
                    else
                    {
                        flowLayoutPanel1.Controls.Add(new CmpText(Resources.EncoderString + "34",
                            psCurrent.Encoder34Info(), Resources.disabled));
                    }
                }
                else if (psConfiged.Encoder34Enable())
                {
                    flowLayoutPanel1.Controls.Add(new CmpText(Resources.EncoderString + "34",
                        Resources.disabled, psConfiged.Encoder34Info()));
                }

                // Monitor cases are matched by caseNo, not by list position. This pass covers
                // cases in the current configuration and marks those absent from the configured
                // one as not existing. The next pass adds only cases missing from the current
                // configuration, so a case present in both never gets two rows.
                for (int i = 0; i < psCurrent.monitorCaseList.Count; i++)
                {
                    MonitorCase mcCur = psCurrent.monitorCaseList[i];
                    MonitorCase mcCfg = psConfiged.GetMonitorCase(mcCur.caseNo);
                    if (mcCfg != null)
                    {
                        if (!mcCur.Equals(mcCfg))
                        {
                            flowLayoutPanel1.Controls.Add(new CmpText(Resources.monitorCaseForAbbr + mcCur.caseNo,
                            mcCur.MonitorCaseInfo(), mcCfg.MonitorCaseInfo(), true, true));
                        }
                    }
                    else
                    {
                        flowLayoutPanel1.Controls.Add(new 
                            CmpText(Resources.monitorCaseForAbbr + mcCur.caseNo,
                            mcCur.MonitorCaseInfo(), Resources.noExist, true, true));
                    }
                }

                for (int i = 0; i < psConfiged.monitorCaseList.Count; i++)
                {
                    MonitorCase mcCfg = psConfiged.monitorCaseList[i];
                    MonitorCase mcCur = psCurrent.GetMonitorCase(mcCfg.caseNo);
                    if (mcCur == null)
                    {
                        flowLayoutPanel1.Controls.Add(new CmpText(Resources.monitorCaseForAbbr + mcCfg.caseNo,
                            Resources.noExist, mcCfg.MonitorCaseInfo(), true, true));
                    }
                }

                // The four contour detection fields and the 64 field sets are compared by index,
                // so both lists must hold at least that many entries.
                for (int i = 0; i < 4; i++)
                {
                    if (!psCurrent.ContourDetectionFieldsEquals(psConfiged, i))
                    {
                        flowLayoutPanel1.Controls.Add(new CmpContour(psCurrent.contourDetectionFieldList[i],
                            psConfiged.contourDetectionFieldList[i]));
                    }
                }

                for (int i = 0; i < 64; i++)
                {
                    if (!psCurrent.FieldSetEquals(psConfiged, i))
                    {
                        // Both sides of a differing field set are drawn with the current
                        // configuration's WorkMode.
                        flowLayoutPanel1.Controls.Add(new CmpFieldSet(psCurrent.alFieldSets[i],
                        psConfiged.alFieldSets[i], psCurrent.WorkMode));
                    }
                }
            }
        }

        private void EncodersCompare()
        {
        }

        private void FrmCfgDiffer_Resize(object sender, EventArgs e)
        {
        }

    }

}
