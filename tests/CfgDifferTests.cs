/*
 * Checks what FrmCfgDiffer lists when it compares a current project with a second one that stands
 * for the device's copy. The form is never shown; the tests run its private load handler and read
 * back the rows it puts in its flow panel. Text rows are flattened to their label texts joined by
 * "|", so an expected row reads name|current|device, and the first text row is a header. The
 * device side is either a project built in the test or one written to project-file bytes and read
 * back. Settings that are equal after that round trip must list nothing, not even the header.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using RALTAVEL.Properties;
using Xunit;

namespace RALTAVEL.Tests
{
    public class CfgDifferTests
    {
        /// <summary>
        /// The rows FrmCfgDiffer lists when it loads.
        /// </summary>
        private static List<Control> Rows(ProjectSerialize cur, ProjectSerialize cfg)
        {
            // The handler is called by reflection because a form that is never shown never raises
            // Load.
            using (FrmCfgDiffer f = new FrmCfgDiffer(cur, cfg))
            {
                typeof(FrmCfgDiffer).GetMethod("FrmCfgDiffer_Load", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(f, new object[] { f, EventArgs.Empty });
                FlowLayoutPanel panel = (FlowLayoutPanel)typeof(FrmCfgDiffer)
                    .GetField("flowLayoutPanel1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                List<Control> rows = panel.Controls.Cast<Control>().ToList();
                // Disposing the form disposes the controls it still holds, so the rows are taken
                // off the panel first and stay readable after the using block.
                panel.Controls.Clear();
                return rows;
            }
        }

        private static string[] TextRows(List<Control> rows)
        {
            // Only CmpText rows are flattened here; contour and field-set rows are checked by
            // their type in the tests.
            return rows.OfType<CmpText>().Select(r => string.Join("|", r.Controls.OfType<Label>().Select(l => l.Text))).ToArray();
        }

        /// <summary>
        /// A copy as the device holds it: the bytes of a project file, read back.
        /// </summary>
        private static ProjectSerialize Copy(ProjectSerialize ps)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ProjectSerializeBinder();
            // Reading the bytes back gives an equal but separate object graph, so no setting can
            // compare equal just because both sides share a reference.
            return (ProjectSerialize)bf.Deserialize(new MemoryStream(DeviceLinkTests.ProjectFile(ps)));
        }

        private static ProjectSerialize BothEncoderPairs()
        {
            // Both pairs are enabled on both sides so that encoder settings are compared at all; a
            // pair that either side disables is not compared.
            ProjectSerialize ps = new ProjectSerialize();
            ps.encoderCfg.encoder12Enable = true;
            ps.encoderCfg.encoder34Enable = true;
            return ps;
        }

        [Fact]
        public void EqualConfigurationsListNoRowAtAll()
        {
            ProjectSerialize cur = new ProjectSerialize();
            cur.monitorCaseList[2].fieldSetIndex = 4;
            cur.alFieldSets[7].pfField2[10] = new PointF(5, 6);
            // Non-default values (case 3's field set, one point of a field set) must still compare
            // equal after the round trip, and Empty means that not even the header row is added.
            Assert.Empty(Rows(cur, Copy(cur)));
        }

        [Fact]
        public void EachDifferingGroupGetsItsRow()
        {
            ProjectSerialize cur = BothEncoderPairs();
            ProjectSerialize dev = BothEncoderPairs();
            dev.DeviceName = "dev";
            dev.ProjectName = "p";
            dev.ApplyName = "a";
            dev.UserName = "u";
            dev.Description = "d";
            dev.MinorVersion = 3;
            dev.resolution.iScanTtimes = 3;
            dev.OSSDRestartDelay = 500;
            dev.ContourRatio = 60;
            dev.LocalIOPins[2] = 7;
            dev.encoderCfg.pulse[3] = 50;
            dev.monitorCaseList[2].caseName = "door";
            dev.contourDetectionFieldList[1].positiveTolerance = 20;
            dev.alFieldSets[9].pfField3[200] = new PointF(100, 100);

            List<Control> rows = Rows(cur, dev);

            // One text row for each differing setting. The name fields are empty on the current
            // side, which leaves the middle column blank. MinorVersion 3 shows as 1.3 against 1.0.
            // Monitor case index 2 shows as case 3.
            Assert.Equal(new[]
            {
                Resources.differentItems + "|" + Resources.curCfg + "|" + Resources.innerCfg,
                Resources.projectIdentiyDeviceName + "||dev",
                Resources.projectIdentiyProjectName + "||p",
                Resources.projectIdentiyApplyName + "||a",
                Resources.projectIdentiyUserName + "||u",
                Resources.projectIdentiyDescription + "||d",
                Resources.projectIdentiyVersion + "|1.0|1.3",
                Resources.scanTime + "|2|3",
                Resources.OSSDDelay + "|0 ms|500 ms",
                Resources.contourPercent + "|80|60",
                "Pin7|" + Resources.disabled + "|OSSD1",
                Resources.EncoderString + "34|" + cur.Encoder34Info() + "|" + dev.Encoder34Info(),
                Resources.monitorCaseForAbbr + "3|" + cur.monitorCaseList[2].MonitorCaseInfo() + "|" + dev.monitorCaseList[2].MonitorCaseInfo(),
            }, TextRows(rows));
            // The contour and field-set differences get their own row types, so the header and
            // twelve text rows plus these two make the 15 rows counted below.
            Assert.Single(rows.OfType<CmpContour>());
            // The field-set row's last FieldSetView shows the device's field set object itself.
            Assert.Same(dev.alFieldSets[9], rows.OfType<CmpFieldSet>().Single().Controls.OfType<FieldSetView>().Last().fs);
            Assert.Equal(15, rows.Count);
        }

        [Fact]
        public void EncoderPairsAreComparedOnlyWhenBothSidesEnableThem()
        {
            ProjectSerialize cur = BothEncoderPairs();
            ProjectSerialize dev = BothEncoderPairs();
            dev.encoderCfg.route[0] = 20;
            // Skip(1) drops the header; changing route[0] lists only the row for encoder pair 12.
            Assert.Equal(new[] { Resources.EncoderString + "12" }, TextRows(Rows(cur, dev)).Skip(1).Select(r => r.Split('|')[0]));

            dev = BothEncoderPairs();
            dev.encoderCfg.encoder12Enable = false;
            cur.encoderCfg.encoder34Enable = false;
            dev.encoderCfg.pulse[2] = 80;   // a setting of a pair one side disables is not compared
            // When one side disables a pair, that side's column reads Resources.disabled and the
            // other side's column shows the pair's info.
            Assert.Equal(new[]
            {
                Resources.EncoderString + "12|" + cur.Encoder12Info() + "|" + Resources.disabled,
                Resources.EncoderString + "34|" + Resources.disabled + "|" + dev.Encoder34Info(),
            }, TextRows(Rows(cur, dev)).Skip(1));

            dev.encoderCfg.encoder34Enable = false;
            cur.encoderCfg.encoder12Enable = false;
            // Now each pair is disabled on at least one side, so nothing about the encoders is
            // compared and the pulse difference yields no row and no header.
            Assert.Empty(Rows(cur, dev));
        }

        [Fact]
        public void ACaseOnOneSideOnlyIsListedAsNotPresent()
        {
            ProjectSerialize cur = new ProjectSerialize();
            ProjectSerialize dev = new ProjectSerialize();
            cur.monitorCaseList.RemoveAt(0);
            dev.monitorCaseList.RemoveAt(15);
            // Cases are matched by number, not by list position: removing case 1 on one side and
            // case 16 on the other shifts cases 2 to 15 in the lists, yet only those two rows
            // appear, with case 16 first and Resources.noExist on the missing side.
            Assert.Equal(new[]
            {
                Resources.monitorCaseForAbbr + "16|" + cur.GetMonitorCase(16).MonitorCaseInfo() + "|" + Resources.noExist,
                Resources.monitorCaseForAbbr + "1|" + Resources.noExist + "|" + dev.GetMonitorCase(1).MonitorCaseInfo(),
            }, TextRows(Rows(cur, dev)).Skip(1));
        }
    }
}
