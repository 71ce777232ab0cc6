namespace RALTAVEL
{
    partial class FieldSetSelectSubItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldSetSelectSubItem));
            this.cmbFieldSetNo = new System.Windows.Forms.ComboBox();
            this.pbFiled1 = new System.Windows.Forms.PictureBox();
            this.pbFiled2 = new System.Windows.Forms.PictureBox();
            this.pbFiled3 = new System.Windows.Forms.PictureBox();
            this.lbField1 = new System.Windows.Forms.Label();
            this.lbField2 = new System.Windows.Forms.Label();
            this.lbField3 = new System.Windows.Forms.Label();
            this.lbFieldSetName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbFiled1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFiled2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFiled3)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbFieldSetNo
            // 
            this.cmbFieldSetNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFieldSetNo.FormattingEnabled = true;
            this.cmbFieldSetNo.Items.AddRange(new object[] {
            resources.GetString("cmbFieldSetNo.Items"),
            resources.GetString("cmbFieldSetNo.Items1"),
            resources.GetString("cmbFieldSetNo.Items2"),
            resources.GetString("cmbFieldSetNo.Items3"),
            resources.GetString("cmbFieldSetNo.Items4"),
            resources.GetString("cmbFieldSetNo.Items5"),
            resources.GetString("cmbFieldSetNo.Items6"),
            resources.GetString("cmbFieldSetNo.Items7")});
            resources.ApplyResources(this.cmbFieldSetNo, "cmbFieldSetNo");
            this.cmbFieldSetNo.Name = "cmbFieldSetNo";
            this.cmbFieldSetNo.SelectionChangeCommitted += new System.EventHandler(this.cmbFieldSetNo_SelectionChangeCommitted);
            this.cmbFieldSetNo.Click += new System.EventHandler(this.cmbFieldSetNo_Click);
            // 
            // pbFiled1
            // 
            resources.ApplyResources(this.pbFiled1, "pbFiled1");
            this.pbFiled1.Name = "pbFiled1";
            this.pbFiled1.TabStop = false;
            this.pbFiled1.Click += new System.EventHandler(this.cmbFieldSetNo_Click);
            // 
            // pbFiled2
            // 
            resources.ApplyResources(this.pbFiled2, "pbFiled2");
            this.pbFiled2.Name = "pbFiled2";
            this.pbFiled2.TabStop = false;
            this.pbFiled2.Click += new System.EventHandler(this.cmbFieldSetNo_Click);
            // 
            // pbFiled3
            // 
            resources.ApplyResources(this.pbFiled3, "pbFiled3");
            this.pbFiled3.Name = "pbFiled3";
            this.pbFiled3.TabStop = false;
            this.pbFiled3.Click += new System.EventHandler(this.cmbFieldSetNo_Click);
            // 
            // lbField1
            // 
            resources.ApplyResources(this.lbField1, "lbField1");
            this.lbField1.ForeColor = System.Drawing.Color.DimGray;
            this.lbField1.Name = "lbField1";
            this.lbField1.Click += new System.EventHandler(this.cmbFieldSetNo_Click);
            // 
            // lbField2
            // 
            resources.ApplyResources(this.lbField2, "lbField2");
            this.lbField2.ForeColor = System.Drawing.Color.DimGray;
            this.lbField2.Name = "lbField2";
            this.lbField2.Click += new System.EventHandler(this.cmbFieldSetNo_Click);
            // 
            // lbField3
            // 
            resources.ApplyResources(this.lbField3, "lbField3");
            this.lbField3.ForeColor = System.Drawing.Color.DimGray;
            this.lbField3.Name = "lbField3";
            this.lbField3.Click += new System.EventHandler(this.cmbFieldSetNo_Click);
            // 
            // lbFieldSetName
            // 
            resources.ApplyResources(this.lbFieldSetName, "lbFieldSetName");
            this.lbFieldSetName.ForeColor = System.Drawing.Color.DimGray;
            this.lbFieldSetName.Name = "lbFieldSetName";
            this.lbFieldSetName.Click += new System.EventHandler(this.cmbFieldSetNo_Click);
            // 
            // FieldSetSelectSubItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbFieldSetName);
            this.Controls.Add(this.lbField3);
            this.Controls.Add(this.lbField2);
            this.Controls.Add(this.lbField1);
            this.Controls.Add(this.pbFiled3);
            this.Controls.Add(this.pbFiled2);
            this.Controls.Add(this.pbFiled1);
            this.Controls.Add(this.cmbFieldSetNo);
            this.Name = "FieldSetSelectSubItem";
            this.Load += new System.EventHandler(this.FieldSetItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbFiled1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFiled2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFiled3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ComboBox cmbFieldSetNo;
        public System.Windows.Forms.PictureBox pbFiled1;
        public System.Windows.Forms.PictureBox pbFiled2;
        public System.Windows.Forms.PictureBox pbFiled3;
        private System.Windows.Forms.Label lbField1;
        private System.Windows.Forms.Label lbField2;
        private System.Windows.Forms.Label lbField3;
        private System.Windows.Forms.Label lbFieldSetName;
    }
}
