/*
 * Shows a titled progress bar with a Cancel button for work driven by a frmMainPE instance. The
 * caller advances the bar through Increase, which also reports whether the work should go on. Once
 * any of four flags on that parent is set, Increase closes the form and returns false, and Cancel
 * sets one of those flags. Showing the form sets the parent's bShow.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RALTAVEL
{
	public class frmProgress : System.Windows.Forms.Form
	{
		private frmMainPE frmparentPE;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbTitle;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btCancel;

		public void ChangeTitle(string str)
		{
			if(gbTitle.Text != str)
			{
				gbTitle.Text = str;
			}
		}

		#region 增加进度条
		/// <summary>
		/// Returns true when the caller may continue. Values of zero or less leave the bar
		/// unchanged but still return true. A value above the Maximum of 41 makes the ProgressBar
		/// throw, which is shown in a message box and returns false. With no parent, only the bar
		/// is updated.
		/// </summary>
		public bool Increase(int nValue)
		{
			try
			{
				//用parent来找主界面的对象属性
				if(frmparentPE != null)
				{
					if(frmparentPE.bDone || frmparentPE.bUsbOut || frmparentPE.bOverTime || frmparentPE.bCancel)
					{
						Close();
						return false;
					}
				}
		
				if(nValue >0)
				{
					progressBar1.Value = nValue;
				}
				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
		}
		#endregion

		#region 构造函数
		public frmProgress(frmMainPE frmP)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			frmparentPE = frmP;
			progressBar1.Maximum = 41;
		}
		#endregion

		private void btCancel_Click(object sender, System.EventArgs e)
		{
			if(frmparentPE != null)
			{
				frmparentPE.bCancel = true;
			}
			Close();
		}

		private void frmProgress_Shown(object sender, System.EventArgs e)
		{
			if(frmparentPE != null)
			{
				frmparentPE.bShow = true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RALTAVEL.frmProgress));
			this.gbTitle = new System.Windows.Forms.GroupBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btCancel = new System.Windows.Forms.Button();
			this.gbTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbTitle
			// 
			this.gbTitle.Controls.Add(this.progressBar1);
			resources.ApplyResources(this.gbTitle, "gbTitle");
			this.gbTitle.Name = "gbTitle";
			this.gbTitle.TabStop = false;
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
			// 
			// btCancel
			// 
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.Name = "btCancel";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// frmProgress
			// 
			this.AcceptButton = this.btCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.gbTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmProgress";
			this.Shown += new System.EventHandler(this.frmProgress_Shown);
			this.gbTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
