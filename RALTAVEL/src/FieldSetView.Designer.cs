namespace RALTAVEL
{
    partial class FieldSetView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.bnClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bnClear
            // 
            this.bnClear.Font = new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnClear.Location = new System.Drawing.Point(100, 0);
            this.bnClear.Name = "bnClear";
            this.bnClear.Size = new System.Drawing.Size(20, 20);
            this.bnClear.TabIndex = 0;
            this.bnClear.Text = "X";
            this.bnClear.UseVisualStyleBackColor = true;
            this.bnClear.Visible = false;
            this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
            // 
            // FieldSetView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bnClear);
            this.Font = new System.Drawing.Font("宋体", 5.4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FieldSetView";
            this.Size = new System.Drawing.Size(120, 100);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FieldSetView_Paint);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bnClear;
    }
}
