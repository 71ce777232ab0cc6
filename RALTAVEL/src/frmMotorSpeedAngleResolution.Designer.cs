namespace RALTAVEL
{
    partial class frmMotorSpeedAngleResolution
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMotorSpeedAngleResolution));
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbAngleResolution = new System.Windows.Forms.ComboBox();
            this.bnWriteDevicePars = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.bnReadDevicePars = new System.Windows.Forms.Button();
            this.cmbMotorSpeed = new System.Windows.Forms.ComboBox();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.label38);
            this.groupBox7.Controls.Add(this.cmbAngleResolution);
            this.groupBox7.Controls.Add(this.bnWriteDevicePars);
            this.groupBox7.Controls.Add(this.label39);
            this.groupBox7.Controls.Add(this.bnReadDevicePars);
            this.groupBox7.Controls.Add(this.cmbMotorSpeed);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // cmbAngleResolution
            // 
            resources.ApplyResources(this.cmbAngleResolution, "cmbAngleResolution");
            this.cmbAngleResolution.FormattingEnabled = true;
            this.cmbAngleResolution.Items.AddRange(new object[] {
            resources.GetString("cmbAngleResolution.Items"),
            resources.GetString("cmbAngleResolution.Items1"),
            resources.GetString("cmbAngleResolution.Items2"),
            resources.GetString("cmbAngleResolution.Items3"),
            resources.GetString("cmbAngleResolution.Items4"),
            resources.GetString("cmbAngleResolution.Items5"),
            resources.GetString("cmbAngleResolution.Items6"),
            resources.GetString("cmbAngleResolution.Items7"),
            resources.GetString("cmbAngleResolution.Items8")});
            this.cmbAngleResolution.Name = "cmbAngleResolution";
            this.cmbAngleResolution.SelectionChangeCommitted += new System.EventHandler(this.cmbAngleResolution_SelectionChangeCommitted);
            // 
            // bnWriteDevicePars
            // 
            resources.ApplyResources(this.bnWriteDevicePars, "bnWriteDevicePars");
            this.bnWriteDevicePars.Name = "bnWriteDevicePars";
            this.bnWriteDevicePars.UseVisualStyleBackColor = true;
            this.bnWriteDevicePars.Click += new System.EventHandler(this.bnWriteDevicePars_Click);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // bnReadDevicePars
            // 
            resources.ApplyResources(this.bnReadDevicePars, "bnReadDevicePars");
            this.bnReadDevicePars.Name = "bnReadDevicePars";
            this.bnReadDevicePars.UseVisualStyleBackColor = true;
            this.bnReadDevicePars.Click += new System.EventHandler(this.bnReadDevicePars_Click);
            // 
            // cmbMotorSpeed
            // 
            resources.ApplyResources(this.cmbMotorSpeed, "cmbMotorSpeed");
            this.cmbMotorSpeed.FormattingEnabled = true;
            this.cmbMotorSpeed.Items.AddRange(new object[] {
            resources.GetString("cmbMotorSpeed.Items"),
            resources.GetString("cmbMotorSpeed.Items1"),
            resources.GetString("cmbMotorSpeed.Items2"),
            resources.GetString("cmbMotorSpeed.Items3"),
            resources.GetString("cmbMotorSpeed.Items4"),
            resources.GetString("cmbMotorSpeed.Items5"),
            resources.GetString("cmbMotorSpeed.Items6")});
            this.cmbMotorSpeed.Name = "cmbMotorSpeed";
            this.cmbMotorSpeed.SelectionChangeCommitted += new System.EventHandler(this.cmbMotorSpeed_SelectionChangeCommitted);
            // 
            // frmMotorSpeedAngleResolution
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox7);
            this.Name = "frmMotorSpeedAngleResolution";
            this.Load += new System.EventHandler(this.frmMotorSpeedAngleResolution_Load);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbAngleResolution;
        private System.Windows.Forms.Button bnWriteDevicePars;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Button bnReadDevicePars;
        private System.Windows.Forms.ComboBox cmbMotorSpeed;
    }
}
