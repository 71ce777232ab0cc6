namespace RALTAVEL
{
    partial class SignalAssociationView
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalAssociationView));
            this.chckBx_association_signal_ossd1 = new System.Windows.Forms.CheckBox();
            this.chckBx_association_signal_alarm1 = new System.Windows.Forms.CheckBox();
            this.chckBx_association_signal_alarm2 = new System.Windows.Forms.CheckBox();
            this.pctrBx_arrow_toOSSD1 = new System.Windows.Forms.PictureBox();
            this.pctrBx_arrow_toAlarm1 = new System.Windows.Forms.PictureBox();
            this.pctrBx_arrow_toAlarm2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_sav_warning_alarm1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_sav_warning_alarm2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toOSSD1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toAlarm1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toAlarm2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_sav_warning_alarm1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_sav_warning_alarm2)).BeginInit();
            this.SuspendLayout();
            // 
            // chckBx_association_signal_ossd1
            // 
            resources.ApplyResources(this.chckBx_association_signal_ossd1, "chckBx_association_signal_ossd1");
            this.chckBx_association_signal_ossd1.Checked = true;
            this.chckBx_association_signal_ossd1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBx_association_signal_ossd1.Name = "chckBx_association_signal_ossd1";
            this.chckBx_association_signal_ossd1.UseVisualStyleBackColor = true;
            // 
            // chckBx_association_signal_alarm1
            // 
            resources.ApplyResources(this.chckBx_association_signal_alarm1, "chckBx_association_signal_alarm1");
            this.chckBx_association_signal_alarm1.Checked = true;
            this.chckBx_association_signal_alarm1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBx_association_signal_alarm1.Name = "chckBx_association_signal_alarm1";
            this.chckBx_association_signal_alarm1.UseVisualStyleBackColor = true;
            // 
            // chckBx_association_signal_alarm2
            // 
            resources.ApplyResources(this.chckBx_association_signal_alarm2, "chckBx_association_signal_alarm2");
            this.chckBx_association_signal_alarm2.Checked = true;
            this.chckBx_association_signal_alarm2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBx_association_signal_alarm2.Name = "chckBx_association_signal_alarm2";
            this.chckBx_association_signal_alarm2.UseVisualStyleBackColor = true;
            // 
            // pctrBx_arrow_toOSSD1
            // 
            resources.ApplyResources(this.pctrBx_arrow_toOSSD1, "pctrBx_arrow_toOSSD1");
            this.pctrBx_arrow_toOSSD1.Image = global::RALTAVEL.Properties.Resources.arrowdownlong;
            this.pctrBx_arrow_toOSSD1.Name = "pctrBx_arrow_toOSSD1";
            this.pctrBx_arrow_toOSSD1.TabStop = false;
            // 
            // pctrBx_arrow_toAlarm1
            // 
            resources.ApplyResources(this.pctrBx_arrow_toAlarm1, "pctrBx_arrow_toAlarm1");
            this.pctrBx_arrow_toAlarm1.Image = global::RALTAVEL.Properties.Resources.arrowdownlong;
            this.pctrBx_arrow_toAlarm1.Name = "pctrBx_arrow_toAlarm1";
            this.pctrBx_arrow_toAlarm1.TabStop = false;
            // 
            // pctrBx_arrow_toAlarm2
            // 
            resources.ApplyResources(this.pctrBx_arrow_toAlarm2, "pctrBx_arrow_toAlarm2");
            this.pctrBx_arrow_toAlarm2.Image = global::RALTAVEL.Properties.Resources.arrowdownlong;
            this.pctrBx_arrow_toAlarm2.Name = "pctrBx_arrow_toAlarm2";
            this.pctrBx_arrow_toAlarm2.TabStop = false;
            // 
            // pictureBox_sav_warning_alarm1
            // 
            resources.ApplyResources(this.pictureBox_sav_warning_alarm1, "pictureBox_sav_warning_alarm1");
            this.pictureBox_sav_warning_alarm1.Image = global::RALTAVEL.Properties.Resources.warningsymbol;
            this.pictureBox_sav_warning_alarm1.Name = "pictureBox_sav_warning_alarm1";
            this.pictureBox_sav_warning_alarm1.TabStop = false;
            this.pictureBox_sav_warning_alarm1.MouseHover += new System.EventHandler(this.pictureBox_sav_warning_alarm1_MouseHover);
            // 
            // pictureBox_sav_warning_alarm2
            // 
            resources.ApplyResources(this.pictureBox_sav_warning_alarm2, "pictureBox_sav_warning_alarm2");
            this.pictureBox_sav_warning_alarm2.Image = global::RALTAVEL.Properties.Resources.warningsymbol;
            this.pictureBox_sav_warning_alarm2.Name = "pictureBox_sav_warning_alarm2";
            this.pictureBox_sav_warning_alarm2.TabStop = false;
            this.pictureBox_sav_warning_alarm2.MouseHover += new System.EventHandler(this.pictureBox_sav_warning_alarm2_MouseHover);
            // 
            // SignalAssociationView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox_sav_warning_alarm2);
            this.Controls.Add(this.pictureBox_sav_warning_alarm1);
            this.Controls.Add(this.pctrBx_arrow_toAlarm2);
            this.Controls.Add(this.pctrBx_arrow_toAlarm1);
            this.Controls.Add(this.pctrBx_arrow_toOSSD1);
            this.Controls.Add(this.chckBx_association_signal_alarm2);
            this.Controls.Add(this.chckBx_association_signal_alarm1);
            this.Controls.Add(this.chckBx_association_signal_ossd1);
            this.Name = "SignalAssociationView";
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toOSSD1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toAlarm1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toAlarm2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_sav_warning_alarm1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_sav_warning_alarm2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chckBx_association_signal_ossd1;
        private System.Windows.Forms.CheckBox chckBx_association_signal_alarm1;
        private System.Windows.Forms.CheckBox chckBx_association_signal_alarm2;
        private System.Windows.Forms.PictureBox pctrBx_arrow_toOSSD1;
        private System.Windows.Forms.PictureBox pctrBx_arrow_toAlarm1;
        private System.Windows.Forms.PictureBox pctrBx_arrow_toAlarm2;
        private System.Windows.Forms.PictureBox pictureBox_sav_warning_alarm1;
        private System.Windows.Forms.PictureBox pictureBox_sav_warning_alarm2;
    }
}
