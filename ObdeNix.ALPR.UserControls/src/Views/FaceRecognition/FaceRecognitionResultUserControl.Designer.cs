namespace ObdeNix.ALPR.UserControls.Views.FaceRecognition
{
    partial class FaceRecognitionResultUserControl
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
            this.SuspendLayout();
            // 
            // FaceRecognitionResultUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FaceRecognitionResultUserControl";
            this.Size = new System.Drawing.Size(308, 257);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
