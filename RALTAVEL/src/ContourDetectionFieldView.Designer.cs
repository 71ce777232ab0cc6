namespace RALTAVEL
{
    partial class ContourDetectionFieldView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContourDetectionFieldView));
            this.bnClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bnClear
            // 
            resources.ApplyResources(this.bnClear, "bnClear");
            this.bnClear.Name = "bnClear";
            this.bnClear.UseVisualStyleBackColor = true;
            this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
            // 
            // ContourDetectionFieldView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bnClear);
            this.Name = "ContourDetectionFieldView";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ContourDetectionFieldView_Paint);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button bnClear;
    }
}
