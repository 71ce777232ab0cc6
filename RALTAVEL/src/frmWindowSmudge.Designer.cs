namespace RALTAVEL
{
    partial class frmWindowSmudge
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWindowSmudge));
            this.btBack = new System.Windows.Forms.Button();
            this.btJiaozhun = new System.Windows.Forms.Button();
            this.btRead = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pz0 = new System.Windows.Forms.PictureBox();
            this.pz1 = new System.Windows.Forms.PictureBox();
            this.pz2 = new System.Windows.Forms.PictureBox();
            this.pz3 = new System.Windows.Forms.PictureBox();
            this.pz4 = new System.Windows.Forms.PictureBox();
            this.pz5 = new System.Windows.Forms.PictureBox();
            this.pz6 = new System.Windows.Forms.PictureBox();
            this.pz7 = new System.Windows.Forms.PictureBox();
            this.pz9 = new System.Windows.Forms.PictureBox();
            this.pz8 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // btBack
            // 
            resources.ApplyResources(this.btBack, "btBack");
            this.btBack.Name = "btBack";
            this.btBack.UseVisualStyleBackColor = true;
            this.btBack.Click += new System.EventHandler(this.btBack_Click);
            // 
            // btJiaozhun
            // 
            resources.ApplyResources(this.btJiaozhun, "btJiaozhun");
            this.btJiaozhun.Name = "btJiaozhun";
            this.btJiaozhun.UseVisualStyleBackColor = true;
            this.btJiaozhun.Click += new System.EventHandler(this.btJiaozhun_Click);
            // 
            // btRead
            // 
            resources.ApplyResources(this.btRead, "btRead");
            this.btRead.Name = "btRead";
            this.btRead.UseVisualStyleBackColor = true;
            this.btRead.Click += new System.EventHandler(this.btRead_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::RALTAVEL.Properties.Resources.WDZ;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pz0
            // 
            resources.ApplyResources(this.pz0, "pz0");
            this.pz0.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz0.Name = "pz0";
            this.pz0.TabStop = false;
            // 
            // pz1
            // 
            resources.ApplyResources(this.pz1, "pz1");
            this.pz1.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz1.Name = "pz1";
            this.pz1.TabStop = false;
            // 
            // pz2
            // 
            resources.ApplyResources(this.pz2, "pz2");
            this.pz2.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz2.Name = "pz2";
            this.pz2.TabStop = false;
            // 
            // pz3
            // 
            resources.ApplyResources(this.pz3, "pz3");
            this.pz3.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz3.Name = "pz3";
            this.pz3.TabStop = false;
            // 
            // pz4
            // 
            resources.ApplyResources(this.pz4, "pz4");
            this.pz4.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz4.Name = "pz4";
            this.pz4.TabStop = false;
            // 
            // pz5
            // 
            resources.ApplyResources(this.pz5, "pz5");
            this.pz5.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz5.Name = "pz5";
            this.pz5.TabStop = false;
            // 
            // pz6
            // 
            resources.ApplyResources(this.pz6, "pz6");
            this.pz6.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz6.Name = "pz6";
            this.pz6.TabStop = false;
            // 
            // pz7
            // 
            resources.ApplyResources(this.pz7, "pz7");
            this.pz7.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz7.Name = "pz7";
            this.pz7.TabStop = false;
            // 
            // pz9
            // 
            resources.ApplyResources(this.pz9, "pz9");
            this.pz9.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz9.Name = "pz9";
            this.pz9.TabStop = false;
            // 
            // pz8
            // 
            resources.ApplyResources(this.pz8, "pz8");
            this.pz8.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pz8.Name = "pz8";
            this.pz8.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::RALTAVEL.Properties.Resources.WDG;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Image = global::RALTAVEL.Properties.Resources.WDR;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // frmWindowSmudge
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pz8);
            this.Controls.Add(this.pz9);
            this.Controls.Add(this.pz7);
            this.Controls.Add(this.pz6);
            this.Controls.Add(this.pz5);
            this.Controls.Add(this.pz4);
            this.Controls.Add(this.pz3);
            this.Controls.Add(this.pz2);
            this.Controls.Add(this.pz1);
            this.Controls.Add(this.pz0);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btRead);
            this.Controls.Add(this.btJiaozhun);
            this.Controls.Add(this.btBack);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWindowSmudge";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWindowSmudge_FormClosing);
            this.Load += new System.EventHandler(this.frmAdcShow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pz8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btBack;
        private System.Windows.Forms.Button btJiaozhun;
        private System.Windows.Forms.Button btRead;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pz0;
        private System.Windows.Forms.PictureBox pz1;
        private System.Windows.Forms.PictureBox pz2;
        private System.Windows.Forms.PictureBox pz3;
        private System.Windows.Forms.PictureBox pz4;
        private System.Windows.Forms.PictureBox pz5;
        private System.Windows.Forms.PictureBox pz6;
        private System.Windows.Forms.PictureBox pz7;
        private System.Windows.Forms.PictureBox pz9;
        private System.Windows.Forms.PictureBox pz8;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
