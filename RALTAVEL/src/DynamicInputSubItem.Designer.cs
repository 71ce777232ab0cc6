namespace RALTAVEL
{
    partial class DynamicInputSubItem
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicInputSubItem));
            this.lbDisplayName = new System.Windows.Forms.Label();
            this.cmbUseType = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip_right = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_bckground = new System.Windows.Forms.Panel();
            this.tbMinSpeed = new System.Windows.Forms.TextBox();
            this.tbMaxSpeed = new System.Windows.Forms.TextBox();
            this.panelEx_min = new PanelEx(this.components);
            this.panelEx_max = new PanelEx(this.components);
            this.contextMenuStrip_right.SuspendLayout();
            this.panelEx_min.SuspendLayout();
            this.panelEx_max.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbDisplayName
            // 
            resources.ApplyResources(this.lbDisplayName, "lbDisplayName");
            this.lbDisplayName.ForeColor = System.Drawing.Color.DimGray;
            this.lbDisplayName.Name = "lbDisplayName";
            this.lbDisplayName.Click += new System.EventHandler(this.lbDisplayName_Click);
            // 
            // cmbUseType
            // 
            this.cmbUseType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUseType.FormattingEnabled = true;
            this.cmbUseType.Items.AddRange(new object[] {
            resources.GetString("cmbUseType.Items"),
            resources.GetString("cmbUseType.Items1")});
            resources.ApplyResources(this.cmbUseType, "cmbUseType");
            this.cmbUseType.Name = "cmbUseType";
            this.cmbUseType.SelectionChangeCommitted += new System.EventHandler(this.cmbUseType_SelectionChangeCommitted);
            this.cmbUseType.Click += new System.EventHandler(this.cmbUseType_Click);
            // 
            // contextMenuStrip_right
            // 
            this.contextMenuStrip_right.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip_right.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_copy,
            this.toolStripMenuItem_paste});
            this.contextMenuStrip_right.Name = "contextMenuStrip_right";
            resources.ApplyResources(this.contextMenuStrip_right, "contextMenuStrip_right");
            this.contextMenuStrip_right.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_right_ItemClicked);
            // 
            // toolStripMenuItem_copy
            // 
            this.toolStripMenuItem_copy.Name = "toolStripMenuItem_copy";
            resources.ApplyResources(this.toolStripMenuItem_copy, "toolStripMenuItem_copy");
            // 
            // toolStripMenuItem_paste
            // 
            this.toolStripMenuItem_paste.Name = "toolStripMenuItem_paste";
            resources.ApplyResources(this.toolStripMenuItem_paste, "toolStripMenuItem_paste");
            // 
            // panel_bckground
            // 
            resources.ApplyResources(this.panel_bckground, "panel_bckground");
            this.panel_bckground.Name = "panel_bckground";
            this.panel_bckground.Click += new System.EventHandler(this.panel_bckground_Click);
            // 
            // tbMinSpeed
            // 
            this.tbMinSpeed.BackColor = System.Drawing.Color.White;
            this.tbMinSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbMinSpeed, "tbMinSpeed");
            this.tbMinSpeed.Name = "tbMinSpeed";
            this.tbMinSpeed.ShortcutsEnabled = false;
            this.tbMinSpeed.Tag = "minVelocity";
            this.tbMinSpeed.Click += new System.EventHandler(this.tbMinSpeed_Click);
            this.tbMinSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMinSpeed_KeyPress);
            this.tbMinSpeed.Leave += new System.EventHandler(this.tbMinSpeed_Leave);
            // 
            // tbMaxSpeed
            // 
            this.tbMaxSpeed.BackColor = System.Drawing.Color.White;
            this.tbMaxSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbMaxSpeed, "tbMaxSpeed");
            this.tbMaxSpeed.Name = "tbMaxSpeed";
            this.tbMaxSpeed.ShortcutsEnabled = false;
            this.tbMaxSpeed.Tag = "maxVelocity";
            this.tbMaxSpeed.Click += new System.EventHandler(this.tbMinSpeed_Click);
            this.tbMaxSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMinSpeed_KeyPress);
            this.tbMaxSpeed.Leave += new System.EventHandler(this.tbMaxSpeed_Leave);
            // 
            // panelEx_min
            // 
            this.panelEx_min.BackColor = System.Drawing.Color.White;
            this.panelEx_min.BorderColor = System.Drawing.Color.Black;
            this.panelEx_min.BorderSize = 1;
            this.panelEx_min.Controls.Add(this.tbMinSpeed);
            resources.ApplyResources(this.panelEx_min, "panelEx_min");
            this.panelEx_min.Name = "panelEx_min";
            // 
            // panelEx_max
            // 
            this.panelEx_max.BorderColor = System.Drawing.Color.Black;
            this.panelEx_max.BorderSize = 1;
            this.panelEx_max.Controls.Add(this.tbMaxSpeed);
            resources.ApplyResources(this.panelEx_max, "panelEx_max");
            this.panelEx_max.Name = "panelEx_max";
            // 
            // DynamicInputSubItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cmbUseType);
            this.Controls.Add(this.lbDisplayName);
            this.Controls.Add(this.panelEx_min);
            this.Controls.Add(this.panelEx_max);
            this.Controls.Add(this.panel_bckground);
            resources.ApplyResources(this, "$this");
            this.Name = "DynamicInputSubItem";
            this.contextMenuStrip_right.ResumeLayout(false);
            this.panelEx_min.ResumeLayout(false);
            this.panelEx_min.PerformLayout();
            this.panelEx_max.ResumeLayout(false);
            this.panelEx_max.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbDisplayName;
        public System.Windows.Forms.ComboBox cmbUseType;
        public System.Windows.Forms.TextBox tbMinSpeed;
        public System.Windows.Forms.TextBox tbMaxSpeed;
        private PanelEx panelEx_min;
        private PanelEx panelEx_max;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_right;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_copy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_paste;
        private System.Windows.Forms.Panel panel_bckground;
    }
}
