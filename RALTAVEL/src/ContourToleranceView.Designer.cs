namespace RALTAVEL
{
    partial class ContourToleranceView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContourToleranceView));
            this.label_caption_contourTolerance = new System.Windows.Forms.Label();
            this.tbPositvieTolerance = new System.Windows.Forms.TextBox();
            this.label_contourTolerance_Positive = new System.Windows.Forms.Label();
            this.label_contourTolerance_Negative = new System.Windows.Forms.Label();
            this.tbNegativeTolerance = new System.Windows.Forms.TextBox();
            this.label_unit_pct = new System.Windows.Forms.Label();
            this.label_unit_nct = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_caption_contourTolerance
            // 
            resources.ApplyResources(this.label_caption_contourTolerance, "label_caption_contourTolerance");
            this.label_caption_contourTolerance.ForeColor = System.Drawing.Color.DimGray;
            this.label_caption_contourTolerance.Name = "label_caption_contourTolerance";
            // 
            // tbPositvieTolerance
            // 
            resources.ApplyResources(this.tbPositvieTolerance, "tbPositvieTolerance");
            this.tbPositvieTolerance.Name = "tbPositvieTolerance";
            this.tbPositvieTolerance.TextChanged += new System.EventHandler(this.tbPositvieTolerance_TextChanged);
            this.tbPositvieTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPositvieTolerance_KeyPress);
            // 
            // label_contourTolerance_Positive
            // 
            resources.ApplyResources(this.label_contourTolerance_Positive, "label_contourTolerance_Positive");
            this.label_contourTolerance_Positive.Name = "label_contourTolerance_Positive";
            // 
            // label_contourTolerance_Negative
            // 
            resources.ApplyResources(this.label_contourTolerance_Negative, "label_contourTolerance_Negative");
            this.label_contourTolerance_Negative.Name = "label_contourTolerance_Negative";
            // 
            // tbNegativeTolerance
            // 
            resources.ApplyResources(this.tbNegativeTolerance, "tbNegativeTolerance");
            this.tbNegativeTolerance.Name = "tbNegativeTolerance";
            this.tbNegativeTolerance.TextChanged += new System.EventHandler(this.tbNegativeTolerance_TextChanged);
            this.tbNegativeTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPositvieTolerance_KeyPress);
            // 
            // label_unit_pct
            // 
            resources.ApplyResources(this.label_unit_pct, "label_unit_pct");
            this.label_unit_pct.Name = "label_unit_pct";
            // 
            // label_unit_nct
            // 
            resources.ApplyResources(this.label_unit_nct, "label_unit_nct");
            this.label_unit_nct.Name = "label_unit_nct";
            // 
            // ContourToleranceView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_unit_nct);
            this.Controls.Add(this.label_unit_pct);
            this.Controls.Add(this.label_contourTolerance_Negative);
            this.Controls.Add(this.tbNegativeTolerance);
            this.Controls.Add(this.label_contourTolerance_Positive);
            this.Controls.Add(this.tbPositvieTolerance);
            this.Controls.Add(this.label_caption_contourTolerance);
            this.Name = "ContourToleranceView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_caption_contourTolerance;
        private System.Windows.Forms.TextBox tbPositvieTolerance;
        private System.Windows.Forms.Label label_contourTolerance_Positive;
        private System.Windows.Forms.Label label_contourTolerance_Negative;
        private System.Windows.Forms.TextBox tbNegativeTolerance;
        private System.Windows.Forms.Label label_unit_pct;
        private System.Windows.Forms.Label label_unit_nct;
    }
}
