/*
 * Builds a print preview of a project's 16 scenes in a ReportViewer. On load it picks one of two
 * embedded reports by model number and draws each scene's fields to a bitmap file beside the
 * executable. It then fills one data row whose image columns hold file URIs to those bitmaps and
 * whose text columns describe each scene. Drawing has to finish before the report refreshes,
 * because the report reads the images from disk. All drawing and data methods read the shared
 * project held in ps.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Reporting.WinForms;
using System.Drawing.Drawing2D;

namespace RALTAVEL
{
	public class frmPrv : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private dstData dstData;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		/// <summary>
		/// Labels indexed by a scene's bZ1..bZ4 values, so those values must lie in 0..3; index 0
		/// is also the text shown for a disabled scene.
		/// </summary>
		private string[] strBz = new string[]{"禁用","高","低","X"};
		Bitmap[] bmp1 = new Bitmap[16];
		#region 获取需要打印的信息
        /// <summary>
        /// Builds the line for scene i, numbered from 1: for i = 2 with zones 1, 2, 0, 3 it is "场景3
        /// ：" followed by strBz[1], strBz[2], strBz[0] and strBz[3] joined by commas.
        /// </summary>
        private string GetStr(int i)
        {
            string str;
            str = "场景" + (i + 1).ToString() + " ：禁用";
            if (ps.caseset[i].bEnabled)
            {
                str = "场景" + (i + 1).ToString() + " ：" + strBz[ps.caseset[i].bZ1] 
                    + "," + strBz[ps.caseset[i].bZ2] + "," + strBz[ps.caseset[i].bZ3] 
                    + "," + strBz[ps.caseset[i].bZ4];
            }
            return str;
        }
        /// <summary>
        /// Fills one row with the settings, the 16 image paths and the 16 scene lines. The four
        /// listed models use T_Case16; all others use T_Case16PE with extra motor, resolution and
        /// echo fields. Any exception is shown in a message box and leaves the table without a row.
        /// </summary>
        private void GetDataSet()
        {
            try
            {
                DataRow dr;
                // The same four-model test picks the table here, again when the row is added, and
                // in frmPrv_Load when the report is bound; a row can only be added to the table
                // that created it, so the tests have to agree.
                if (ps.ModelNumber == "RALTAVEL-0427BP" || ps.ModelNumber == "RALTAVEL-0827BP" || ps.ModelNumber == "RALTAVEL-1227BP" || ps.ModelNumber == "RALTAVEL-1627BP")
                {
                    dr = dstData.T_Case16.NewRow();
                    dr["Scan"] = ps.resolution.iScanTtimes.ToString();
                    // A RestartLocal of 2 gives one label and every other value gives the other;
                    // EchoData below works the same way with 1.
                    dr["Reset"] = ps.restart.RestartLocal == 2 ? "手动" : "自动";
                    dr["EDM"] = ps.restart.bExternalMonitorActive ? "启用" : "禁用";
                }
                else
                {
                    dr = dstData.T_Case16PE.NewRow();
                    dr["Scan"] = ps.resolution.iScanTtimes.ToString();
                    dr["Reset"] = ps.restart.RestartLocal == 2 ? "手动" : "自动";
                    dr["EDM"] = ps.restart.bExternalMonitorActive ? "启用" : "禁用";
                    dr["MotorSpeed"] = ps.devicePars.MotorSpeed.ToString();
                    // Three decimals, so 0.25 becomes "0.250".
                    dr["AngleResolution"] = ps.devicePars.AngleResolution.ToString("0.000");
                    dr["EchoData"] = ps.EchoData == 1 ? "第一次回波" : "第二次回波";
                }


                // These URIs point at the bitmaps DrawImage saved under the same names; the report
                // can only load them because frmPrv_Load enables external images.
                dr["Image0"] = "file:///" + Application.StartupPath + "\\0.bmp";
                dr["Image1"] = "file:///" + Application.StartupPath + "\\1.bmp";
                dr["Image2"] = "file:///" + Application.StartupPath + "\\2.bmp";
                dr["Image3"] = "file:///" + Application.StartupPath + "\\3.bmp";
                dr["Image4"] = "file:///" + Application.StartupPath + "\\4.bmp";
                dr["Image5"] = "file:///" + Application.StartupPath + "\\5.bmp";
                dr["Image6"] = "file:///" + Application.StartupPath + "\\6.bmp";
                dr["Image7"] = "file:///" + Application.StartupPath + "\\7.bmp";
                dr["Image8"] = "file:///" + Application.StartupPath + "\\8.bmp";
                dr["Image9"] = "file:///" + Application.StartupPath + "\\9.bmp";
                dr["Image10"] = "file:///" + Application.StartupPath + "\\10.bmp";
                dr["Image11"] = "file:///" + Application.StartupPath + "\\11.bmp";
                dr["Image12"] = "file:///" + Application.StartupPath + "\\12.bmp";
                dr["Image13"] = "file:///" + Application.StartupPath + "\\13.bmp";
                dr["Image14"] = "file:///" + Application.StartupPath + "\\14.bmp";
                dr["Image15"] = "file:///" + Application.StartupPath + "\\15.bmp";


                dr["case0"] = GetStr(0);
                dr["case1"] = GetStr(1);
                dr["case2"] = GetStr(2);
                dr["case3"] = GetStr(3);
                dr["case4"] = GetStr(4);
                dr["case5"] = GetStr(5);
                dr["case6"] = GetStr(6);
                dr["case7"] = GetStr(7);
                dr["case8"] = GetStr(8);
                dr["case9"] = GetStr(9);
                dr["case10"] = GetStr(10);
                dr["case11"] = GetStr(11);
                dr["case12"] = GetStr(12);
                dr["case13"] = GetStr(13);
                dr["case14"] = GetStr(14);
                dr["case15"] = GetStr(15);


                if (ps.ModelNumber == "RALTAVEL-0427BP" || ps.ModelNumber == "RALTAVEL-0827BP" || ps.ModelNumber == "RALTAVEL-1227BP" || ps.ModelNumber == "RALTAVEL-1627BP")
                {
                    dstData.T_Case16.Rows.Add(dr);
                }
                else
                {
                    dstData.T_Case16PE.Rows.Add(dr);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
		#endregion

        ProjectSerialize ps;
		public frmPrv(ProjectSerialize psParent)
		{
			ps = psParent;
			InitializeComponent();
		}

		#region 预览绘图
		/// <summary>
		/// Draws the 16 scenes on 1000 x 1000 bitmaps with the origin at (500, 800) and saves each
		/// as "j.bmp", then releases it: the report reads the files. The 12 passed as scale is always
		/// replaced inside DrawPreview. An exception is shown and stops the loop, so the later scenes
		/// are not written.
		/// </summary>
		void DrawImage()
		{
			try
			{
				int n = 16;
				for(int j=0;j<n;j++)
				{
					bmp1[j] = new Bitmap(1000, 1000);
					// Putting the origin 200 pixels above the bottom leaves far more room for
					// positive Y, which is drawn upward.
					DrawPreview(bmp1[j],12,j,bmp1[j].Width/2,bmp1[j].Height-200);
					bmp1[j].Save(Application.StartupPath +"\\"+j.ToString() + ".bmp");
					bmp1[j].Dispose();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Renders scene iCur onto bmp with the origin at (iCtx, iCty). dS is recomputed as
		/// physical units per 100 pixels: the largest value needed to fit the widest X and the
		/// lowest and highest Y. Field points then become up to six polygons. Any exception is
		/// swallowed, so the caller still saves whatever was drawn.
		/// </summary>
		private void DrawPreview(Bitmap bmp,double dS,int iCur, int iCtx, int iCty)
		{
			try
			{
				Graphics gra = Graphics.FromImage(bmp);
				gra.Clear(Color.White);
				FieldSet fs = ps.alFieldSets[iCur];
				Rectangle rac = GetMaxRectangle(fs.pfField1, fs.pfField2,fs.pfField3);
                double maxAbsX;
                maxAbsX = Math.Abs(rac.Left) > Math.Abs(rac.Right) ? Math.Abs(rac.Left) : Math.Abs(rac.Right);
                // The widest X has to fit in half the width less 50 pixels: with width 1000 and a
                // largest |X| of 4500, dS = 4500 * 100 / 450 = 1000, so X = 4500 lands 450 pixels
                // from the centre.
                dS = maxAbsX * 100 / (bmp.Width / 2 - 50);
                // rac.Top holds the lowest physical Y and rac.Bottom the highest, and both bounds
                // include 0. Negative Y is limited to 180 of the 200 pixels below the origin, and
                // positive Y to Height - 250 = 750 pixels above it. Each branch only raises dS, so
                // the tightest limit wins: a highest Y of 3000 needs 3000 * 100 / 750 = 400.
                if (rac.Top < 0 && rac.Bottom <= 0)
                {
                    if (dS < Math.Abs(rac.Top) * 100d / 180)
                    {
                        dS = Math.Abs(rac.Top) * 100d / 180;
                    }
                }
                else if (rac.Top <= 0 && rac.Bottom > 0)
                {
                    if (dS < Math.Abs(rac.Bottom) * 100d / (bmp.Height - 250))
                    {
                        dS = Math.Abs(rac.Bottom) * 100d / (bmp.Height - 250);
                    }
                    if (dS < Math.Abs(rac.Top) * 100d / 180)
                    {
                        dS = Math.Abs(rac.Top) * 100d / 180;
                    }
                }
                else
                {
                    if (dS < Math.Abs(rac.Bottom) * 100d / (bmp.Height - 250))
                    {
                        dS = Math.Abs(rac.Bottom) * 100d / (bmp.Height - 250);
                    }
                }
				ArrayList al1 = new ArrayList();
				ArrayList al2 = new ArrayList();
				ArrayList al3 = new ArrayList();
				ArrayList al4 = new ArrayList();
				ArrayList al5 = new ArrayList();
				ArrayList al6 = new ArrayList();
				// Every list starts with the origin, so each polygon fans out from it, and a count
				// above 1 later means at least one real point.
				al1.Add(new Point(iCtx,iCty));
				al2.Add(new Point(iCtx,iCty));
				al3.Add(new Point(iCtx,iCty));
				al4.Add(new Point(iCtx,iCty));
				al5.Add(new Point(iCtx,iCty));
				al6.Add(new Point(iCtx,iCty));
				// A field's points go to its first list while the index gap since the last
				// accepted point stays below 180 / Program.dAngleResolution. The first point past
				// a larger gap, and every point after it, goes to the second list (al4, al5, al6).
				// With a resolution of 0.5 the limit is 360 indices, so two separate runs become
				// two polygons instead of one joined across the gap.
				int iFirst1 = -1,iFirst2 = -1,iFirst3=-1;
				bool bFirst1 = false,bFirst2 = false,bFirst3=false;
				for(int i=0;i<Program.iPointCount;i++)
				{
					// PointF.IsEmpty is true only when X and Y are both 0, so such points are
					// skipped.
					if(!fs.pfField1[i].IsEmpty)
					{
						if(!bFirst1)
						{
							if(iFirst1 == -1 || i - iFirst1 < 180/Program.dAngleResolution)
							{
								iFirst1 = i;
								al1.Add(PhysicsToScreen(fs.pfField1[i],dS,iCtx,iCty));
							}
							else
							{
								bFirst1 = true;
								al4.Add(PhysicsToScreen(fs.pfField1[i],dS,iCtx,iCty));
							}
						}
						else
						{
							al4.Add(PhysicsToScreen(fs.pfField1[i],dS,iCtx,iCty));
						}
					}
					if(!fs.pfField2[i].IsEmpty)
					{
						if(!bFirst2)
						{
							if(iFirst2 == -1 || i - iFirst2 < 180/Program.dAngleResolution)
							{
								iFirst2 = i;
								al2.Add(PhysicsToScreen(fs.pfField2[i],dS,iCtx,iCty));
							}
							else
							{
								bFirst2 = true;
								al5.Add(PhysicsToScreen(fs.pfField2[i],dS,iCtx,iCty));
							}
						}
						else
						{
							al5.Add(PhysicsToScreen(fs.pfField2[i],dS,iCtx,iCty));
						}
					}
					if(!fs.pfField3[i].IsEmpty)
					{
						if(!bFirst3)
						{
							if(iFirst3 == -1 || i - iFirst3 < 180/Program.dAngleResolution)
							{
								iFirst3 = i;
								al3.Add(PhysicsToScreen(fs.pfField3[i],dS,iCtx,iCty));
							}
							else
							{
								bFirst3 = true;
								al6.Add(PhysicsToScreen(fs.pfField3[i],dS,iCtx,iCty));
							}
						}
						else
						{
							al6.Add(PhysicsToScreen(fs.pfField3[i],dS,iCtx,iCty));
						}
					}
				}

				int n1 = al1.Count;
				int n2 = al2.Count;
				int n3 = al3.Count;
				int n4 = al4.Count;
				int n5 = al5.Count;
				int n6 = al6.Count;
				Point[] darr1 = new Point[n1];
				Point[] darr2 = new Point[n2];
				Point[] darr3 = new Point[n3];
				Point[] darr4 = new Point[n4];
				Point[] darr5 = new Point[n5];
				Point[] darr6 = new Point[n6];
				for(int i=0;i < n1;i++)
				{
					darr1[i] = (Point)al1[i];
				}
				for(int i=0;i < n4;i++)
				{
					darr4[i] = (Point)al4[i];
				}
				
				for(int i=0;i < n2;i++)
				{
					darr2[i] = (Point)al2[i];
				}
				for(int i=0;i < n5;i++)
				{
					darr5[i] = (Point)al5[i];
				}
				for(int i=0;i < n3;i++)
				{
					darr3[i] = (Point)al3[i];
				}
				for(int i=0;i < n6;i++)
				{
					darr6[i] = (Point)al6[i];
				}
				// Drawing order sets the layering: field 3 first and only in
				// ProtectWarningZoneMode, then field 2, with field 1 on top. Alpha 128 keeps lower
				// layers visible. Field 2 is orange in ProtectWarningZoneMode and dark red
				// otherwise.
				gra.SmoothingMode = SmoothingMode.AntiAlias;
				if(n3>1 && ps.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
				{
					gra.DrawPolygon(Pens.DarkGray, darr3);
					Color cl = Color.FromArgb(128,Color.Yellow);
					using (SolidBrush sb = new SolidBrush(cl))
						gra.FillPolygon(sb,darr3);
				}
				if(n6>1 && ps.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
				{
					gra.DrawPolygon(Pens.DarkGray, darr6);
					Color cl = Color.FromArgb(128,Color.Yellow);
					using (SolidBrush sb = new SolidBrush(cl))
						gra.FillPolygon(sb,darr6);
				}
				if(n2>1)
				{
					gra.DrawPolygon(Pens.DarkGray, darr2);
					Color cl;
					if(ps.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
					{
						cl = Color.FromArgb(128,Color.DarkOrange);
					}
					else
					{
						cl = Color.FromArgb(128,Color.DarkRed);
					}
					using (SolidBrush sb = new SolidBrush(cl))
						gra.FillPolygon(sb,darr2);
				}
				if(n5>1)
				{
					gra.DrawPolygon(Pens.DarkGray, darr5);
					Color cl;
					if(ps.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
					{
						cl = Color.FromArgb(128,Color.DarkOrange);
					}
					else
					{
						cl = Color.FromArgb(128,Color.DarkRed);
					}
					using (SolidBrush sb = new SolidBrush(cl))
						gra.FillPolygon(sb,darr5);
				}
				if(n1>1)
				{
					gra.DrawPolygon(Pens.DarkGray, darr1);
					Color cl = Color.FromArgb(128,Color.DarkRed);
					using (SolidBrush sb = new SolidBrush(cl))
						gra.FillPolygon(sb,darr1);
				}
				if(n4>1)
				{
					gra.DrawPolygon(Pens.DarkGray, darr4);
					Color cl = Color.FromArgb(128,Color.DarkRed);
					using (SolidBrush sb = new SolidBrush(cl))
						gra.FillPolygon(sb,darr4);
				}
				gra.DrawLine(Pens.Black,new Point(iCtx,bmp.Height - 5),new Point(iCtx,5));
				gra.DrawLine(Pens.Black,new Point(5,iCty),new Point(bmp.Width - 5,iCty));
				gra.Dispose();
			}
			catch(Exception)
			{
            }
		}

		/// <summary>
		/// Returns bounds in physical units, truncated to int. ProtectZoneMode uses fields 1 and 2,
		/// and ProtectWarningZoneMode uses all three. Any other mode uses none, which yields an
		/// all-zero rectangle. Every bound starts at 0, so the origin stays inside.
		/// </summary>
		private Rectangle GetMaxRectangle(PointF[] pProtect, PointF[] pAlarm,PointF[] pProtect3)
		{
			try
			{
				int left =0,right = 0,top = 0,bottom = 0;
				if(ps.WorkMode == (int)FieldWorkMode.ProtectZoneMode)
				{
					for(int i=0;i<Program.iPointCount;i++)
					{
						if(left > pProtect[i].X)
						{
							left = (int)pProtect[i].X;
						}
						if(left > pAlarm[i].X)
						{
							left = (int)pAlarm[i].X;
						}
						if(right < pProtect[i].X)
						{
							right = (int)pProtect[i].X;
						}
						if(right < pAlarm[i].X)
						{
							right = (int)pAlarm[i].X;
						}
						if(bottom > pProtect[i].Y)
						{
							bottom = (int)pProtect[i].Y;
						}
						if(bottom > pAlarm[i].Y)
						{
							bottom = (int)pAlarm[i].Y;
						}
						if(top < pProtect[i].Y)
						{
							top = (int)pProtect[i].Y;
						}
						if(top < pAlarm[i].Y)
						{
							top = (int)pAlarm[i].Y;
						}
					}
				}
				else if(ps.WorkMode == (int)FieldWorkMode.ProtectWarningZoneMode)
				{
					for(int i=0;i<Program.iPointCount;i++)
					{
						if(left > pProtect[i].X)
						{
							left = (int)pProtect[i].X;
						}
						if(left > pAlarm[i].X)
						{
							left = (int)pAlarm[i].X;
						}
						if(left > pProtect3[i].X)
						{
							left = (int)pProtect3[i].X;
						}
						if(right < pProtect[i].X)
						{
							right = (int)pProtect[i].X;
						}
						if(right < pAlarm[i].X)
						{
							right = (int)pAlarm[i].X;
						}
						if(right < pProtect3[i].X)
						{
							right = (int)pProtect3[i].X;
						}
						if(bottom > pProtect[i].Y)
						{
							bottom = (int)pProtect[i].Y;
						}
						if(bottom > pAlarm[i].Y)
						{
							bottom = (int)pAlarm[i].Y;
						}
						if(bottom > pProtect3[i].Y)
						{
							bottom = (int)pProtect3[i].Y;
						}
						if(top < pProtect[i].Y)
						{
							top = (int)pProtect[i].Y;
						}
						if(top < pAlarm[i].Y)
						{
							top = (int)pAlarm[i].Y;
						}
						if(top < pProtect3[i].Y)
						{
							top = (int)pProtect3[i].Y;
						}
					}
				}
				// Y is the smallest physical Y and Height reaches the largest, so Top is the
				// lowest point and Bottom the highest: Y from -1500 to 3000 gives Y = -1500,
				// Height = 4500, Bottom = 3000.
				return new Rectangle(left,bottom,right - left,top - bottom);			
			}
			catch(Exception)
			{
				MessageBox.Show("获得最大显示区域错误！");
				return new Rectangle(0,0,0,0);
			}
		}
		/// <summary>
		/// Scales by 100 / dSl, adds X to the centre and subtracts Y so positive Y points up:
		/// (1000, 2000) with dSl 400 and centre (500, 800) maps to (750, 300). An empty point
		/// returns Point.Empty, the bitmap's corner rather than the centre.
		/// </summary>
		private Point PhysicsToScreen(PointF pf,double dSl,int iCenterx,int iCentery)
		{
			try
			{
				Point ptResult = new Point();
				if(pf.IsEmpty)
				{
					return Point.Empty;
				}
				ptResult.X =(int)(pf.X*100/dSl) + iCenterx;
				ptResult.Y = iCentery - (int)(pf.Y*100/dSl);

				return ptResult;
			}
			catch(Exception)
			{
				MessageBox.Show("物理位置转换像素点错误！");
				return Point.Empty;
			}
		}
		#endregion

		private void frmPrv_Load(object sender, System.EventArgs e)
		{
			try
			{
                // DrawImage writes the files before GetDataSet adds the row that links to them.
                // Clearing DataSources drops the DataSet4 source added in InitializeComponent. The
                // ReportViewer matches each ReportDataSource by name to a dataset in the embedded
                // report.
                if (ps.ModelNumber == "RALTAVEL-0427BP" || ps.ModelNumber == "RALTAVEL-0827BP" || ps.ModelNumber == "RALTAVEL-1227BP" || ps.ModelNumber == "RALTAVEL-1627BP")
                {
                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "RALTAVEL.Report16.rdlc";
                    DrawImage();
                    GetDataSet();
                    reportViewer1.LocalReport.EnableExternalImages = true;
                    this.reportViewer1.LocalReport.DataSources.Clear();
                    this.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSet16", this.dstData.Tables[2]));
                    this.reportViewer1.RefreshReport();
                }
                else
                {
                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "RALTAVEL.Report16PE.rdlc";
                    DrawImage();
                    GetDataSet();
                    reportViewer1.LocalReport.EnableExternalImages = true;
                    this.reportViewer1.LocalReport.DataSources.Clear();
                    this.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSet16PE", this.dstData.Tables[1]));
                    this.reportViewer1.RefreshReport();
                }
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		#region 资源清理
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RALTAVEL.frmPrv));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.dstData = new RALTAVEL.dstData();
            ((System.ComponentModel.ISupportInitialize)(this.dstData)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSet4";
            reportDataSource1.Value = null;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // dstData
            // 
            this.dstData.DataSetName = "dstData";
            this.dstData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // frmPrv
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Name = "frmPrv";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPrv_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dstData)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
