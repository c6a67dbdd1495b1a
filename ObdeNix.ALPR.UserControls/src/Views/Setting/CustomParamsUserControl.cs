/*
 * Edits a list of named, valued, on/off entries inside a dialog, one row panel per entry. The
 * constructor copies the caller's list with the CustomParams copy constructor. FormOpening turns
 * those copies into rows, and the add button appends blank rows. SaveClicked rebuilds a new list
 * from whatever the rows hold and exposes it through CustomParamsList. Dialog must be assigned
 * before FormOpening runs, because FormOpening calls UpdateTitle on it.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    public class CustomParamsUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        #region Properties

        /// <summary>
        /// Null until SaveClicked runs; each save replaces it with a list read from the current
        /// rows.
        /// </summary>
        public List<CustomParams> CustomParamsList { get; private set; }

        #endregion

        #region Private Properties

        private IDialog _dialog;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private SettingButton settingButton1;
        private string _title = "";
        private List<CustomParams> _customParamsList = new List<CustomParams>();

        #endregion

        #region Constructor

        public CustomParamsUserControl(string title, List<CustomParams> customParamsList)
        {

            _title = title;
            // Rows are later seeded from these copies, not from the caller's items; a null
            // argument would throw inside the copy loop.
            _customParamsList = CopyCustomParamsList(customParamsList);
            Dock = DockStyle.Fill;
            InitializeComponent();

            // Subscribed after InitializeComponent because settingButton1 is only created there.
            settingButton1.Click += SettingButton1_Click;
        }

        #endregion

        #region Private Methods

        private void SettingButton1_Click(object sender, EventArgs e)
        {
            var panel=MakeItem(new CustomParams());
            flowLayoutPanel1.Controls.Add(panel);
            // Scroll height is 35 per row plus 20, so with 4 rows it becomes 160. FormOpening uses
            // the same formula.
            flowLayoutPanel1.AutoScrollMinSize = new Size(0, flowLayoutPanel1.Controls.Count*35+20);
        }

        private List<CustomParams> CopyCustomParamsList(List<CustomParams> customParamsList)
        {
            List<CustomParams> customParamsList2 = new List<CustomParams>();
            foreach(var item in customParamsList)
                customParamsList2.Add(new CustomParams((item)));
            return customParamsList2;
        }


        /// <summary>
        /// Controls are added as value (Fill), then key (Left), then checkbox (Left). WinForms
        /// docks the last-added control first, so the row lays out as checkbox, key, value.
        /// GetCustomParamsList tells the two text boxes apart only by their PlaceHolder text, so
        /// "Key" and "Value" must match there.
        /// </summary>
        private Panel MakeItem(CustomParams customParams)
        {
            // Row width follows DialogWidth: 600 - 40 = 560.
            var panel = new Panel()
            {
                Size = new Size(DialogWidth - 40, 30),
                Padding=new Padding(10, 8, 0,0) 
            };
         
            var valueWtb = new CustomTextBox()
            {
                Text = customParams.Value,
                Dock = DockStyle.Fill,
                PlaceHolder = "Value",
                Enabled=customParams.IsActive,
                TabIndex=1
            };
            panel.Controls.Add(valueWtb);

            var keyWtb = new CustomTextBox()
            {
                Text = customParams.Name,
                Dock = DockStyle.Left,
                Width = 150,
                Margin = new Padding(10, 0, 10, 0),
                PlaceHolder = "Key",
                TabIndex = 0,
                Enabled = customParams.IsActive,
                AutoCompleteCustomSource = new AutoCompleteStringCollection(),
                AutoCompleteMode = AutoCompleteMode.Suggest,
                AutoCompleteSource = AutoCompleteSource.CustomSource
            };
            // These are suggestions only; any typed key is kept.
            keyWtb.AutoCompleteCustomSource.AddRange(new string[]
            { 
                "Authorization", 
                "User-Agent", 
                "Accept", 
                "Accept-Charset", 
                "Accept-Encoding", 
                "Accept-Language", 
                "Connection", 
                "x-api-key", 
                "API-Key", 
                "Origin", 
                "Cache-Control", 
                "Cookie",
                "Date"
            });
           
            panel.Controls.Add(keyWtb);

            var checkBox = new SettingCheckBox()
            {
                Checked = customParams.IsActive,
                Dock = DockStyle.Left,
                AutoSize=true
            };
            // The checkbox's initial state comes from IsActive; toggling it later enables or
            // disables both text boxes of its row.
            checkBox.CheckedChanged += ActiveCheckBox_CheckedChanged;
            checkBox.Padding = new Padding(0, 0, 5, 0);
            panel.Controls.Add(checkBox);
            return panel;
        }

        private void ActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;
            // Walks the checkbox's own row panel, so only the key and value boxes beside it
            // change.
            foreach (var ctr in checkBox.Parent.Controls)
            {
                if (ctr is CustomTextBox)
                    ((CustomTextBox)ctr).Enabled = checkBox.Checked;
            }
        }

        private void RenderItems()
        {

            // Clearing first keeps a repeated FormOpening from stacking duplicate rows. The rows
            // always come from the list copied in the constructor, since nothing else assigns
            // _customParamsList.
            flowLayoutPanel1.Controls.Clear();
            foreach (var customParam in _customParamsList){
                var panel = MakeItem(customParam);
                flowLayoutPanel1.Controls.Add(panel);
            }
        }

        /// <summary>
        /// Emits one entry per row panel, in display order, including blank or unchecked rows;
        /// nothing is filtered or validated.
        /// </summary>
        private List<CustomParams> GetCustomParamsList()
        {
            var customParamsList = new List<CustomParams>();
            foreach (var panel in flowLayoutPanel1.Controls)
            {
                if (panel is Panel)
                {
                    var panelControl = (Panel)panel;
                    var customParams = new CustomParams();
                    foreach (var ctr in panelControl.Controls)
                    {
                        if (ctr is CustomTextBox)
                        {
                            
                            var customTextBox = (CustomTextBox)ctr;
                            // The placeholder text is the only marker separating the key box from
                            // the value box.
                            if (customTextBox.PlaceHolder == "Key")
                            {
                                customParams.Name = customTextBox.Text;
                            }
                            else if (customTextBox.PlaceHolder == "Value")
                            {  
                                customParams.Value = customTextBox.Text;
                            }
                        }
                        else if (ctr is SettingCheckBox)
                        {
                            // The checkbox state becomes IsActive, matching how MakeItem seeded
                            // it.
                            customParams.IsActive = ((SettingCheckBox)ctr).Checked;
                        }
                    }
                    customParamsList.Add(customParams);
                }

               

            }

            return customParamsList;
        }

        private void InitializeComponent()
        {
            flowLayoutPanel1 = new FlowLayoutPanel();
            panel1 = new Panel();
            settingButton1 = new SettingButton();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Location = new Point(0, 62);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(543, 302);
            flowLayoutPanel1.TabIndex = 0;
            flowLayoutPanel1.BorderStyle = BorderStyle.FixedSingle;
            // 
            // panel1
            // 
            panel1.Controls.Add(settingButton1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(543, 50);
            panel1.TabIndex = 1;
            // 
            // settingButton1
            // 
            settingButton1.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            settingButton1.FlatStyle = FlatStyle.Flat;
            settingButton1.ForeColor = Color.FromArgb(210, 210, 210);
            settingButton1.Location = new Point(10, 10);
            settingButton1.Name = "settingButton1";
            settingButton1.Size = new Size(75, 23);
            settingButton1.AutoSize = true;
            settingButton1.TabIndex = 0;
            settingButton1.Text = "ADD_NEW";
            settingButton1.UseVisualStyleBackColor = true;
            settingButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // 
            // CustomParamsUserControl
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(panel1);
            Name = "ParamsUserControl";
            Size = new Size(543, 364);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region IDialogContentUserControl

        /// <summary>
        /// Only a fixed default; FormOpening replaces the shown title with the one passed to the
        /// constructor.
        /// </summary>
        public string DialogTitle => "Custom header";

        public int DialogWidth => 600;

        public int DialogHeight => 500;

        public IDialog Dialog { get=>_dialog; set=>_dialog=value; }

        public void ApplyButtonClicked()
        {
            
        }

        public void CancelClicked()
        {
            
        }

        public void CloseClicked()
        {
            
        }

        public void FormClosing()
        {
            
        }

        public void FormOpening()
        {
            // Throws if Dialog was never set, since _dialog starts unassigned.
            _dialog.UpdateTitle(_title, false);
            RenderItems();
            // Puts the add button back at its designer position.
            settingButton1.Location = new Point(10, 10);
            // The scroll size is set later through Global.AsyncThreadSafe with an argument of 500,
            // using the same 35-per-row formula as the add button.
            Global.AsyncThreadSafe(this, () => {
                flowLayoutPanel1.AutoScrollMinSize = new Size(0, flowLayoutPanel1.Controls.Count * 35 + 20);
            }, 500);
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Always reports true.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// Always succeeds. The rows are read into CustomParamsList, and callers take the edited
        /// values from there.
        /// </summary>
        public bool SaveClicked()
        {
            CustomParamsList = GetCustomParamsList();
            return true;
        }
        #endregion
    }
}
