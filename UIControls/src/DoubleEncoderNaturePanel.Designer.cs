namespace UIControls
{
    partial class DoubleEncoderNaturePanel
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoubleEncoderNaturePanel));
            this.panel_main = new System.Windows.Forms.Panel();
            this.pictureBox_errorTip_maxSpeed = new System.Windows.Forms.PictureBox();
            this.pictureBox_errorTip_minSpeed = new System.Windows.Forms.PictureBox();
            this.textBox_maxSpeed = new System.Windows.Forms.TextBox();
            this.contextMenuStrip_right = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox_minSpeed = new System.Windows.Forms.TextBox();
            this.pictureBox_reminder_e1234 = new System.Windows.Forms.PictureBox();
            this.groupBox_encoder34 = new System.Windows.Forms.GroupBox();
            this.pictureBox_errorTip_tolerance34 = new System.Windows.Forms.PictureBox();
            this.lbl_unit_speedTolerance_e3e4 = new System.Windows.Forms.Label();
            this.txtBx_speedTolerance_e3e4 = new System.Windows.Forms.TextBox();
            this.lbl_speedTolerance_e3e4 = new System.Windows.Forms.Label();
            this.pictureBox_err24 = new System.Windows.Forms.PictureBox();
            this.pictureBox_err23 = new System.Windows.Forms.PictureBox();
            this.pictureBox_err22 = new System.Windows.Forms.PictureBox();
            this.pictureBox_err21 = new System.Windows.Forms.PictureBox();
            this.label_encoder3_desc1 = new System.Windows.Forms.Label();
            this.label_encoder3_desc2 = new System.Windows.Forms.Label();
            this.label_encoder4_desc4 = new System.Windows.Forms.Label();
            this.textBox_encoder3_pulse = new System.Windows.Forms.TextBox();
            this.textBox_encoder4_route = new System.Windows.Forms.TextBox();
            this.label_encoder3_desc3 = new System.Windows.Forms.Label();
            this.label_encoder4_desc3 = new System.Windows.Forms.Label();
            this.textBox_encoder3_route = new System.Windows.Forms.TextBox();
            this.textBox_encoder4_pulse = new System.Windows.Forms.TextBox();
            this.label_encoder3_desc4 = new System.Windows.Forms.Label();
            this.label_encoder4_desc2 = new System.Windows.Forms.Label();
            this.label_encoder4_desc1 = new System.Windows.Forms.Label();
            this.groupBox_encoder12 = new System.Windows.Forms.GroupBox();
            this.pictureBox_errorTip_tolerance12 = new System.Windows.Forms.PictureBox();
            this.lbl_unit_speedTolerance_e1e2 = new System.Windows.Forms.Label();
            this.txtBx_speedTolerance_e1e2 = new System.Windows.Forms.TextBox();
            this.lbl_speedTolerance_e1e2 = new System.Windows.Forms.Label();
            this.pictureBox_err14 = new System.Windows.Forms.PictureBox();
            this.pictureBox_err13 = new System.Windows.Forms.PictureBox();
            this.pictureBox_err12 = new System.Windows.Forms.PictureBox();
            this.pictureBox_err11 = new System.Windows.Forms.PictureBox();
            this.label_encoder1_desc1 = new System.Windows.Forms.Label();
            this.label_encoder1_desc2 = new System.Windows.Forms.Label();
            this.textBox_encoder1_pulse = new System.Windows.Forms.TextBox();
            this.label_encoder1_desc3 = new System.Windows.Forms.Label();
            this.textBox_encoder1_route = new System.Windows.Forms.TextBox();
            this.label_encoder1_desc4 = new System.Windows.Forms.Label();
            this.label_encoder2_desc1 = new System.Windows.Forms.Label();
            this.label_encoder2_desc2 = new System.Windows.Forms.Label();
            this.textBox_encoder2_pulse = new System.Windows.Forms.TextBox();
            this.label_encoder2_desc3 = new System.Windows.Forms.Label();
            this.textBox_encoder2_route = new System.Windows.Forms.TextBox();
            this.label_encoder2_desc4 = new System.Windows.Forms.Label();
            this.pictureBox_arrow = new System.Windows.Forms.PictureBox();
            this.label_maxSpeed_desc = new System.Windows.Forms.Label();
            this.label_minSpeed_desc = new System.Windows.Forms.Label();
            this.label_speedRange = new System.Windows.Forms.Label();
            this.label_caption = new System.Windows.Forms.Label();
            this.panel_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_maxSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_minSpeed)).BeginInit();
            this.contextMenuStrip_right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_reminder_e1234)).BeginInit();
            this.groupBox_encoder34.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_tolerance34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err21)).BeginInit();
            this.groupBox_encoder12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_tolerance12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_arrow)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_main
            // 
            this.panel_main.BackColor = System.Drawing.Color.White;
            this.panel_main.Controls.Add(this.pictureBox_errorTip_maxSpeed);
            this.panel_main.Controls.Add(this.pictureBox_errorTip_minSpeed);
            this.panel_main.Controls.Add(this.textBox_maxSpeed);
            this.panel_main.Controls.Add(this.textBox_minSpeed);
            this.panel_main.Controls.Add(this.pictureBox_reminder_e1234);
            this.panel_main.Controls.Add(this.groupBox_encoder34);
            this.panel_main.Controls.Add(this.groupBox_encoder12);
            this.panel_main.Controls.Add(this.pictureBox_arrow);
            this.panel_main.Controls.Add(this.label_maxSpeed_desc);
            this.panel_main.Controls.Add(this.label_minSpeed_desc);
            this.panel_main.Controls.Add(this.label_speedRange);
            this.panel_main.Controls.Add(this.label_caption);
            resources.ApplyResources(this.panel_main, "panel_main");
            this.panel_main.Name = "panel_main";
            this.panel_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_main_MouseDown);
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
            // pictureBox_reminder_e1234
            // 
            this.pictureBox_reminder_e1234.Image = global::UIControls.Properties.Resources.reminder4;
            resources.ApplyResources(this.pictureBox_reminder_e1234, "pictureBox_reminder_e1234");
            this.pictureBox_reminder_e1234.Name = "pictureBox_reminder_e1234";
            this.pictureBox_reminder_e1234.TabStop = false;
            this.pictureBox_reminder_e1234.MouseHover += new System.EventHandler(this.pictureBox_reminder_e1234_MouseHover);
            // 
            // groupBox_encoder34
            // 
            this.groupBox_encoder34.Controls.Add(this.pictureBox_errorTip_tolerance34);
            this.groupBox_encoder34.Controls.Add(this.lbl_unit_speedTolerance_e3e4);
            this.groupBox_encoder34.Controls.Add(this.txtBx_speedTolerance_e3e4);
            this.groupBox_encoder34.Controls.Add(this.lbl_speedTolerance_e3e4);
            this.groupBox_encoder34.Controls.Add(this.pictureBox_err24);
            this.groupBox_encoder34.Controls.Add(this.pictureBox_err23);
            this.groupBox_encoder34.Controls.Add(this.pictureBox_err22);
            this.groupBox_encoder34.Controls.Add(this.pictureBox_err21);
            this.groupBox_encoder34.Controls.Add(this.label_encoder3_desc1);
            this.groupBox_encoder34.Controls.Add(this.label_encoder3_desc2);
            this.groupBox_encoder34.Controls.Add(this.label_encoder4_desc4);
            this.groupBox_encoder34.Controls.Add(this.textBox_encoder3_pulse);
            this.groupBox_encoder34.Controls.Add(this.textBox_encoder4_route);
            this.groupBox_encoder34.Controls.Add(this.label_encoder3_desc3);
            this.groupBox_encoder34.Controls.Add(this.label_encoder4_desc3);
            this.groupBox_encoder34.Controls.Add(this.textBox_encoder3_route);
            this.groupBox_encoder34.Controls.Add(this.textBox_encoder4_pulse);
            this.groupBox_encoder34.Controls.Add(this.label_encoder3_desc4);
            this.groupBox_encoder34.Controls.Add(this.label_encoder4_desc2);
            this.groupBox_encoder34.Controls.Add(this.label_encoder4_desc1);
            resources.ApplyResources(this.groupBox_encoder34, "groupBox_encoder34");
            this.groupBox_encoder34.Name = "groupBox_encoder34";
            this.groupBox_encoder34.TabStop = false;
            // 
            // pictureBox_errorTip_tolerance34
            // 
            this.pictureBox_errorTip_tolerance34.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip_tolerance34, "pictureBox_errorTip_tolerance34");
            this.pictureBox_errorTip_tolerance34.Name = "pictureBox_errorTip_tolerance34";
            this.pictureBox_errorTip_tolerance34.TabStop = false;
            // 
            // lbl_unit_speedTolerance_e3e4
            // 
            resources.ApplyResources(this.lbl_unit_speedTolerance_e3e4, "lbl_unit_speedTolerance_e3e4");
            this.lbl_unit_speedTolerance_e3e4.ForeColor = System.Drawing.Color.DimGray;
            this.lbl_unit_speedTolerance_e3e4.Name = "lbl_unit_speedTolerance_e3e4";
            // 
            // txtBx_speedTolerance_e3e4
            // 
            this.txtBx_speedTolerance_e3e4.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.txtBx_speedTolerance_e3e4, "txtBx_speedTolerance_e3e4");
            this.txtBx_speedTolerance_e3e4.Name = "txtBx_speedTolerance_e3e4";
            this.txtBx_speedTolerance_e3e4.Tag = "speedTolerance34";
            // 
            // lbl_speedTolerance_e3e4
            // 
            resources.ApplyResources(this.lbl_speedTolerance_e3e4, "lbl_speedTolerance_e3e4");
            this.lbl_speedTolerance_e3e4.ForeColor = System.Drawing.Color.DimGray;
            this.lbl_speedTolerance_e3e4.Name = "lbl_speedTolerance_e3e4";
            // 
            // pictureBox_err24
            // 
            resources.ApplyResources(this.pictureBox_err24, "pictureBox_err24");
            this.pictureBox_err24.Name = "pictureBox_err24";
            this.pictureBox_err24.TabStop = false;
            // 
            // pictureBox_err23
            // 
            resources.ApplyResources(this.pictureBox_err23, "pictureBox_err23");
            this.pictureBox_err23.Name = "pictureBox_err23";
            this.pictureBox_err23.TabStop = false;
            // 
            // pictureBox_err22
            // 
            resources.ApplyResources(this.pictureBox_err22, "pictureBox_err22");
            this.pictureBox_err22.Name = "pictureBox_err22";
            this.pictureBox_err22.TabStop = false;
            // 
            // pictureBox_err21
            // 
            resources.ApplyResources(this.pictureBox_err21, "pictureBox_err21");
            this.pictureBox_err21.Name = "pictureBox_err21";
            this.pictureBox_err21.TabStop = false;
            // 
            // label_encoder3_desc1
            // 
            resources.ApplyResources(this.label_encoder3_desc1, "label_encoder3_desc1");
            this.label_encoder3_desc1.ForeColor = System.Drawing.Color.DimGray;
            this.label_encoder3_desc1.Name = "label_encoder3_desc1";
            // 
            // label_encoder3_desc2
            // 
            resources.ApplyResources(this.label_encoder3_desc2, "label_encoder3_desc2");
            this.label_encoder3_desc2.Name = "label_encoder3_desc2";
            // 
            // label_encoder4_desc4
            // 
            resources.ApplyResources(this.label_encoder4_desc4, "label_encoder4_desc4");
            this.label_encoder4_desc4.Name = "label_encoder4_desc4";
            // 
            // textBox_encoder3_pulse
            // 
            this.textBox_encoder3_pulse.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder3_pulse, "textBox_encoder3_pulse");
            this.textBox_encoder3_pulse.Name = "textBox_encoder3_pulse";
            this.textBox_encoder3_pulse.Tag = "encoder3_pulse";
            // 
            // textBox_encoder4_route
            // 
            this.textBox_encoder4_route.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder4_route, "textBox_encoder4_route");
            this.textBox_encoder4_route.Name = "textBox_encoder4_route";
            this.textBox_encoder4_route.Tag = "encoder4_route";
            // 
            // label_encoder3_desc3
            // 
            resources.ApplyResources(this.label_encoder3_desc3, "label_encoder3_desc3");
            this.label_encoder3_desc3.Name = "label_encoder3_desc3";
            // 
            // label_encoder4_desc3
            // 
            resources.ApplyResources(this.label_encoder4_desc3, "label_encoder4_desc3");
            this.label_encoder4_desc3.Name = "label_encoder4_desc3";
            // 
            // textBox_encoder3_route
            // 
            this.textBox_encoder3_route.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder3_route, "textBox_encoder3_route");
            this.textBox_encoder3_route.Name = "textBox_encoder3_route";
            this.textBox_encoder3_route.Tag = "encoder3_route";
            // 
            // textBox_encoder4_pulse
            // 
            this.textBox_encoder4_pulse.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder4_pulse, "textBox_encoder4_pulse");
            this.textBox_encoder4_pulse.Name = "textBox_encoder4_pulse";
            this.textBox_encoder4_pulse.Tag = "encoder4_pulse";
            // 
            // label_encoder3_desc4
            // 
            resources.ApplyResources(this.label_encoder3_desc4, "label_encoder3_desc4");
            this.label_encoder3_desc4.Name = "label_encoder3_desc4";
            // 
            // label_encoder4_desc2
            // 
            resources.ApplyResources(this.label_encoder4_desc2, "label_encoder4_desc2");
            this.label_encoder4_desc2.Name = "label_encoder4_desc2";
            // 
            // label_encoder4_desc1
            // 
            resources.ApplyResources(this.label_encoder4_desc1, "label_encoder4_desc1");
            this.label_encoder4_desc1.ForeColor = System.Drawing.Color.DimGray;
            this.label_encoder4_desc1.Name = "label_encoder4_desc1";
            // 
            // groupBox_encoder12
            // 
            this.groupBox_encoder12.Controls.Add(this.pictureBox_errorTip_tolerance12);
            this.groupBox_encoder12.Controls.Add(this.lbl_unit_speedTolerance_e1e2);
            this.groupBox_encoder12.Controls.Add(this.txtBx_speedTolerance_e1e2);
            this.groupBox_encoder12.Controls.Add(this.lbl_speedTolerance_e1e2);
            this.groupBox_encoder12.Controls.Add(this.pictureBox_err14);
            this.groupBox_encoder12.Controls.Add(this.pictureBox_err13);
            this.groupBox_encoder12.Controls.Add(this.pictureBox_err12);
            this.groupBox_encoder12.Controls.Add(this.pictureBox_err11);
            this.groupBox_encoder12.Controls.Add(this.label_encoder1_desc1);
            this.groupBox_encoder12.Controls.Add(this.label_encoder1_desc2);
            this.groupBox_encoder12.Controls.Add(this.textBox_encoder1_pulse);
            this.groupBox_encoder12.Controls.Add(this.label_encoder1_desc3);
            this.groupBox_encoder12.Controls.Add(this.textBox_encoder1_route);
            this.groupBox_encoder12.Controls.Add(this.label_encoder1_desc4);
            this.groupBox_encoder12.Controls.Add(this.label_encoder2_desc1);
            this.groupBox_encoder12.Controls.Add(this.label_encoder2_desc2);
            this.groupBox_encoder12.Controls.Add(this.textBox_encoder2_pulse);
            this.groupBox_encoder12.Controls.Add(this.label_encoder2_desc3);
            this.groupBox_encoder12.Controls.Add(this.textBox_encoder2_route);
            this.groupBox_encoder12.Controls.Add(this.label_encoder2_desc4);
            resources.ApplyResources(this.groupBox_encoder12, "groupBox_encoder12");
            this.groupBox_encoder12.Name = "groupBox_encoder12";
            this.groupBox_encoder12.TabStop = false;
            // 
            // pictureBox_errorTip_tolerance12
            // 
            this.pictureBox_errorTip_tolerance12.Image = global::UIControls.Properties.Resources.err;
            resources.ApplyResources(this.pictureBox_errorTip_tolerance12, "pictureBox_errorTip_tolerance12");
            this.pictureBox_errorTip_tolerance12.Name = "pictureBox_errorTip_tolerance12";
            this.pictureBox_errorTip_tolerance12.TabStop = false;
            // 
            // lbl_unit_speedTolerance_e1e2
            // 
            resources.ApplyResources(this.lbl_unit_speedTolerance_e1e2, "lbl_unit_speedTolerance_e1e2");
            this.lbl_unit_speedTolerance_e1e2.ForeColor = System.Drawing.Color.DimGray;
            this.lbl_unit_speedTolerance_e1e2.Name = "lbl_unit_speedTolerance_e1e2";
            // 
            // txtBx_speedTolerance_e1e2
            // 
            this.txtBx_speedTolerance_e1e2.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.txtBx_speedTolerance_e1e2, "txtBx_speedTolerance_e1e2");
            this.txtBx_speedTolerance_e1e2.Name = "txtBx_speedTolerance_e1e2";
            this.txtBx_speedTolerance_e1e2.Tag = "speedTolerance12";
            // 
            // lbl_speedTolerance_e1e2
            // 
            resources.ApplyResources(this.lbl_speedTolerance_e1e2, "lbl_speedTolerance_e1e2");
            this.lbl_speedTolerance_e1e2.ForeColor = System.Drawing.Color.DimGray;
            this.lbl_speedTolerance_e1e2.Name = "lbl_speedTolerance_e1e2";
            // 
            // pictureBox_err14
            // 
            resources.ApplyResources(this.pictureBox_err14, "pictureBox_err14");
            this.pictureBox_err14.Name = "pictureBox_err14";
            this.pictureBox_err14.TabStop = false;
            // 
            // pictureBox_err13
            // 
            resources.ApplyResources(this.pictureBox_err13, "pictureBox_err13");
            this.pictureBox_err13.Name = "pictureBox_err13";
            this.pictureBox_err13.TabStop = false;
            // 
            // pictureBox_err12
            // 
            resources.ApplyResources(this.pictureBox_err12, "pictureBox_err12");
            this.pictureBox_err12.Name = "pictureBox_err12";
            this.pictureBox_err12.TabStop = false;
            // 
            // pictureBox_err11
            // 
            resources.ApplyResources(this.pictureBox_err11, "pictureBox_err11");
            this.pictureBox_err11.Name = "pictureBox_err11";
            this.pictureBox_err11.TabStop = false;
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
            // textBox_encoder2_pulse
            // 
            this.textBox_encoder2_pulse.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder2_pulse, "textBox_encoder2_pulse");
            this.textBox_encoder2_pulse.Name = "textBox_encoder2_pulse";
            this.textBox_encoder2_pulse.Tag = "encoder2_pulse";
            // 
            // label_encoder2_desc3
            // 
            resources.ApplyResources(this.label_encoder2_desc3, "label_encoder2_desc3");
            this.label_encoder2_desc3.Name = "label_encoder2_desc3";
            // 
            // textBox_encoder2_route
            // 
            this.textBox_encoder2_route.ContextMenuStrip = this.contextMenuStrip_right;
            resources.ApplyResources(this.textBox_encoder2_route, "textBox_encoder2_route");
            this.textBox_encoder2_route.Name = "textBox_encoder2_route";
            this.textBox_encoder2_route.Tag = "encoder2_route";
            // 
            // label_encoder2_desc4
            // 
            resources.ApplyResources(this.label_encoder2_desc4, "label_encoder2_desc4");
            this.label_encoder2_desc4.Name = "label_encoder2_desc4";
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
            // DoubleEncoderNaturePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel_main);
            this.Name = "DoubleEncoderNaturePanel";
            this.Load += new System.EventHandler(this.DoubleEncoderNaturePanel_Load);
            this.panel_main.ResumeLayout(false);
            this.panel_main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_maxSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_minSpeed)).EndInit();
            this.contextMenuStrip_right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_reminder_e1234)).EndInit();
            this.groupBox_encoder34.ResumeLayout(false);
            this.groupBox_encoder34.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_tolerance34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err21)).EndInit();
            this.groupBox_encoder12.ResumeLayout(false);
            this.groupBox_encoder12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_errorTip_tolerance12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_err11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_arrow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_main;
        private System.Windows.Forms.PictureBox pictureBox_arrow;
        private System.Windows.Forms.Label label_maxSpeed_desc;
        private System.Windows.Forms.Label label_minSpeed_desc;
        private System.Windows.Forms.Label label_speedRange;
        private System.Windows.Forms.Label label_encoder2_desc4;
        private System.Windows.Forms.TextBox textBox_encoder2_route;
        private System.Windows.Forms.Label label_encoder2_desc3;
        private System.Windows.Forms.TextBox textBox_encoder2_pulse;
        private System.Windows.Forms.Label label_encoder2_desc2;
        private System.Windows.Forms.Label label_encoder2_desc1;
        private System.Windows.Forms.Label label_encoder1_desc4;
        private System.Windows.Forms.TextBox textBox_encoder1_route;
        private System.Windows.Forms.Label label_encoder1_desc3;
        private System.Windows.Forms.TextBox textBox_encoder1_pulse;
        private System.Windows.Forms.Label label_encoder1_desc2;
        private System.Windows.Forms.Label label_encoder1_desc1;
        private System.Windows.Forms.Label label_caption;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_right;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_paste;
        private System.Windows.Forms.Label label_encoder4_desc4;
        private System.Windows.Forms.TextBox textBox_encoder4_route;
        private System.Windows.Forms.Label label_encoder4_desc3;
        private System.Windows.Forms.TextBox textBox_encoder4_pulse;
        private System.Windows.Forms.Label label_encoder4_desc2;
        private System.Windows.Forms.Label label_encoder4_desc1;
        private System.Windows.Forms.Label label_encoder3_desc4;
        private System.Windows.Forms.TextBox textBox_encoder3_route;
        private System.Windows.Forms.Label label_encoder3_desc3;
        private System.Windows.Forms.TextBox textBox_encoder3_pulse;
        private System.Windows.Forms.Label label_encoder3_desc2;
        private System.Windows.Forms.Label label_encoder3_desc1;
        private System.Windows.Forms.GroupBox groupBox_encoder34;
        private System.Windows.Forms.GroupBox groupBox_encoder12;
        private System.Windows.Forms.PictureBox pictureBox_err14;
        private System.Windows.Forms.PictureBox pictureBox_err13;
        private System.Windows.Forms.PictureBox pictureBox_err12;
        private System.Windows.Forms.PictureBox pictureBox_err11;
        private System.Windows.Forms.PictureBox pictureBox_err24;
        private System.Windows.Forms.PictureBox pictureBox_err23;
        private System.Windows.Forms.PictureBox pictureBox_err22;
        private System.Windows.Forms.PictureBox pictureBox_err21;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_copy;
        private System.Windows.Forms.Label lbl_speedTolerance_e1e2;
        private System.Windows.Forms.Label lbl_unit_speedTolerance_e1e2;
        private System.Windows.Forms.TextBox txtBx_speedTolerance_e1e2;
        private System.Windows.Forms.PictureBox pictureBox_reminder_e1234;
        private System.Windows.Forms.Label lbl_unit_speedTolerance_e3e4;
        private System.Windows.Forms.TextBox txtBx_speedTolerance_e3e4;
        private System.Windows.Forms.Label lbl_speedTolerance_e3e4;
        private System.Windows.Forms.PictureBox pictureBox_errorTip_tolerance34;
        private System.Windows.Forms.PictureBox pictureBox_errorTip_tolerance12;
        private System.Windows.Forms.TextBox textBox_maxSpeed;
        private System.Windows.Forms.TextBox textBox_minSpeed;
        private System.Windows.Forms.PictureBox pictureBox_errorTip_minSpeed;
        private System.Windows.Forms.PictureBox pictureBox_errorTip_maxSpeed;
    }
}
