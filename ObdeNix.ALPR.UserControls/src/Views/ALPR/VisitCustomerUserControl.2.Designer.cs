namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    partial class VisitCustomerUserControl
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
            this.SuspendLayout();
            // 
            // CustomerVisitUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CustomerVisitUserControl";
            this.Size = new System.Drawing.Size(308, 257);
            this.ResumeLayout(false);
        }
    }
}
