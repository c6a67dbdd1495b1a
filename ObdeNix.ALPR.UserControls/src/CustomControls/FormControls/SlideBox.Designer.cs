using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.WebServer.Helpers;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SlideBox : UserControl
    {
        private string _imagePath;
        private string _absoluteImagePath;
        private bool _actived;

        public Image Image { get => pic.Image; set => pic.Image = value; }
        public string ImagePath { get => _imagePath; set => SetImagePath(value); }
        public string AbsoluteImagePath => _absoluteImagePath;

        public event EventHandler<Image> SlideSelected;

        public bool Actived { get => _actived; set => SetActived(value); }

        public SlideBox()
        {
            InitializeComponent();
            Load += SlideBox_Load;
        }

        private void SlideBox_Load(object sender, EventArgs e)
        {
            containerPanel.BackColor = StyleManager.CurrentStyle.DialogContentColor;
            containerPanel.MouseClick += ContainerPanel_MouseClick;
            pic.MouseClick += ContainerPanel_MouseClick;
            SetStyle();
        }

        private void ContainerPanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (Actived)
                return;

            var panel = this.Parent as Panel;
            if (panel != null)
            {
                foreach(var o in panel.Controls)
                {
                    if (o is SlideBox)
                        ((SlideBox)o).Actived = false;
                }
            }

            Actived = true;
        }

        private void SetStyle()
        {
            if (Actived)
            {
                BackColor = Color.Red;
            }
            else
            {
                BackColor = StyleManager.CurrentStyle.DialogBorderColor;
            }
        }

        private void SetActived(bool value)
        {
            if (_actived == value)
                return;

            _actived = value;
            SetStyle();

            if (_actived)
                SlideSelected?.Invoke(this, Image);
        }

        private void SetImagePath(string value)
        {
            _absoluteImagePath = null;
            Actived = false;

            _imagePath = value;
            Visible = !string.IsNullOrWhiteSpace(value);
            if (Visible)
            {
                Image = WebServerHelper.LoadLocalImageFromRelativePath(value, out _absoluteImagePath);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.containerPanel = new System.Windows.Forms.Panel();
            this.pic = new System.Windows.Forms.PictureBox();
            this.containerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.Controls.Add(this.pic);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(1, 1);
            this.containerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Padding = new System.Windows.Forms.Padding(2);
            this.containerPanel.Size = new System.Drawing.Size(48, 48);
            this.containerPanel.TabIndex = 0;
            // 
            // pic
            // 
            this.pic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic.Location = new System.Drawing.Point(2, 2);
            this.pic.Margin = new System.Windows.Forms.Padding(0);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(44, 44);
            this.pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic.TabIndex = 0;
            this.pic.TabStop = false;
            // 
            // SlideBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.containerPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SlideBox";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(50, 50);
            this.containerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.PictureBox pic;

        #endregion
    }
}
