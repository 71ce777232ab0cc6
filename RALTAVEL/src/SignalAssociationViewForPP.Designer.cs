namespace RALTAVEL
{
    partial class SignalAssociationViewForPP
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalAssociationViewForPP));
            this.pctrBx_arrow_toOSSD2_pp = new System.Windows.Forms.PictureBox();
            this.pctrBx_arrow_toOSSD1_pp = new System.Windows.Forms.PictureBox();
            this.chckBx_association_signal_ossd2_pp = new System.Windows.Forms.CheckBox();
            this.chckBx_association_signal_ossd1_pp = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toOSSD2_pp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toOSSD1_pp)).BeginInit();
            this.SuspendLayout();
            // 
            // pctrBx_arrow_toOSSD2_pp
            // 
            this.pctrBx_arrow_toOSSD2_pp.Image = global::RALTAVEL.Properties.Resources.arrowdownlong;
            resources.ApplyResources(this.pctrBx_arrow_toOSSD2_pp, "pctrBx_arrow_toOSSD2_pp");
            this.pctrBx_arrow_toOSSD2_pp.Name = "pctrBx_arrow_toOSSD2_pp";
            this.pctrBx_arrow_toOSSD2_pp.TabStop = false;
            // 
            // pctrBx_arrow_toOSSD1_pp
            // 
            this.pctrBx_arrow_toOSSD1_pp.Image = global::RALTAVEL.Properties.Resources.arrowdownlong;
            resources.ApplyResources(this.pctrBx_arrow_toOSSD1_pp, "pctrBx_arrow_toOSSD1_pp");
            this.pctrBx_arrow_toOSSD1_pp.Name = "pctrBx_arrow_toOSSD1_pp";
            this.pctrBx_arrow_toOSSD1_pp.TabStop = false;
            // 
            // chckBx_association_signal_ossd2_pp
            // 
            resources.ApplyResources(this.chckBx_association_signal_ossd2_pp, "chckBx_association_signal_ossd2_pp");
            this.chckBx_association_signal_ossd2_pp.Checked = true;
            this.chckBx_association_signal_ossd2_pp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBx_association_signal_ossd2_pp.Name = "chckBx_association_signal_ossd2_pp";
            this.chckBx_association_signal_ossd2_pp.UseVisualStyleBackColor = true;
            // 
            // chckBx_association_signal_ossd1_pp
            // 
            resources.ApplyResources(this.chckBx_association_signal_ossd1_pp, "chckBx_association_signal_ossd1_pp");
            this.chckBx_association_signal_ossd1_pp.Checked = true;
            this.chckBx_association_signal_ossd1_pp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBx_association_signal_ossd1_pp.Name = "chckBx_association_signal_ossd1_pp";
            this.chckBx_association_signal_ossd1_pp.UseVisualStyleBackColor = true;
            // 
            // SignalAssociationViewForPP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pctrBx_arrow_toOSSD2_pp);
            this.Controls.Add(this.pctrBx_arrow_toOSSD1_pp);
            this.Controls.Add(this.chckBx_association_signal_ossd2_pp);
            this.Controls.Add(this.chckBx_association_signal_ossd1_pp);
            this.Name = "SignalAssociationViewForPP";
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toOSSD2_pp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctrBx_arrow_toOSSD1_pp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pctrBx_arrow_toOSSD2_pp;
        private System.Windows.Forms.PictureBox pctrBx_arrow_toOSSD1_pp;
        private System.Windows.Forms.CheckBox chckBx_association_signal_ossd2_pp;
        private System.Windows.Forms.CheckBox chckBx_association_signal_ossd1_pp;
    }
}
