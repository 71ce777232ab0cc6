namespace UIControls
{
    partial class EncoderNaturePanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncoderNaturePanel));
            this.panel_main_single = new System.Windows.Forms.Panel();
            this.pictureBox_errorTip_maxSpeed = new System.Windows.Forms.PictureBox();
            this.pictureBox_errorTip_minSpeed = new System.Windows.Forms.PictureBox();
            this.textBox_maxSpeed = new System.Windows.Forms.TextBox();
            this.contextMenuStrip_right = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox_minSpeed = new System.Windows.Forms.TextBox();
            this.pictureBox_arrow = new System.Windows.Forms.PictureBox();
            this.label_maxSpeed_desc = new System.Windows.Forms.Label();
            this.label_minSpeed_desc = new System.Windows.Forms.Label();
            this.label_speedRange = new System.Windows.Forms.Label();
            this.label_caption = new System.Windows.Forms.Label();
            this.groupBox_encoder_couple = new System.Windows.Forms.GroupBox();
            this.pictureBox_errorTip_tolerance = new System.Windows.Forms.PictureBox();
            this.lbl_unit_tolerance_e1e2 = new System.Windows.Forms.Label();
            this.txtBx_tolerance_e1e2 = new System.Windows.Forms.TextBox();
            this.lbl_tolerance_e1e2 = new System.Windows.Forms.Label();
            this.pictureBox_reminder_e1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_errorTip1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_errorTip2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_errorTip3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_errorTip4 = new System.Windows.Forms.PictureBox();
            this.label_encoder1_desc1 = new System.Windows.Forms.Label();
            this.label_encoder1_desc2 = new System.Windows.Forms.Label();
            this.textBox_encoder1_pulse = new System.Windows.Forms.TextBox();
            this.label_encoder1_desc3 = new System.Windows.Forms.Label();
            this.textBox_encoder1_route = new System.Windows.Forms.TextBox();
            this.label_encoder1_desc4 = new System.Windows.Forms.Label();
            this.label_encoder2_desc1 = new System.Windows.Forms.Label();
            this.label_encoder2_desc2 = new System.Windows.Forms.Label();
            this.label_encoder2_desc4 = new System.Windows.Forms.Label();
            this.textBox_encoder2_pulse = new System.Windows.Forms.TextBox();
            this.textBox_encoder2_route = new System.Windows.Forms.TextBox();
            this.label_encoder2_desc3 = new System.Windows.Forms.Label();
            this.panel_main_single.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_maxSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_minSpeed)).BeginInit();
            this.contextMenuStrip_right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_arrow)).BeginInit();
            this.groupBox_encoder_couple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_tolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_reminder_e1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip4)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_main_single
            // 
            this.panel_main_single.BackColor = System.Drawing.Color.White;
            this.panel_main_single.Controls.Add(this.pictureBox_errorTip_maxSpeed);
            this.panel_main_single.Controls.Add(this.pictureBox_errorTip_minSpeed);
            this.panel_main_single.Controls.Add(this.textBox_maxSpeed);
            this.panel_main_single.Controls.Add(this.textBox_minSpeed);
            this.panel_main_single.Controls.Add(this.pictureBox_arrow);
            this.panel_main_single.Controls.Add(this.label_maxSpeed_desc);
            this.panel_main_single.Controls.Add(this.label_minSpeed_desc);
            this.panel_main_single.Controls.Add(this.label_speedRange);
            this.panel_main_single.Controls.Add(this.label_caption);
            this.panel_main_single.Controls.Add(this.groupBox_encoder_couple);
            resources.ApplyResources(this.panel_main_single, "panel_main_single");
            this.panel_main_single.Name = "panel_main_single";
            this.panel_main_single.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_main_MouseDown);
            // 
            // pictureBox_errorTip_maxSpeed
            // 
            this.pictureBox_errorTip_maxSpeed.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip_maxSpeed, "pictureBox_errorTip_maxSpeed");
            this.pictureBox_errorTip_maxSpeed.Name = "pictureBox_errorTip_maxSpeed";
            this.pictureBox_errorTip_maxSpeed.TabStop = false;
            // 
            // pictureBox_errorTip_minSpeed
            // 
            this.pictureBox_errorTip_minSpeed.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip_minSpeed, "pictureBox_errorTip_minSpeed");
            this.pictureBox_errorTip_minSpeed.Name = "pictureBox_errorTip_minSpeed";
            this.pictureBox_errorTip_minSpeed.TabStop = false;
            // 
            // textBox_maxSpeed
            // 
            this.textBox_maxSpeed.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_maxSpeed, "textBox_maxSpeed");
            this.textBox_maxSpeed.Name = "textBox_maxSpeed";
            this.textBox_maxSpeed.Tag = "maxSpeed";
            // 
            // contextMenuStrip_right
            // 
            this.contextMenuStrip_right.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip_right.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_copy,
            this.toolStripMenuItem_paste});
            this.contextMenuStrip_right.Name = "contextMenuStrip1";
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
            // textBox_minSpeed
            // 
            this.textBox_minSpeed.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_minSpeed, "textBox_minSpeed");
            this.textBox_minSpeed.Name = "textBox_minSpeed";
            this.textBox_minSpeed.Tag = "minSpeed";
            // 
            // pictureBox_arrow
            // 
            this.pictureBox_arrow.Image = global::UIControls.Properties.Resources.arrowDownBig;
            resources.ApplyResources(this.pictureBox_arrow, "pictureBox_arrow");
            this.pictureBox_arrow.Name = "pictureBox_arrow";
            this.pictureBox_arrow.TabStop = false;
            // 
            // label_maxSpeed_desc
            // 
            resources.ApplyResources(this.label_maxSpeed_desc, "label_maxSpeed_desc");
            this.label_maxSpeed_desc.Name = "label_maxSpeed_desc";
            // 
            // label_minSpeed_desc
            // 
            resources.ApplyResources(this.label_minSpeed_desc, "label_minSpeed_desc");
            this.label_minSpeed_desc.Name = "label_minSpeed_desc";
            // 
            // label_speedRange
            // 
            resources.ApplyResources(this.label_speedRange, "label_speedRange");
            this.label_speedRange.ForeColor = System.Drawing.Color.DimGray;
            this.label_speedRange.Name = "label_speedRange";
            // 
            // label_caption
            // 
            resources.ApplyResources(this.label_caption, "label_caption");
            this.label_caption.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label_caption.Name = "label_caption";
            // 
            // groupBox_encoder_couple
            // 
            this.groupBox_encoder_couple.Controls.Add(this.pictureBox_errorTip_tolerance);
            this.groupBox_encoder_couple.Controls.Add(this.lbl_unit_tolerance_e1e2);
            this.groupBox_encoder_couple.Controls.Add(this.txtBx_tolerance_e1e2);
            this.groupBox_encoder_couple.Controls.Add(this.lbl_tolerance_e1e2);
            this.groupBox_encoder_couple.Controls.Add(this.pictureBox_reminder_e1);
            this.groupBox_encoder_couple.Controls.Add(this.pictureBox_errorTip1);
            this.groupBox_encoder_couple.Controls.Add(this.pictureBox_errorTip2);
            this.groupBox_encoder_couple.Controls.Add(this.pictureBox_errorTip3);
            this.groupBox_encoder_couple.Controls.Add(this.pictureBox_errorTip4);
            this.groupBox_encoder_couple.Controls.Add(this.label_encoder1_desc1);
            this.groupBox_encoder_couple.Controls.Add(this.label_encoder1_desc2);
            this.groupBox_encoder_couple.Controls.Add(this.textBox_encoder1_pulse);
            this.groupBox_encoder_couple.Controls.Add(this.label_encoder1_desc3);
            this.groupBox_encoder_couple.Controls.Add(this.textBox_encoder1_route);
            this.groupBox_encoder_couple.Controls.Add(this.label_encoder1_desc4);
            this.groupBox_encoder_couple.Controls.Add(this.label_encoder2_desc1);
            this.groupBox_encoder_couple.Controls.Add(this.label_encoder2_desc2);
            this.groupBox_encoder_couple.Controls.Add(this.label_encoder2_desc4);
            this.groupBox_encoder_couple.Controls.Add(this.textBox_encoder2_pulse);
            this.groupBox_encoder_couple.Controls.Add(this.textBox_encoder2_route);
            this.groupBox_encoder_couple.Controls.Add(this.label_encoder2_desc3);
            resources.ApplyResources(this.groupBox_encoder_couple, "groupBox_encoder_couple");
            this.groupBox_encoder_couple.Name = "groupBox_encoder_couple";
            this.groupBox_encoder_couple.TabStop = false;
            // 
            // pictureBox_errorTip_tolerance
            // 
            this.pictureBox_errorTip_tolerance.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip_tolerance, "pictureBox_errorTip_tolerance");
            this.pictureBox_errorTip_tolerance.Name = "pictureBox_errorTip_tolerance";
            this.pictureBox_errorTip_tolerance.TabStop = false;
            // 
            // lbl_unit_tolerance_e1e2
            // 
            resources.ApplyResources(this.lbl_unit_tolerance_e1e2, "lbl_unit_tolerance_e1e2");
            this.lbl_unit_tolerance_e1e2.ForeColor = System.Drawing.Color.DimGray;
            this.lbl_unit_tolerance_e1e2.Name = "lbl_unit_tolerance_e1e2";
            // 
            // txtBx_tolerance_e1e2
            // 
            this.txtBx_tolerance_e1e2.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.txtBx_tolerance_e1e2, "txtBx_tolerance_e1e2");
            this.txtBx_tolerance_e1e2.Name = "txtBx_tolerance_e1e2";
            this.txtBx_tolerance_e1e2.Tag = "speedTolerance";
            // 
            // lbl_tolerance_e1e2
            // 
            resources.ApplyResources(this.lbl_tolerance_e1e2, "lbl_tolerance_e1e2");
            this.lbl_tolerance_e1e2.ForeColor = System.Drawing.Color.DimGray;
            this.lbl_tolerance_e1e2.Name = "lbl_tolerance_e1e2";
            // 
            // pictureBox_reminder_e1
            // 
            this.pictureBox_reminder_e1.Image = global::UIControls.Properties.Resources.reminder4;
            resources.ApplyResources(this.pictureBox_reminder_e1, "pictureBox_reminder_e1");
            this.pictureBox_reminder_e1.Name = "pictureBox_reminder_e1";
            this.pictureBox_reminder_e1.TabStop = false;
            this.pictureBox_reminder_e1.MouseHover += new System.EventHandler(this.pictureBox_reminder_e1_MouseHover);
            // 
            // pictureBox_errorTip1
            // 
            this.pictureBox_errorTip1.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip1, "pictureBox_errorTip1");
            this.pictureBox_errorTip1.Name = "pictureBox_errorTip1";
            this.pictureBox_errorTip1.TabStop = false;
            // 
            // pictureBox_errorTip2
            // 
            this.pictureBox_errorTip2.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip2, "pictureBox_errorTip2");
            this.pictureBox_errorTip2.Name = "pictureBox_errorTip2";
            this.pictureBox_errorTip2.TabStop = false;
            // 
            // pictureBox_errorTip3
            // 
            this.pictureBox_errorTip3.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip3, "pictureBox_errorTip3");
            this.pictureBox_errorTip3.Name = "pictureBox_errorTip3";
            this.pictureBox_errorTip3.TabStop = false;
            // 
            // pictureBox_errorTip4
            // 
            this.pictureBox_errorTip4.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip4, "pictureBox_errorTip4");
            this.pictureBox_errorTip4.Name = "pictureBox_errorTip4";
            this.pictureBox_errorTip4.TabStop = false;
            // 
            // label_encoder1_desc1
            // 
            resources.ApplyResources(this.label_encoder1_desc1, "label_encoder1_desc1");
            this.label_encoder1_desc1.ForeColor = System.Drawing.Color.DimGray;
            this.label_encoder1_desc1.Name = "label_encoder1_desc1";
            // 
            // label_encoder1_desc2
            // 
            resources.ApplyResources(this.label_encoder1_desc2, "label_encoder1_desc2");
            this.label_encoder1_desc2.Name = "label_encoder1_desc2";
            // 
            // textBox_encoder1_pulse
            // 
            this.textBox_encoder1_pulse.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder1_pulse, "textBox_encoder1_pulse");
            this.textBox_encoder1_pulse.Name = "textBox_encoder1_pulse";
            this.textBox_encoder1_pulse.Tag = "encoder1_pulse";
            // 
            // label_encoder1_desc3
            // 
            resources.ApplyResources(this.label_encoder1_desc3, "label_encoder1_desc3");
            this.label_encoder1_desc3.Name = "label_encoder1_desc3";
            // 
            // textBox_encoder1_route
            // 
            this.textBox_encoder1_route.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder1_route, "textBox_encoder1_route");
            this.textBox_encoder1_route.Name = "textBox_encoder1_route";
            this.textBox_encoder1_route.Tag = "encoder1_route";
            // 
            // label_encoder1_desc4
            // 
            resources.ApplyResources(this.label_encoder1_desc4, "label_encoder1_desc4");
            this.label_encoder1_desc4.Name = "label_encoder1_desc4";
            // 
            // label_encoder2_desc1
            // 
            resources.ApplyResources(this.label_encoder2_desc1, "label_encoder2_desc1");
            this.label_encoder2_desc1.ForeColor = System.Drawing.Color.DimGray;
            this.label_encoder2_desc1.Name = "label_encoder2_desc1";
            // 
            // label_encoder2_desc2
            // 
            resources.ApplyResources(this.label_encoder2_desc2, "label_encoder2_desc2");
            this.label_encoder2_desc2.Name = "label_encoder2_desc2";
            // 
            // label_encoder2_desc4
            // 
            resources.ApplyResources(this.label_encoder2_desc4, "label_encoder2_desc4");
            this.label_encoder2_desc4.Name = "label_encoder2_desc4";
            // 
            // textBox_encoder2_pulse
            // 
            this.textBox_encoder2_pulse.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder2_pulse, "textBox_encoder2_pulse");
            this.textBox_encoder2_pulse.Name = "textBox_encoder2_pulse";
            this.textBox_encoder2_pulse.Tag = "encoder2_pulse";
            // 
            // textBox_encoder2_route
            // 
            this.textBox_encoder2_route.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder2_route, "textBox_encoder2_route");
            this.textBox_encoder2_route.Name = "textBox_encoder2_route";
            this.textBox_encoder2_route.Tag = "encoder2_route";
            // 
            // label_encoder2_desc3
            // 
            resources.ApplyResources(this.label_encoder2_desc3, "label_encoder2_desc3");
            this.label_encoder2_desc3.Name = "label_encoder2_desc3";
            // 
            // EncoderNaturePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel_main_single);
            this.Name = "EncoderNaturePanel";
            this.Load += new System.EventHandler(this.EncoderNaturePanel_Load);
            this.panel_main_single.ResumeLayout(false);
            this.panel_main_single.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_maxSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_minSpeed)).EndInit();
            this.contextMenuStrip_right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_arrow)).EndInit();
            this.groupBox_encoder_couple.ResumeLayout(false);
            this.groupBox_encoder_couple.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_tolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_reminder_e1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_main_single;
        private System.Windows.Forms.Label label_encoder1_desc3;
        private System.Windows.Forms.TextBox textBox_encoder1_pulse;
        private System.Windows.Forms.Label label_encoder1_desc2;
        private System.Windows.Forms.Label label_encoder1_desc1;
        private System.Windows.Forms.Label label_caption;
        private System.Windows.Forms.Label label_encoder1_desc4;
        private System.Windows.Forms.TextBox textBox_encoder1_route;
        private System.Windows.Forms.Label label_encoder2_desc4;
        private System.Windows.Forms.TextBox textBox_encoder2_route;
        private System.Windows.Forms.Label label_encoder2_desc3;
        private System.Windows.Forms.TextBox textBox_encoder2_pulse;
        private System.Windows.Forms.Label label_encoder2_desc2;
        private System.Windows.Forms.Label label_encoder2_desc1;
        private System.Windows.Forms.Label label_maxSpeed_desc;
        private System.Windows.Forms.Label label_minSpeed_desc;
        private System.Windows.Forms.PictureBox pictureBox_arrow;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_right;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_paste;
        private System.Windows.Forms.GroupBox groupBox_encoder_couple;
        private System.Windows.Forms.Label label_speedRange;
        private System.Windows.Forms.PictureBox pictureBox_errorTip1;
        private System.Windows.Forms.PictureBox pictureBox_errorTip4;
        private System.Windows.Forms.PictureBox pictureBox_errorTip3;
        private System.Windows.Forms.PictureBox pictureBox_errorTip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_copy;
        private System.Windows.Forms.PictureBox pictureBox_reminder_e1;
        private System.Windows.Forms.Label lbl_unit_tolerance_e1e2;
        private System.Windows.Forms.TextBox txtBx_tolerance_e1e2;
        private System.Windows.Forms.Label lbl_tolerance_e1e2;
        private System.Windows.Forms.PictureBox pictureBox_errorTip_tolerance;
        private System.Windows.Forms.TextBox textBox_maxSpeed;
        private System.Windows.Forms.TextBox textBox_minSpeed;
        private System.Windows.Forms.PictureBox pictureBox_errorTip_maxSpeed;
        private System.Windows.Forms.PictureBox pictureBox_errorTip_minSpeed;
    }
}
