// Stand-in for the report viewer of Microsoft.Reporting.WinForms (assembly Microsoft.ReportViewer.WinForms),
// which is not available here. It declares only the members RALTAVEL's print preview (frmPrv) calls.
// It does not lay out the report definition: RefreshReport checks that the embedded .rdlc exists, then
// shows what it is handed: the report's name, each data source's rows as text, and the images those rows
// point to.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Shows a local report: its name, the rows of its data sources and the images they point to.
    /// </summary>
    public class ReportViewer : Control
    {
        private readonly LocalReport localReport = new LocalReport();
        private readonly ServerReport serverReport = new ServerReport();

        public ReportViewer()
        {
            BackColor = SystemColors.Window;
        }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        public ServerReport ServerReport
        {
            get { return serverReport; }
        }

        /// <summary>
        /// Rebuilds the view from the local report as it is now.
        /// </summary>
        public void RefreshReport()
        {
            SuspendLayout();
            ClearView();

            StringBuilder text = new StringBuilder();
            List<Control> pictures = new List<Control>();

            string error = localReport.CheckDefinition();
            if (error != null)
            {
                text.AppendLine(error);
            }
            else
            {
                foreach (ReportDataSource ds in localReport.DataSources)
                {
                    text.AppendLine("[" + ds.Name + "]");
                    DataTable table = ds.Value as DataTable;
                    if (table == null || table.Rows.Count == 0)
                    {
                        text.AppendLine("(no rows)");
                        continue;
                    }
                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        if (r > 0)
                            text.AppendLine();
                        foreach (DataColumn col in table.Columns)
                        {
                            string value = Convert.ToString(table.Rows[r][col]);
                            if (IsImageLink(value))
                            {
                                pictures.Add(MakePicture(col.ColumnName, value));
                            }
                            else
                            {
                                text.AppendLine(col.ColumnName + ": " + value);
                            }
                        }
                    }
                }
            }

            TextBox rows = new TextBox();
            rows.Multiline = true;
            rows.ReadOnly = true;
            rows.ScrollBars = ScrollBars.Vertical;
            rows.Dock = DockStyle.Left;
            rows.Width = 300;
            rows.Text = text.ToString();

            Label title = new Label();
            title.Dock = DockStyle.Top;
            title.Height = 24;
            title.Font = new Font(Font, FontStyle.Bold);
            title.Text = localReport.ReportEmbeddedResource;

            // Docking goes from the last added control to the first.
            Controls.Add(MakeGrid(pictures));
            Controls.Add(rows);
            Controls.Add(title);
            ResumeLayout(true);
        }

        private void ClearView()
        {
            while (Controls.Count > 0)
            {
                Control c = Controls[0];
                Controls.RemoveAt(0);
                c.Dispose();
            }
        }

        private static bool IsImageLink(string value)
        {
            return value.StartsWith("file:", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The pictures in a square-ish grid that fills the space left.
        /// </summary>
        private static Control MakeGrid(List<Control> pictures)
        {
            TableLayoutPanel grid = new TableLayoutPanel();
            grid.Dock = DockStyle.Fill;
            int cols = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(pictures.Count)));
            int rows = Math.Max(1, (pictures.Count + cols - 1) / cols);
            grid.ColumnCount = cols;
            grid.RowCount = rows;
            for (int c = 0; c < cols; c++)
                grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / cols));
            for (int r = 0; r < rows; r++)
                grid.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / rows));
            for (int i = 0; i < pictures.Count; i++)
                grid.Controls.Add(pictures[i], i % cols, i / cols);
            return grid;
        }

        /// <summary>
        /// A captioned picture of the file a "file:///" link names. Files are opened through the imaging library, as the writer saved them,
        /// because under Mono its file names are not remapped like those of System.IO (MONO_IOMAP).
        /// </summary>
        private static Control MakePicture(string caption, string link)
        {
            Panel box = new Panel();
            box.Dock = DockStyle.Fill;
            PictureBox pb = new PictureBox();
            pb.Dock = DockStyle.Fill;
            pb.SizeMode = PictureBoxSizeMode.Zoom;
            pb.BorderStyle = BorderStyle.FixedSingle;
            Label lb = new Label();
            lb.Dock = DockStyle.Bottom;
            lb.Height = 18;
            lb.TextAlign = ContentAlignment.MiddleCenter;
            lb.Text = caption;

            pb.Image = LoadImage(link.Substring(8));
            if (pb.Image == null)
                lb.Text = caption + " (not found)";
            box.Controls.Add(pb);
            box.Controls.Add(lb);       // docked first: the picture fills what the caption leaves
            box.Disposed += (s, e) => { if (pb.Image != null) pb.Image.Dispose(); };
            return box;
        }

        /// <summary>
        /// A copy of the image in the file (the file stays unlocked), or null.
        /// </summary>
        private static Image LoadImage(string path)
        {
            try
            {
                using (Bitmap b = new Bitmap(path))
                    return new Bitmap(b);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// A report defined by an .rdlc embedded in the assembly that names it, fed by data sources.
    /// </summary>
    public class LocalReport
    {
        private string reportEmbeddedResource;
        private Assembly resourceAssembly;
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();

        /// <summary>
        /// Name of the embedded report definition, looked up in the assembly that sets it.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return reportEmbeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                reportEmbeddedResource = value;
                resourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        public bool EnableExternalImages { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        /// <summary>
        /// Null when the definition is embedded in the assembly that named it; otherwise what is wrong.
        /// </summary>
        internal string CheckDefinition()
        {
            Stream s = resourceAssembly.GetManifestResourceStream(reportEmbeddedResource);
            if (s == null)
                return "The report definition '" + reportEmbeddedResource + "' is not embedded in "
                    + resourceAssembly.GetName().Name + ".";
            s.Dispose();
            return null;
        }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    /// <summary>
    /// Stands in for the server-side report; only its token is set.
    /// </summary>
    public class ServerReport
    {
        public string BearerToken { get; set; }
    }

    /// <summary>
    /// A named table that feeds the report data set of the same name.
    /// </summary>
    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, DataTable value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
