/*
 * A node of the hierarchy holding display data, a child list, search text and flags for
 * visibility, expansion and selection. The setters of Text, Description, Icon, DisconnectIcon and
 * IconText, along with AddSubItem and RemoveSubItem, call the one callback set by
 * SetOnItemChanged, which HierarchyControl wires to its repaint and height report. Rect and
 * ArrowRect are written by the control while painting and read by its hit tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
	public class HierarchyItem
	{		
		public Int32 Type { get; set; } = -1;

		public String Text
		{
			get { return _text; }
			set
			{
				_text = value;				
				UpdateWhenItemChanged();
			}
		}

		/// <summary>
		/// With no explicit value, the search text is derived from Text on every read; an explicit
		/// null is returned as it is.
		/// </summary>
		public String SearchText
		{
			get
			{
				if (_searchText == String.Empty && _text != String.Empty)
				{
					return Common.Helpers.StringHelper.ToSearchText(_text, true);
				}
				else
					return _searchText;
			}
			set
			{
				this._searchText = value;
			}
		}

		public String Description
		{
			get { return _description; }
			set
			{
				_description = value;
				UpdateWhenItemChanged();
			}
		}

		public Image Icon
		{
			get { return _icon; }
			set
			{
				_icon = value;
				UpdateWhenItemChanged();
			}
		}

		public Image DisconnectIcon
		{
			get { return _disConnectIcon; }
			set
			{
				_disConnectIcon = value;
				UpdateWhenItemChanged();
			}
		}
		
		public Rectangle? Rect { get; set; }
		public Rectangle? ArrowRect { get; set; }

		public object Tag { get; set; }
		public Action<HierarchyItem> ItemSelected;

		public Boolean AllowSearch { get; set; } = true;
		
		public Boolean Visible { get; set; } = true;
		/// <summary>
		/// New items start collapsed. These flags and IsSelected run no callback, so code that sets
		/// them must repaint.
		/// </summary>
		public Boolean IsCollapse { get; set; } = true;		

		public HierarchyItem(Action<HierarchyItem> ItemSelected)
		{
			this.ItemSelected = ItemSelected;
		}

		public HierarchyItem()
		{
		}

		public void AddSubItem(HierarchyItem item)
		{
			_subItems.Add(item);
			UpdateWhenItemChanged();
		}

		public void RemoveSubItem(HierarchyItem item)
		{
			_subItems.Remove(item);
			UpdateWhenItemChanged();
		}

		/// <summary>
		/// Returns the live list; the control removes children through it directly.
		/// </summary>
		public List<HierarchyItem> GetSubItems()
		{
			return _subItems;
		}

		private void UpdateWhenItemChanged()
		{
			if (OnItemChanged != null)
				OnItemChanged();
		}
		
		public String IconText
		{
			get { return _iconText; }
			set
			{
				// Notifies only on an actual change.
				if (value != _iconText)
				{
					_iconText = value;
					UpdateWhenItemChanged();
				}
			}
		}

		public bool IsSelected { get; set; }

		private List<HierarchyItem> _subItems = new List<HierarchyItem>();
		private string _text = string.Empty;
		private string _searchText = string.Empty;
		private string _description;
		private Image _icon;
		private Image _disConnectIcon;
		private String _iconText;
		private Action OnItemChanged;

		/// <summary>
		/// Replaces any earlier callback. AddSubItem does not pass it on to the child.
		/// </summary>
		public void SetOnItemChanged(Action OnItemChanged)
		{
			this.OnItemChanged = OnItemChanged;
		}
	}
}
