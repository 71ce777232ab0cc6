namespace RALTAVEL
{
    partial class frmMainPE
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMotorSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWindowSmudge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslDevice = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabFieldSets = new System.Windows.Forms.TabPage();
            this.tabContours = new System.Windows.Forms.TabPage();
            this.tabCases = new System.Windows.Forms.TabPage();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiDevice,
            this.tsmiLanguage});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpen,
            this.tsmiSave,
            this.tsmiPrintPreview});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(44, 21);
            this.tsmiFile.Text = "文件";
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(180, 22);
            this.tsmiOpen.Text = "打开...";
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(180, 22);
            this.tsmiSave.Text = "保存...";
            // 
            // tsmiPrintPreview
            // 
            this.tsmiPrintPreview.Name = "tsmiPrintPreview";
            this.tsmiPrintPreview.Size = new System.Drawing.Size(180, 22);
            this.tsmiPrintPreview.Text = "打印预览";
            // 
            // tsmiDevice
            // 
            this.tsmiDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConnect,
            this.tsmiMotorSpeed,
            this.tsmiWindowSmudge,
            this.tsmiCompare});
            this.tsmiDevice.Name = "tsmiDevice";
            this.tsmiDevice.Size = new System.Drawing.Size(44, 21);
            this.tsmiDevice.Text = "设备";
            // 
            // tsmiConnect
            // 
            this.tsmiConnect.Name = "tsmiConnect";
            this.tsmiConnect.Size = new System.Drawing.Size(200, 22);
            this.tsmiConnect.Text = "连接";
            // 
            // tsmiMotorSpeed
            // 
            this.tsmiMotorSpeed.Name = "tsmiMotorSpeed";
            this.tsmiMotorSpeed.Size = new System.Drawing.Size(200, 22);
            this.tsmiMotorSpeed.Text = "电机转速和角分辨率";
            // 
            // tsmiWindowSmudge
            // 
            this.tsmiWindowSmudge.Name = "tsmiWindowSmudge";
            this.tsmiWindowSmudge.Size = new System.Drawing.Size(200, 22);
            this.tsmiWindowSmudge.Text = "窗口脏污检测";
            // 
            // tsmiCompare
            // 
            this.tsmiCompare.Name = "tsmiCompare";
            this.tsmiCompare.Size = new System.Drawing.Size(200, 22);
            this.tsmiCompare.Text = "与设备配置比较";
            // 
            // tsmiLanguage
            // 
            this.tsmiLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChinese,
            this.tsmiEnglish});
            this.tsmiLanguage.Name = "tsmiLanguage";
            this.tsmiLanguage.Size = new System.Drawing.Size(68, 21);
            this.tsmiLanguage.Text = "语言";
            // 
            // tsmiChinese
            // 
            this.tsmiChinese.Name = "tsmiChinese";
            this.tsmiChinese.Size = new System.Drawing.Size(180, 22);
            this.tsmiChinese.Text = "中文";
            // 
            // tsmiEnglish
            // 
            this.tsmiEnglish.Name = "tsmiEnglish";
            this.tsmiEnglish.Size = new System.Drawing.Size(180, 22);
            this.tsmiEnglish.Text = "English";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslDevice});
            this.statusStrip1.Location = new System.Drawing.Point(0, 746);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1024, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslDevice
            // 
            this.tsslDevice.Name = "tsslDevice";
            this.tsslDevice.Size = new System.Drawing.Size(44, 17);
            this.tsslDevice.Text = "未连接";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabFieldSets);
            this.tabControl1.Controls.Add(this.tabContours);
            this.tabControl1.Controls.Add(this.tabCases);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1024, 721);
            this.tabControl1.TabIndex = 1;
            // 
            // tabFieldSets
            // 
            this.tabFieldSets.Location = new System.Drawing.Point(4, 22);
            this.tabFieldSets.Name = "tabFieldSets";
            this.tabFieldSets.Size = new System.Drawing.Size(1016, 695);
            this.tabFieldSets.TabIndex = 0;
            this.tabFieldSets.Text = "区域组";
            this.tabFieldSets.UseVisualStyleBackColor = true;
            // 
            // tabContours
            // 
            this.tabContours.Location = new System.Drawing.Point(4, 22);
            this.tabContours.Name = "tabContours";
            this.tabContours.Size = new System.Drawing.Size(1016, 695);
            this.tabContours.TabIndex = 1;
            this.tabContours.Text = "轮廓识别场";
            this.tabContours.UseVisualStyleBackColor = true;
            // 
            // tabCases
            // 
            this.tabCases.Location = new System.Drawing.Point(4, 22);
            this.tabCases.Name = "tabCases";
            this.tabCases.Size = new System.Drawing.Size(1016, 695);
            this.tabCases.TabIndex = 2;
            this.tabCases.Text = "监控实例";
            this.tabCases.UseVisualStyleBackColor = true;
            // 
            // frmMainPE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMainPE";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RALTAVEL";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem tsmiDevice;
        private System.Windows.Forms.ToolStripMenuItem tsmiConnect;
        private System.Windows.Forms.ToolStripMenuItem tsmiMotorSpeed;
        private System.Windows.Forms.ToolStripMenuItem tsmiWindowSmudge;
        private System.Windows.Forms.ToolStripMenuItem tsmiCompare;
        private System.Windows.Forms.ToolStripMenuItem tsmiLanguage;
        private System.Windows.Forms.ToolStripMenuItem tsmiChinese;
        private System.Windows.Forms.ToolStripMenuItem tsmiEnglish;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslDevice;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabFieldSets;
        private System.Windows.Forms.TabPage tabContours;
        private System.Windows.Forms.TabPage tabCases;
    }
}
