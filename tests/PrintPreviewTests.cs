/*
 * Checks the print preview form by building a project, running the form's Load handler through
 * reflection, and then reading its private data set and report viewer. The tests confirm which of
 * the two tables gets the single row, the text in that row, the embedded report and its one data
 * source, and the bitmaps written beside the program. Each report definition is loaded as XML from
 * the assembly's resources, so its declared fields can be compared with the bound table's columns.
 * xUnit makes a new instance per test and calls Dispose after it, which removes the sixteen bitmap
 * files.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace RALTAVEL.Tests
{
    public class PrintPreviewTests : IDisposable
    {
        /// <summary>
        /// The form's Load handler, data set, viewer and bitmap array are private instance members,
        /// so every reflection lookup here uses these flags.
        /// </summary>
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.NonPublic;

        [DllImport("libc")]
        static extern int unlink(string path);

        /// <summary>
        /// frmPrv writes N.bmp next to the running program, here the test host: remove them. Under Mono the
        /// imaging library saves the name as written, which System.IO no longer reaches with MONO_IOMAP set.
        /// </summary>
        public void Dispose()
        {
            // Indices 0 to 15 match the Image0 to Image15 columns checked below.
            for (int i = 0; i < 16; i++)
            {
                // The backslash join matches the name the form writes. On Unix the backslash is an
                // ordinary character, so the name reaches unlink unchanged.
                string f = Application.StartupPath + "\\" + i + ".bmp";
                // File.Delete does nothing when the file is absent, so tests that wrote fewer
                // files still clean up without error.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    unlink(f);
                else
                    File.Delete(f);
            }
        }

        /// <summary>frmPrv as the main window builds it, after its Load handler ran.</summary>
        static frmPrv LoadPreview(ProjectSerialize ps)
        {
            var fp = new frmPrv(ps);
            // Load is not raised unless the form is shown, so calling the handler directly fills
            // the data set and report as opening the form would. The form itself is passed as
            // sender.
            typeof(frmPrv).GetMethod("frmPrv_Load", Inst).Invoke(fp, new object[] { fp, EventArgs.Empty });
            return fp;
        }

        static dstData Data(frmPrv fp)
        {
            return (dstData)typeof(frmPrv).GetField("dstData", Inst).GetValue(fp);
        }

        static ReportViewer Viewer(frmPrv fp)
        {
            return (ReportViewer)typeof(frmPrv).GetField("reportViewer1", Inst).GetValue(fp);
        }

        static string ImageLink(int i)
        {
            return "file:///" + Application.StartupPath + "\\" + i + ".bmp";
        }

        /// <summary>The file a row's image link names, opened as the report opens it.</summary>
        static Bitmap Picture(DataRow row, int i)
        {
            string link = (string)row["Image" + i];
            // Stripping the prefix leaves a plain path for Bitmap, which throws if the form wrote
            // no such file.
            return new Bitmap(link.Substring("file:///".Length));
        }

        /// <summary>Monitoring case i as the cases page edits it: a zone group and static inputs A–D.</summary>
        static void SetCase(ProjectSerialize ps, int i, byte z1, byte z2, byte z3, byte z4)
        {
            MonitorCase mc = ps.monitorCaseList[i];
            // Each case points at the field set with its own index, so picture i shows field set
            // i.
            mc.fieldSetIndex = i;
            mc.staticInputCondition[0] = z1;
            mc.staticInputCondition[1] = z2;
            mc.staticInputCondition[2] = z3;
            mc.staticInputCondition[3] = z4;
        }

        /// <summary>Points of field 1 at radius r from slot 'from' to slot 'to'.</summary>
        static void Arc(FieldSet fs, int from, int to, double r)
        {
            for (int i = from; i <= to; i++)
            {
                // Degrees are slot × resolution − start angle, then converted to radians. The arcs
                // below note slot 60 as −15° and slot 120 as 15°.
                double a = (i * Program.dAngleResolution - Program.dStartAngle) * Math.PI / 180;
                // Only field 1 is filled. With r = 1000, the slot at 0° becomes (1000, 0).
                fs.pfField1[i] = new PointF((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)));
            }
        }

        /// <summary>Every field the report's data set declares is a column of the table bound to it.</summary>
        static void AssertReportMatches(string resource, ReportDataSource source)
        {
            var doc = new XmlDocument();
            using (Stream s = typeof(frmPrv).Assembly.GetManifestResourceStream(resource))
            {
                Assert.NotNull(s);
                doc.Load(s);
            }
            // Only the first DataSet element is checked, matching the single data source the
            // viewer holds.
            XmlElement ds = (XmlElement)doc.GetElementsByTagName("DataSet")[0];
            // The report binds data by this name, so it must equal the source's name.
            Assert.Equal(source.Name, ds.GetAttribute("Name"));
            var table = (DataTable)source.Value;
            XmlNodeList fields = ds.GetElementsByTagName("DataField");
            // Equal counts, together with each field being a column, show that no column is
            // missing from the report.
            Assert.Equal(table.Columns.Count, fields.Count);
            foreach (XmlNode f in fields)
                Assert.True(table.Columns.Contains(f.InnerText), f.InnerText);
        }

        [Fact]
        public void SixteenCaseModelFillsT_Case16WithSettingsCasesAndImageLinks()
        {
            // The model number decides which table and report are used. This one expects the
            // sixteen-case table.
            var ps = new ProjectSerialize { ModelNumber = "RALTAVEL-0827BP", WorkMode = 1 };
            ps.resolution.iScanTtimes = 3;
            ps.restart.RestartLocal = 2;
            ps.restart.bExternalMonitorActive = true;
            SetCase(ps, 0, 1, 2, 3, 0);
            SetCase(ps, 15, 0, 0, 1, 1);
            ps.monitorCaseList[1].staticInputCondition[0] = 1;     // inputs, but no zone group

            using (frmPrv fp = LoadPreview(ps))
            {
                dstData d = Data(fp);
                // Only one of the two tables receives a row; the other stays empty.
                Assert.Equal(0, d.T_Case16PE.Rows.Count);
                DataRow row = Assert.Single(d.T_Case16.Rows.Cast<DataRow>());
                Assert.Equal("3", row["Scan"]);
                Assert.Equal("手动", row["Reset"]);
                Assert.Equal("启用", row["EDM"]);
                // Cases are numbered from one, and inputs 1, 2, 3 and 0 appear as four labels in
                // that order.
                Assert.Equal("场景1 ：高,低,X,禁用", row["case0"]);
                Assert.Equal("场景2 ：禁用", row["case1"]);
                Assert.Equal("场景16 ：禁用,禁用,高,高", row["case15"]);
                for (int i = 0; i < 16; i++)
                    Assert.Equal(ImageLink(i), row["Image" + i]);

                LocalReport lr = Viewer(fp).LocalReport;
                Assert.Equal("RALTAVEL.Report16.rdlc", lr.ReportEmbeddedResource);
                Assert.True(lr.EnableExternalImages);
                ReportDataSource source = Assert.Single(lr.DataSources);  // the designer's DataSet4 is gone
                // The bound source is the data set's third table itself, not a copy.
                Assert.Same(d.Tables[2], source.Value);
                AssertReportMatches(lr.ReportEmbeddedResource, source);
            }
        }

        [Fact]
        public void OtherModelsFillT_Case16PEWithMotorSpeedResolutionAndEcho()
        {
            // This model is expected to fill the PE table and the PE report instead.
            var ps = new ProjectSerialize { ModelNumber = "RALTAVEL-2027PE" };
            ps.devicePars.MotorSpeed = 30;
            ps.devicePars.AngleResolution = 0.24;
            ps.EchoData = 2;
            SetCase(ps, 3, 3, 3, 2, 1);

            using (frmPrv fp = LoadPreview(ps))
            {
                dstData d = Data(fp);
                Assert.Equal(0, d.T_Case16.Rows.Count);
                DataRow row = Assert.Single(d.T_Case16PE.Rows.Cast<DataRow>());
                Assert.Equal("2", row["Scan"]);
                Assert.Equal("自动", row["Reset"]);
                Assert.Equal("禁用", row["EDM"]);
                Assert.Equal("30", row["MotorSpeed"]);
                // The resolution is printed with three decimals, so 0.24 becomes "0.240".
                Assert.Equal("0.240", row["AngleResolution"]);
                Assert.Equal("第二次回波", row["EchoData"]);
                Assert.Equal("场景4 ：X,X,低,高", row["case3"]);
                Assert.Equal("场景5 ：禁用", row["case4"]);
                // Links are written for all sixteen cases, even those never set.
                Assert.Equal(ImageLink(15), row["Image15"]);

                LocalReport lr = Viewer(fp).LocalReport;
                Assert.Equal("RALTAVEL.Report16PE.rdlc", lr.ReportEmbeddedResource);
                ReportDataSource source = Assert.Single(lr.DataSources);
                Assert.Same(d.Tables[1], source.Value);
                AssertReportMatches(lr.ReportEmbeddedResource, source);
            }
        }

        [Fact]
        public void ZoneValueOutsideTheFourLabelsLeavesTheReportWithoutARow()
        {
            var ps = new ProjectSerialize { ModelNumber = "RALTAVEL-0427BP" };
            SetCase(ps, 7, 1, 4, 1, 1);

            // The form is loaded inside MessageBoxCloser's scope, which is disposed after the
            // form.
            using (new MessageBoxCloser())
            using (frmPrv fp = LoadPreview(ps))
            {
                // A zone value of 4 lies outside the values the other tests print, and no row is
                // added at all.
                Assert.Equal(0, Data(fp).T_Case16.Rows.Count);
            }
        }

        [Fact]
        public void EachPictureDrawsItsOwnFieldSetAtTheLinkedPath()
        {
            var ps = new ProjectSerialize { WorkMode = 1 };
            // Only field set 2 gets points, so the other pictures stay blank.
            Arc(ps.alFieldSets[2], 60, 120, 1000);      // -15°..15°

            using (frmPrv fp = LoadPreview(ps))
            {
                // With no model number given, the row lands in the PE table.
                DataRow row = Data(fp).T_Case16PE.Rows[0];
                using (Bitmap drawn = Picture(row, 2))
                using (Bitmap empty = Picture(row, 3))
                {
                    Assert.Equal(new Size(1000, 1000), drawn.Size);
                    // widest X 1000 → 450 px, origin (500, 800): the point at 0°, radius 500, lies at (725, 800)
                    Color c = drawn.GetPixel(725, 780);
                    // The field is drawn in a reddish colour with equal green and blue, sampled 20
                    // px above the traced point.
                    Assert.True(c.R > c.G + 40 && c.G == c.B, c.ToString());
                    // Field set 3 has no points, so the same pixel stays white.
                    Assert.Equal(Color.White.ToArgb(), empty.GetPixel(725, 780).ToArgb());
                }
                // the report reads the files: the 16 bitmaps drawn for them are released once saved
                foreach (Bitmap b in (Bitmap[])typeof(frmPrv).GetField("bmp1", Inst).GetValue(fp))
                    Assert.Throws<ArgumentException>(() => b.Width);
            }
        }

        [Fact]
        public void HalfATurnWithoutPointsSplitsAFieldIntoTwoPolygons()
        {
            var ps = new ProjectSerialize { WorkMode = 1 };
            // The first arc ends at slot 100 and the second starts at slot 500, leaving 400 slots
            // with no points between them.
            Arc(ps.alFieldSets[0], 0, 100, 1000);       // -45°..5°
            Arc(ps.alFieldSets[0], 500, 540, 1000);     // 205°..225°, 400 slots further on

            using (frmPrv fp = LoadPreview(ps))
            using (Bitmap b = Picture(Data(fp).T_Case16PE.Rows[0], 0))
            {
                // lowest Y -707 → 180 px under the origin (500, 800): 0.2546 px per unit
                Color inFirst = b.GetPixel(500 + 119, 800 + 43);     // -20°, radius 500
                // 470 × cos 205° × 0.2546 is about −108, and 470 × sin 205° × 0.2546 is about −50,
                // shown here as +50 px down.
                Color inSecond = b.GetPixel(500 - 108, 800 + 50);    // 205°, radius 470
                // This pixel lies below the origin, between the two arcs.
                Color between = b.GetPixel(510, 825);                // straight down: one joined polygon would cover it
                Assert.True(inFirst.R > inFirst.G + 40, inFirst.ToString());
                Assert.True(inSecond.R > inSecond.G + 40, inSecond.ToString());
                // White there shows the gap split the field into two polygons instead of closing
                // it across the origin.
                Assert.Equal(Color.White.ToArgb(), between.ToArgb());
            }
        }
    }
}
