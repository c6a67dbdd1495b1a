/*
 * Shows smart controls in an editable grid inside a dialog, filtered by the name, IP and model
 * inputs at the top, and lets rows be added, saved, edited in place and removed. The constructor
 * only applies the designer layout. The grid, its columns, the combobox data and the event wiring
 * are all built in FormOpening through InitializeAll, which ends with a first search. Record
 * changes go through the SmartControlViewModel singleton. Each add, save or remove rebuilds the
 * bound list by serializing and deserializing it, then assigns the result as the grid's
 * DataSource. Left clicks on the action column call save or remove, depending on which link the
 * hover logic has marked.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ObdeNix.ALPR.UserControls.CustomControls.DataGridViews.DataGridViewMultiLinkCell;

namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
	public partial class SmartControlListUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
	{
		/// <summary>
		/// Created in InitializeDataGridView rather than by the designer, so it stays null until
		/// FormOpening runs; SearchData and every handler depend on that order.
		/// </summary>
		private MultiLineDataGridView _dataGridView;
		private IDialog _dialog;

		public SmartControlListUserControl()
		{
			// Fills its host. Everything that needs view-model data waits for FormOpening.
			this.Dock = DockStyle.Fill;
			InitializeComponent();
		}

		/// <summary>
		/// Order matters: the grid must exist before columns are added and handlers attached, and
		/// the model combobox must hold its items and selection before SearchData reads it.
		/// </summary>
		private void InitializeAll()
		{
			InitializeStyles();
			InitializeDataGridView();
			InitializeDataGridViewColumns();
			InitializeComboboxs();
			AssignEventHandler();
			SearchData();
		}

		private void SearchData()
		{
			// Whitespace is trimmed from both text filters before they go to the view model.
			string smartControlName = smartControlNameTextBox.Text.Trim();
			string smartControlIP = smartControlIPTextBox.Text.Trim();
			// Reads the models from the multi-select combobox. On first load InitializeComboboxs
			// has selected every item.
			List<SMART_CONTROL_MODEL_ENUM> smartControlModels = smartControlModelCombobox.GetValues<SMART_CONTROL_MODEL_ENUM>(false);

			// The handlers below cast this source back to List<SmartControlModelUI> when they
			// rebuild or edit rows.
			_dataGridView.DataSource = SmartControlViewModel.Instance.GetSmartControlUIs(smartControlName, smartControlIP, smartControlModels);
		}

		private void AssignEventHandler()
		{
			// The CellFormatting and CellClick handlers are empty. The three mouse handlers drive
			// hover state and clicks on the action column.
			_dataGridView.CellFormatting += _dataGridView_CellFormatting;
			_dataGridView.CellClick += _dataGridView_CellClick;
			_dataGridView.CellMouseMove += _historiesDataGridView_CellMouseMove;
			_dataGridView.CellMouseLeave += _historiesDataGridView_CellMouseLeave;
			_dataGridView.CellMouseClick += _historiesDataGridView_CellMouseClick;
			_dataGridView.CellValueChanged += _dataGridView_CellValueChanged;
			_dataGridView.DataError += _dataGridView_DataError;
		}

		private void InitializeComboboxs()
		{
			smartControlModelCombobox.AllText = StringResources.Find("ALL");
			// The filter list comes from GetSmartControlModels(false), while the grid's model
			// column uses GetSmartControlModels(true).
			smartControlModelCombobox.DataSource = SmartControlViewModel.Instance.GetSmartControlModels(false);
			// Assigning the whole DataSource as SelectedItems starts the filter with every model
			// chosen.
			smartControlModelCombobox.SelectedItems = smartControlModelCombobox.DataSource;
		}

		private void InitializeStyles()
		{
			addNewButton.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
		}

		private void InitializeDataGridView()
		{
			_dataGridView = new MultiLineDataGridView();
			_dataGridView.Dock = DockStyle.Fill;
			// The grid font is 5% larger than the control's own, for example 9pt becomes 9.45pt.
			_dataGridView.Font = new Font(this.Font.FontFamily, this.Font.Size * 1.05f);
			_dataGridView.ReadOnly = false;
			// With ReadOnly false and EditOnEnter, a cell starts editing as soon as it becomes
			// current. Only the action and status columns are read-only.
			_dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
			// Row error icons are hidden. Validation messages go into each cell's ErrorText in
			// _dataGridView_CellValueChanged.
			_dataGridView.ShowRowErrors = false;

			dataGridViewContainer.Controls.Add(_dataGridView);
		}

		private void InitializeDataGridViewColumns()
		{
			// Column order is relied on elsewhere: index 0 is the action column that the mouse
			// handlers test, and index 1 is the name cell selected for a new row.
			_dataGridView.Columns.Clear();

			// Action
			DataGridViewColumn actionColumn = new DataGridViewColumn();
			actionColumn.HeaderText = StringResources.Find("ACTION");
			actionColumn.Width = GetActionColumnWidthByLanguage();
			// Each DataPropertyName must match a property of SmartControlModelUI for binding to
			// fill the cell.
			actionColumn.DataPropertyName = "Action";
			actionColumn.ReadOnly = true;
			// The multi-link cell holds the row's ActionColumnValue. The mouse handlers ask it
			// which link is under the cursor.
			actionColumn.CellTemplate = new DataGridViewMultiLinkCell();
			_dataGridView.Columns.Add(actionColumn);

			// SmartControl 이름
			DataGridViewColumn nameColumn = new DataGridViewColumn();
			nameColumn.HeaderText = StringResources.Find("SMART_CONTROL_NAME");
			nameColumn.Width = 220;
			nameColumn.DataPropertyName = "Name";
			nameColumn.CellTemplate = new DataGridViewTextBoxCell();
			((DataGridViewTextBoxCell)nameColumn.CellTemplate).Style.BackColor = StyleManager.CurrentStyle.ControlBackColor;
			_dataGridView.Columns.Add(nameColumn);

			// SmartControl 모델
			DataGridViewColumn modelColumn = new DataGridViewColumn();
			modelColumn.HeaderText = StringResources.Find("SMART_CONTROL_MODEL");
			modelColumn.Width = 160;
			modelColumn.DataPropertyName = "Model";
			// The combo cells show each item's Text and store its Value in Model.
			// DisplayStyleForCurrentCellOnly draws the drop-down button only on the current cell.
			modelColumn.CellTemplate = new DataGridViewComboBoxCell();
			((DataGridViewComboBoxCell)modelColumn.CellTemplate).Style.BackColor = StyleManager.CurrentStyle.ControlBackColor;
			((DataGridViewComboBoxCell)modelColumn.CellTemplate).FlatStyle = FlatStyle.Flat;
			((DataGridViewComboBoxCell)modelColumn.CellTemplate).DisplayStyleForCurrentCellOnly = true;
			((DataGridViewComboBoxCell)modelColumn.CellTemplate).DataSource = SmartControlViewModel.Instance.GetSmartControlModels(true);
			((DataGridViewComboBoxCell)modelColumn.CellTemplate).DisplayMember = "Text";
			((DataGridViewComboBoxCell)modelColumn.CellTemplate).ValueMember = "Value";
			_dataGridView.Columns.Add(modelColumn);

			// IP
			DataGridViewColumn ipAddressColumn = new DataGridViewColumn();
			ipAddressColumn.HeaderText = StringResources.Find("SMART_CONTROL_IP");
			ipAddressColumn.Width = 160;
			ipAddressColumn.DataPropertyName = "IpAddress";
			ipAddressColumn.CellTemplate = new DataGridViewTextBoxCell();
			((DataGridViewTextBoxCell)ipAddressColumn.CellTemplate).Style.BackColor = StyleManager.CurrentStyle.ControlBackColor;
			_dataGridView.Columns.Add(ipAddressColumn);

			// 계정
			DataGridViewColumn userNameAddressColumn = new DataGridViewColumn();
			userNameAddressColumn.HeaderText = StringResources.Find("USERNAME");
			userNameAddressColumn.Width = 150;
			userNameAddressColumn.DataPropertyName = "Username";
			userNameAddressColumn.CellTemplate = new DataGridViewTextBoxCell();
			((DataGridViewTextBoxCell)userNameAddressColumn.CellTemplate).Style.BackColor = StyleManager.CurrentStyle.ControlBackColor;
			_dataGridView.Columns.Add(userNameAddressColumn);

			// 암호
			DataGridViewColumn passwordColumn = new DataGridViewColumn();
			passwordColumn.HeaderText = StringResources.Find("PASSWORD");
			passwordColumn.Width = 150;
			passwordColumn.DataPropertyName = "Password";
			passwordColumn.CellTemplate = new DataGridViewTextBoxCell();
			((DataGridViewTextBoxCell)passwordColumn.CellTemplate).Style.BackColor = StyleManager.CurrentStyle.ControlBackColor;
			_dataGridView.Columns.Add(passwordColumn);

			// 상태
			DataGridViewColumn statusColumn = new DataGridViewColumn();
			statusColumn.HeaderText = StringResources.Find("SMART_CONTROL_STATUS");
			statusColumn.DataPropertyName = "DeviceStatus";
			statusColumn.CellTemplate = new DataGridViewTextBoxCell();
			statusColumn.ReadOnly = true;
			// Status is read-only and, with Fill, takes whatever width the fixed columns leave.
			statusColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			_dataGridView.Columns.Add(statusColumn);
		}

		/// <summary>
		/// The default width is 120. English widens it to 130 and Portuguese to 140; any other
		/// language keeps 120.
		/// </summary>
		private int GetActionColumnWidthByLanguage()
		{
			int width = 120;

			switch (AppSettingViewModel.Instance.Setting.Language)
			{
				case LANGUAGE_ENUM.ENGLISH:
					width = 130;
					break;
				case LANGUAGE_ENUM.PORTUGUESE:
					width = 140;
					break;
			}

			return width;
		}

		/// <summary>
		/// Saves a row as a new record. Valid throws on bad data, which skips AddNew and shows the
		/// error. On success the row gets the returned Id, so later cell edits reach Update instead
		/// of being ignored. Its action value changes to 4, replacing the 516 set for new rows, and
		/// its RowId is set before the grid is rebound and the row re-selected.
		/// </summary>
		private void HandleSaveSmartControl(int rowIndex)
		{
			SmartControlModelUI model = _dataGridView.Rows[rowIndex].DataBoundItem as SmartControlModelUI;
			if (model == null)
			{
				return;
			}

			try
			{
				model.Valid();

				Guid id = SmartControlViewModel.Instance.AddNew(model);
				Notification.Success(StringResources.Find("ADD_SMART_CONTROL_SUCCESSFUL", model.Name), 5000);

				// The new Id is written into the rebuilt list that becomes the DataSource, not
				// into model.
				List<SmartControlModelUI> models = JsonConvert2.DeserializeObject<List<SmartControlModelUI>>(JsonConvert2.SerializeObject(_dataGridView.DataSource as List<SmartControlModelUI>));
				models[rowIndex].Action.ActionButton = 4;
				models[rowIndex].Id = id;
				models[rowIndex].Action.RowId = id.ToString();

				_dataGridView.DataSource = models;
				_dataGridView.Rows[rowIndex].Selected = true;
			}
			catch (Exception ex)
			{
				CustomMessageBox.Error(ex);
			}
		}

		/// <summary>
		/// A row with no Id and a blank name is dropped from the grid without asking. Any other row
		/// is removed only after the user confirms, first through the view model and then from the
		/// grid.
		/// </summary>
		private void HandleRemoveSmartControl(int rowIndex)
		{
			SmartControlModelUI model = _dataGridView.Rows[rowIndex].DataBoundItem as SmartControlModelUI;
			if (model == null)
			{
				return;
			}

			if (model.Id == Guid.Empty && string.IsNullOrWhiteSpace(model.Name))
			{
				RemoveSmartControlUI(rowIndex);
				return;
			}

			if (CustomMessageBox.ConfirmYesNoStringFormat(StringResources.Find("DELETE_SMART_CONTROL_CONFIRM"), model.Name))
			{
				SmartControlViewModel.Instance.Remove(model.Id);
				RemoveSmartControlUI(rowIndex);
			}
		}

		/// <summary>
		/// Rebuilds the list without the row and renumbers each Action.Index from 1; removing the
		/// first of three rows leaves indexes 1 and 2. Any exception is caught and ignored.
		/// </summary>
		private void RemoveSmartControlUI(int rowIndex)
		{
			try
			{
				List<SmartControlModelUI> models = JsonConvert2.DeserializeObject<List<SmartControlModelUI>>(JsonConvert2.SerializeObject(_dataGridView.DataSource as List<SmartControlModelUI>));
				models.RemoveAt(rowIndex);

				for (int i = 0; i < models.Count; i++)
				{
					models[i].Action.Index = i + 1;
				}

				_dataGridView.DataSource = models;
			}
			catch
			{
			}
		}

		#region //////////////////// IDialogContentUserControl interface ////////////////////

		public string DialogTitle => StringResources.Find("SMART_CONTROL_LIST");

		/// <summary>
		/// The dialog size is fixed at 1280 by 740, independent of the language.
		/// </summary>
		public int DialogWidth => 1280;

		public int DialogHeight => 740;

		public IDialog Dialog
		{
			get { return _dialog; }
			set { _dialog = value; }
		}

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

		/// <summary>
		/// This is the only dialog callback that does work: it builds the grid and runs the first
		/// search.
		/// </summary>
		public void FormOpening()
		{
			InitializeAll();
		}

		public UserControl GetSelfControl()
		{
			return this;
		}

		/// <summary>
		/// Both IsCancel and SaveClicked return true without checks. Rows are saved one at a time
		/// through the action links.
		/// </summary>
		public bool IsCancel()
		{
			return true;
		}

		public bool SaveClicked()
		{
			return true;
		}
		#endregion

		#region //////////////////// DataGridViewRow Evnet handler ////////////////////

		/// <summary>
		/// Appends an empty model whose action index is count+1 (4 when three rows exist) and whose
		/// action value is 516, then rebinds. It selects the new row's name cell (column 1) and
		/// starts editing. Its Id is Guid.Empty, so CellValueChanged sends no update until Save
		/// assigns an Id.
		/// </summary>
		private void addNewButton_Click(object sender, EventArgs e)
		{
			List<SmartControlModelUI> models = JsonConvert2.DeserializeObject<List<SmartControlModelUI>>(JsonConvert2.SerializeObject(_dataGridView.DataSource as List<SmartControlModelUI>));
			SmartControlModelUI model = new SmartControlModelUI();

			// Add New Smart Control row, must be added Enabled Action Items
			model.Action = new DataGridViewMultiLinkCell.ActionColumnValue(models.Count + 1);
			model.Action.ActionButton = 516;
			models.Add(model);

			_dataGridView.DataSource = models;

			// Add New Smart Control and auto select cell and to beginediable
			_dataGridView.Rows[models.Count - 1].Cells[1].Selected = true;
			_dataGridView.BeginEdit(true);
		}

		/// <summary>
		/// Acts only on left clicks in column 0 of a data row. The link used is the one the hover
		/// logic marked, so a click does something only after CellMouseMove has set IsMouseEnter.
		/// </summary>
		private void _historiesDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex == 0 && e.RowIndex != -1 && e.Button == MouseButtons.Left)
			{
				DataGridViewMultiLinkCell cell = _dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
				if (cell != null && cell.Value is ActionColumnValue)
				{
					_dataGridView.PointToClient(Cursor.Position);

					if (cell.IsMouseEnter)
					{
						DG_ACTION_TYPE_ENUM pre = cell.GetMouseEnterControl();
						switch (pre)
						{
							case DG_ACTION_TYPE_ENUM.REMOVE:
								HandleRemoveSmartControl(cell.RowIndex);
								break;
							case DG_ACTION_TYPE_ENUM.SAVE:
								HandleSaveSmartControl(cell.RowIndex);
								break;
							default:
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the hover state and repaints, so a highlighted link doesn't stay lit once the
		/// pointer leaves the cell.
		/// </summary>
		private void _historiesDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 0 && e.RowIndex != -1)
			{
				DataGridViewMultiLinkCell cell = _dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
				if (cell != null && cell.IsMouseEnter)
				{
					cell.ResetMouseOver();
					_dataGridView.InvalidateCell(cell);
				}
			}
		}

		private void _historiesDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex == 0 && e.RowIndex != -1)
			{
				DataGridViewMultiLinkCell cell = _dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
				if (cell != null)
				{
					// Converts the cursor's screen position into grid coordinates for the cell's
					// hit test.
					Point position = _dataGridView.PointToClient(Cursor.Position);

					DataGridViewMultiLinkCell.MOUSE_OVER_TYPE type = cell.GetMouseOverType(position, e.RowIndex);

					// The cell repaints only when the hover state flips. Entering a link sets
					// IsMouseEnter and invalidates once; further moves over it change nothing.
					switch (type)
					{
						case DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.IMAGE_ENTER:
							if (!cell.IsMouseEnter)
							{
								cell.IsMouseEnter = true;
								_dataGridView.InvalidateCell(cell);
							}
							break;
						case DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.NONE:
							if (cell.IsMouseEnter)
							{
								cell.ResetMouseOver();
								_dataGridView.InvalidateCell(cell);
							}
							break;
					}
				}
			}
		}

		private void _dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void _dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Because this event has a handler, the grid does not show its default error dialog
			// for values it can't format or parse. The handler also sets Cancel to true.
			e.Cancel = true;
		}

		private void _dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
		}

		private void _dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Acts on data columns only (index above 0) of rows that have been saved (non-empty
			// Id). New rows are left alone until Save gives them an Id.
			if (e.RowIndex > -1 && e.ColumnIndex > 0)
			{
				SmartControlModelUI model = _dataGridView.Rows[e.RowIndex].DataBoundItem as SmartControlModelUI;
				if (model == null || model.Id == Guid.Empty)
				{
					return;
				}

				var cell = _dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
				try
				{
					string propertyName = cell?.OwningColumn?.DataPropertyName;
					// Valid checks only the edited property. On failure the message goes into the
					// cell's ErrorText and no update is sent; on success the error is cleared and
					// the whole model goes to Update.
					model.Valid(propertyName);
					cell.ErrorText = null;
				}
				catch (Exception ex)
				{
					cell.ErrorText = ex.Message;
					return;
				}

				SmartControlViewModel.Instance.Update(model);
			}
		}

		#endregion

		private void searchButton_Click(object sender, EventArgs e)
		{
			// Re-runs the query with the current filter values and replaces the grid's data source
			// with the result.
			SearchData();
		}
	}
}
