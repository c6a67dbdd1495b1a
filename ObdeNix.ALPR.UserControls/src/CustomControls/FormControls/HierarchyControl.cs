/*
 * Draws a tree of HierarchyItem rows in a double-buffered panel and turns mouse input into
 * selection, expand/collapse, context-menu and drag events. Painting walks the visible, expanded
 * part of the tree and stores each row's Rect and ArrowRect on the item, and every hit test reads
 * those rectangles, so clicks are matched against the last painted layout. Changes to the tree or
 * to an item go through UpdateWhenItemChanged, which repaints and then raises ContentChanged with
 * the total row height so a host can size the panel. Searching hides rows without the key, reveals
 * the ancestors of matching rows and may move the selection. A lock object guards the root list
 * during painting, clicks and several edits.
 */
using ObdeNix.Common.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Styles;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
	public class HierarchyControl : Panel
	{
		/// <summary>
		/// The int argument is GetHeight(): the summed height of the shown rows plus 10.
		/// </summary>
		public event EventHandler<int> ContentChanged;
		public event EventHandler SelectionChanged;
		/// <summary>
		/// Raised when the right button is released over an item and a handler exists; the sender
		/// is the item, not the control.
		/// </summary>
		public event EventHandler<MouseEventArgs> ShowContextMenuStrip;
		/// <summary>
		/// Raised once per press, when the pointer leaves a 30 by 30 square around the press point;
		/// the sender is the control.
		/// </summary>
		public event EventHandler<HierarchyItemDragEventArgs> ItemDrag;
		/// <summary>
		/// A left double-click on an item; the sender is the HierarchyItem.
		/// </summary>
		public event EventHandler<MouseEventArgs> ItemDblClick;

		/// <summary>
		/// Both icons are read from the current style when the control is built, so later style
		/// changes do not update them.
		/// </summary>
		public Image CollapseIcon { get; private set; } = StyleManager.CurrentStyle.CollapseHierarchyIcon;
		public Image ExpandIcon { get; private set; } = StyleManager.CurrentStyle.ExpandHierarchyIcon;
		/// <summary>
		/// Height in pixels of every row; hit rectangles, drawing and GetHeight all use it.
		/// </summary>
		public int ItemHeight { get; set; } = 30;
		public Int32 IconSize { get; set; } = 16;
		public List<HierarchyItem> Items { get { return _items; } }
		public HierarchyItem SelectedItem { get; private set; }
		/// <summary>
		/// The row last right-clicked while a context-menu handler was attached. It gets its own
		/// background unless it is also selected, and any left-button selection clears it.
		/// </summary>
		public HierarchyItem SelectedRightItem { get; private set; }
		

		/// <summary>
		/// Sized at 80% of the control font at construction, for the short text drawn in place of
		/// an icon.
		/// </summary>
		private Font IconTextFont;

		private Point _mouseDownPos;
		/// <summary>
		/// Set once ItemDrag has fired for the current press, so further moves do not raise it
		/// again.
		/// </summary>
		private bool isRaiseDragEvent;				
		/// <summary>
		/// Held while painting, handling clicks, adding items and reading height or expand state,
		/// so the root list and selection flags are not changed mid-walk.
		/// </summary>
		private Object lockCS = new object();
		private List<HierarchyItem> _items = new List<HierarchyItem>();
		private Boolean _hideCollapseIcon = false;
		/// <summary>
		/// When true, no column is reserved for the expand arrow; arrows of items with children are
		/// still drawn at the row's left offset.
		/// </summary>
		public Boolean HideCollapseIcon { get { return _hideCollapseIcon; } set { _hideCollapseIcon = value; Invalidate(); } }
		private StringFormat _textAlign = new StringFormat();
		private StringFormat _iconTextAlign = new StringFormat();		
		private Int32 _descriptWidth = 0;
		/// <summary>
		/// Width reserved at the right for descriptions; 0 makes each row measure its own
		/// description text.
		/// </summary>
		public Int32 DescriptionWidth { get { return _descriptWidth; } set { _descriptWidth = value; Invalidate(); } }
		/// <summary>
		/// The trimmed key as last passed to SearchData.
		/// </summary>
		private String _searchKey = null;
		/// <summary>
		/// Normalized form of the key last applied to the tree; matching compares each item's
		/// SearchText with this value.
		/// </summary>
		private String _oldSearchKey = null;

		/// <summary>
		/// Built on a left press over an item, and completed with the position and move event once
		/// the drag starts.
		/// </summary>
		private HierarchyItemDragEventArgs itemDragEventArgs;

		public HierarchyControl()
		{ 
			InitializeAll();
			// User paint with double buffering, since OnPaint draws every row itself.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
		
		public HierarchyControl(IContainer container)
		{			
			// Registers with a designer container so the control is disposed with it.
			container.Add(this);
			InitializeAll();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		private void InitializeAll()
		{			
			_textAlign.LineAlignment = StringAlignment.Center;
			_textAlign.Trimming = StringTrimming.EllipsisCharacter;
			_iconTextAlign.LineAlignment = StringAlignment.Center;
			_iconTextAlign.Alignment = StringAlignment.Center;
			IconTextFont = new Font(Font.FontFamily.Name, Font.Size * 0.8f);
			// MouseMove and MouseUp are not hooked here; they are attached only while a press is
			// being tracked.
			this.MouseClick += HierarchyControl_MouseClick;
			this.MouseDoubleClick += HierarchyControl_MouseDoubleClick;
			this.MouseDown += HierarchyControl_MouseDown;			
			// Rows span the full width and descriptions align to the right edge, so a resize needs
			// a redraw.
			this.Resize += HierarchyControl_Resize;
		}

		private void HierarchyControl_Resize(Object sender, EventArgs e)
		{			
			Invalidate();
		}

		private void HierarchyControl_MouseDown(Object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Tracking starts only if ItemDrag already has a handler at the moment of the
				// press.
				HierarchyItem item = FindItemByPoint(e.Location, _items, false);			
				if (item != null && ItemDrag != null)
				{	
					itemDragEventArgs = new HierarchyItemDragEventArgs(MouseButtons.Left, item);
					_mouseDownPos = e.Location;					
					isRaiseDragEvent = false;
					
					// These handlers are added per press and removed in OnMouseUpProc, either on
					// release or on a move with no button held.
					this.MouseMove += HierarchyControl_MouseMove;
					this.MouseUp += HierarchyControl_MouseUp;
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// A right press only needs the release, where the context menu is raised.
				this.MouseUp += HierarchyControl_MouseUp;
			}
		}

		private void OnMouseUpProc()
		{
			MouseMove -= HierarchyControl_MouseMove;
			MouseUp -= HierarchyControl_MouseUp;
		}

		private void HierarchyControl_MouseUp(Object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Detaches itself first, so one right press yields at most one context-menu event.
				this.MouseUp -= HierarchyControl_MouseUp;
				HierarchyItem i = FindItemByPoint(e.Location, _items, false);
				if (i != null && ShowContextMenuStrip != null)
				{
					ShowContextMenuStrip(i, e);
					this.SelectedRightItem = i;

					Invalidate();
				}
			}
			else
			{
				OnMouseUpProc();
			}			
		}

		private bool IsMove(Point pos)
		{
			// Example: a press at (100, 50) gives a square covering X 85 to 114 and Y 35 to 64; a
			// move to (115, 50) lies outside it and counts as a drag.
			Rectangle sensorRect = new Rectangle(_mouseDownPos.X - 15, _mouseDownPos.Y - 15, 30, 30);
			if (sensorRect.Contains(pos))
				return false;
			return true;
		}

		private void HierarchyControl_MouseMove(Object sender, MouseEventArgs e)
		{
			// A move with no button held means the release happened where this control did not see
			// it, so tracking ends here.
			if (e.Button == MouseButtons.None)
			{
				OnMouseUpProc();
				return;
			}

			if (!isRaiseDragEvent && IsMove(e.Location))
			{																
				isRaiseDragEvent = true;
				// Screen coordinates, unlike e.Location, which is relative to the control.
				itemDragEventArgs.Location = Cursor.Position;				
				itemDragEventArgs.MouseEvent = e;
				ItemDrag(this, itemDragEventArgs);				
			}
		}

		/// <summary>
		/// Returns the first visible item in pre-order whose painted Rect contains the point, or
		/// whose ArrowRect does when isCheckArrow is set. It descends only into expanded children,
		/// and isCollapse stops a subtree whose parent is collapsed, because those rows were not
		/// laid out in the last paint.
		/// </summary>
		private HierarchyItem FindItemByPoint(Point point, List<HierarchyItem> items, Boolean isCollapse, Boolean isCheckArrow = false)
		{
			if (items.Count == 0 | isCollapse) return null;

			foreach (HierarchyItem i in items)
			{
				if (i.Visible)
				{
					if (isCheckArrow)
					{
						// ArrowRect is null for items without children, so they never match an
						// arrow test.
						if (i.ArrowRect != null && i.ArrowRect.Value.Contains(point)) return i;
					}						
					else
					{
						if (i.Rect != null && i.Rect.Value.Contains(point)) return i;
					}						

					// Children of a hidden item are not searched either.
					HierarchyItem item = FindItemByPoint(point, i.GetSubItems(), i.IsCollapse, isCheckArrow);

					if (item != null)
						return item;
					else
						continue;
				}				
			}
			return null;
		}

		private void OnSelectionChanged()
		{
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		private void HierarchyControl_MouseDoubleClick(Object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;

			HierarchyItem item;
			lock (lockCS)
			{
				item = FindItemByPoint(e.Location, _items, false);
				if (item != null)
				{
					// SelectionChanged fires only when the item was not already selected.
					Boolean isChanged = !(item.IsSelected);

					if (SelectedItem != null)
						SelectedItem.IsSelected = false;
					item.IsSelected = true;

					// A leaf is only selected, since it has nothing to toggle.
					if (item.GetSubItems().Count > 0)
						item.IsCollapse = !item.IsCollapse;

					SelectedItem = item;
					SelectedRightItem = null;
					
					UpdateWhenItemChanged();

					if(isChanged)
						OnSelectionChanged();
				}	
			}

			// Raised outside the lock, since a handler may open a dialog.
			if (item != null)
				ItemDblClick?.Invoke(item, e);
		}

		/// <summary>
		/// The arrow is tested first, so a click on it toggles expansion as well as selecting; a
		/// click elsewhere on the row only selects.
		/// </summary>
		private void HierarchyControl_MouseClick(Object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;
			// Takes keyboard focus on any left click, even one below the rows.
			Focus();
			lock (lockCS)
			{
				//	Open/Close
				HierarchyItem item = FindItemByPoint(e.Location, _items, false, true);
				if (item != null)
				{
					Boolean isChanged = !(item.IsSelected);

					if (SelectedItem != null)
						SelectedItem.IsSelected = false;
					item.IsSelected = true;
					SelectedItem = item;
					SelectedItem.IsCollapse = !SelectedItem.IsCollapse;						
					SelectedRightItem = null;										
					UpdateWhenItemChanged();					

					if (isChanged)
						OnSelectionChanged();

					return;
				}				

				//	Select
				item = FindItemByPoint(e.Location, _items, false);
				if (item != null)
				{
					Boolean isChanged = !(item.IsSelected);

					if (SelectedItem != null)
						SelectedItem.IsSelected = false;
					item.IsSelected = true;					
					SelectedItem = item;
					SelectedRightItem = null;
					UpdateWhenItemChanged();					

					if (isChanged)
						OnSelectionChanged();

					return;
				}
			}
		}

		/// <summary>
		/// Gives the item this control's change callback, so its property setters repaint and
		/// report height; the root is appended under the lock.
		/// </summary>
		public void AddItem(HierarchyItem item)
		{
			item.SetOnItemChanged(UpdateWhenItemChanged);

			lock (lockCS)
			{
				_items.Add(item);
			}
			UpdateWhenItemChanged();
		}

		/// <summary>
		/// Inserts under parentItem only when that exact instance is in the tree; otherwise nothing
		/// is added and no event fires, though the item keeps the callback.
		/// </summary>
		public void AddItem(HierarchyItem item, HierarchyItem parentItem)
		{
			item.SetOnItemChanged(UpdateWhenItemChanged);

			lock (lockCS)
			{
				HierarchyItem parent = SearchItem(_items, parentItem);
				if (parent != null)
				{
					parent.AddSubItem(item);
					UpdateWhenItemChanged();
				}							
			}			
		}

		/// <summary>
		/// The parent is found by the string form of its tag, taking the first match in pre-order.
		/// </summary>
		public void AddItem(HierarchyItem item, Object parentTag)
		{
			item.SetOnItemChanged(UpdateWhenItemChanged);

			lock (lockCS)
			{
				HierarchyItem parentItem = SearchItemByTag(_items, parentTag);
				if (parentItem != null)
				{
					parentItem.AddSubItem(item);
					UpdateWhenItemChanged();
				}
			}
		}

		public void RemoveItem(HierarchyItem item)
		{	
			Boolean isCurrentSelectedItem = (this.SelectedItem == item);			

			// A null parent means either a root item or an item not in the tree, and the root-list
			// removal covers both.
			HierarchyItem parent = SearchParentItem(null, _items, item);
			if (parent != null)
			{
				// Removes from the list directly, without RemoveSubItem and the parent's callback;
				// the redraw below covers it.
				parent.GetSubItems().Remove(item);
			}				
			else
				_items.Remove(item);

			UpdateWhenItemChanged();
			if (isCurrentSelectedItem)
				OnSelectionChanged();
			
		}

		public void RemoveItem(Object tag)
		{
			HierarchyItem item = FindHierarchyItemByTag(tag);
			if (item == null)
				return;
			RemoveItem(item);
		}

		/// <summary>
		/// Collects the tags of all expanded items that have a tag, in pre-order, including items
		/// under collapsed parents. It pairs with SetExpanedItems to restore state.
		/// </summary>
		public List<Object> GetExpanedItems()
		{			
			List<Object> expList = new List<object>();

			GetExpanedItemList(_items, expList);
			
			return expList;
		}

		/// <summary>
		/// Expands the items whose tag's string form is in the list and collapses all others,
		/// untagged ones included. It neither repaints nor raises events.
		/// </summary>
		public void SetExpanedItems(List<Object> expandList)
		{
			SetExpanedItemList(_items, expandList);
		}

		private void GetExpanedItemList(List<HierarchyItem> items, List<Object> expandList)
		{
			if (items.Count == 0) return;

			foreach (HierarchyItem i in items)
			{
				if (i.Tag != null && i.IsCollapse == false)
					expandList.Add(i.Tag);
				GetExpanedItemList(i.GetSubItems(), expandList);
			}
		}

		private void SetExpanedItemList(List<HierarchyItem> items, List<Object> expandList)
		{
			if (items.Count == 0) return;
			foreach (HierarchyItem i in items)
			{
				if (i.Tag != null && expandList.Find(x => x.ToString() == i.Tag.ToString()) != null)
					i.IsCollapse = false;
				else
					i.IsCollapse = true;

				SetExpanedItemList(i.GetSubItems(), expandList);
			}
		}
				

		/// <summary>
		/// Removes all roots and clears SelectedItem. SelectedRightItem and the search keys are
		/// left unchanged, and ContentChanged is not raised.
		/// </summary>
		public void ClearAll()
		{
			lock (lockCS)
			{
				_items.Clear();
			}
			SelectedItem = null;
			Invalidate();
		}

		/// <summary>
		/// Returns early when the key equals the stored trimmed key. Otherwise it reapplies
		/// visibility and selection, then repaints and reports height. defaultItemType picks the
		/// fallback selection when the selected row becomes hidden.
		/// </summary>
		public void SearchData(String searchKey, int defaultItemType = -1)
		{	
			if (_searchKey == searchKey) return;
					
			_searchKey = searchKey.Trim();

			UpdateDisplayItems(defaultItemType);

			UpdateWhenItemChanged();
		}

		public void ClearSearch()
		{
			// Forgets only the raw key; the tree keeps its filtered state until SearchData runs
			// again.
			if (string.IsNullOrWhiteSpace(_searchKey)) return;
			this._searchKey = null;
		}

		private void UpdateDisplayItems(int defaultItemType)
		{
			// An empty or null key means no search, which brings back all rows.
			Boolean isSearching = !String.IsNullOrEmpty(_searchKey);
			String s = isSearching ? StringHelper.ToSearchText(_searchKey, true) : null;

			// Raw keys that differ but normalize to the same text do not walk the tree again.
			if (_oldSearchKey == s) return;
			_oldSearchKey = s;
			HierarchyItem foundItem = null;
			UpdateDisplayItems(_items, null, isSearching, ref foundItem);

			// An item whose SearchText equals the key exactly takes the selection. Failing that, a
			// hidden selection moves to the first item of defaultItemType, and a collapsed
			// selection is expanded.
			if(foundItem != null)
			{
				SetSelectedItem(foundItem);
				return;
			}
			else if(SelectedItem != null && (SelectedItem.Visible == false))
			{
				HierarchyItem firstItem = GetFirstItemByType(defaultItemType);
				if(firstItem != null)
				{
					SetSelectedItem(firstItem);
					return;
				}
			}
			else if(SelectedItem != null && SelectedItem.IsCollapse == true)
			{
				Expand(SelectedItem);
			}
		}

		/// <summary>
		/// Visits every item in pre-order. While searching, non-root items are expanded, items
		/// without the key are hidden, and each match shows and expands all its ancestors. Without
		/// a search every item becomes visible again and non-root items collapse, while roots keep
		/// their state.
		/// </summary>
		private void UpdateDisplayItems(List<HierarchyItem> items, HierarchyItem parentItem, Boolean isSearching, ref HierarchyItem foundItem)
		{
			if (items.Count == 0) return;

			foreach (HierarchyItem i in items)
			{
				i.Visible = true;
				if (isSearching)
				{
					if (parentItem != null)
					 	i.IsCollapse = false;
					if (!IsContainsSearchKey(i))
					{
						i.Visible = false;
					}
					else
					{
						// Later matches overwrite earlier ones, so the last exact match in
						// pre-order is the one selected.
						if (i.SearchText == _oldSearchKey)
						{
							foundItem = i;
						}											
						//	Update parent's status
						HierarchyItem p = parentItem;
						while (p != null)
						{
							p.Visible = true;
							p.IsCollapse = false;

							// Each step up runs a new search from the roots.
							p = SearchParentItem(null, _items, p);
						}
					}
				}
				else
				{
					if(parentItem != null)
					  i.IsCollapse = true;
				}
				UpdateDisplayItems(i.GetSubItems(), i, isSearching, ref foundItem);
			}
		}

		private HierarchyItem GetFirstItemByType(int type)
		{
			return GetFirstItemByType(_items, type);
		}

		/// <summary>
		/// Pre-order search that ignores visibility, so it can return a hidden item.
		/// </summary>
		private HierarchyItem GetFirstItemByType(List<HierarchyItem> items, int type)
		{
			if (items.Count == 0)
				return null;
			foreach (var i in items)
			{
				if (i.Type == type)
					return i;

				var found = GetFirstItemByType(i.GetSubItems(), type);
				if (found != null)
					return found;
			}
			return null;
		}

		private Boolean IsContainsSearchKey(HierarchyItem i)
		{
			// Items that opt out of search always stay visible.
			if (i.AllowSearch == false) return true;
			// String.Contains is ordinal, so matching is case-sensitive on the normalized text.
			return i.SearchText.Contains(_oldSearchKey);
		}			

		/// <summary>
		/// Returns true when expandItem lies in the subtree. Ancestors are appended while
		/// unwinding, nearest parent first.
		/// </summary>
		private bool ExpandProc(List<HierarchyItem> items, ref List<HierarchyItem> parentList, HierarchyItem expandItem)
		{
			if (items.Count == 0) return false;

			foreach (HierarchyItem i in items)			
			{
				if (i == expandItem)
					return true;
				if(ExpandProc(i.GetSubItems(), ref parentList, expandItem))
				{
					parentList.Add(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Does nothing when the item is already expanded, even if an ancestor is collapsed. A root
		/// item is expanded itself. For a nested item only its ancestors are expanded, which brings
		/// its row into view while its own state stays as it was.
		/// </summary>
		public void Expand(HierarchyItem expandItem)
		{
			if (expandItem.IsCollapse == false) return;

			foreach(HierarchyItem i in _items)
			{
				if(i == expandItem)
				{
					if (i.IsCollapse == true)
					{
						i.IsCollapse = false;
						UpdateWhenItemChanged();
					}
					return;
				}
			}

			List<HierarchyItem> parentList = new List<HierarchyItem>();

			if (ExpandProc(_items, ref parentList, expandItem))
			{
				foreach (var i in parentList)
					i.IsCollapse = false;

				if(parentList.Count > 0)
					UpdateWhenItemChanged();
			}
		}

		public void Expand(Object tag)
		{			
			HierarchyItem found = SearchItemByTag(_items, tag);
			if (found != null)
				Expand(found);
		}

		/// <summary>
		/// Accepts null to clear the selection. Any change repaints and raises SelectionChanged,
		/// but not ContentChanged, and SelectedRightItem stays as it is.
		/// </summary>
		public void SetSelectedItem(HierarchyItem item)
		{
			if (item == SelectedItem) return;

			if (SelectedItem != null)
				SelectedItem.IsSelected = false;

			SelectedItem = item;

			if(SelectedItem != null)
				SelectedItem.IsSelected = true;

			Invalidate();
			OnSelectionChanged();
		}

		public void SetSelectedItem(Object tag)
		{
			HierarchyItem item = FindHierarchyItemByTag(tag);
			if (item == null) return;
			SetSelectedItem(item);
		}

		/// <summary>
		/// Works like SetSelectedItem for a tag but raises no event; an unknown tag changes
		/// nothing.
		/// </summary>
		public void SetSelectedItemWithoutRaiseEvent(Object tag)
		{
			HierarchyItem item = FindHierarchyItemByTag(tag);
			if (item == null) return;
			if (item == SelectedItem) return;

			if (SelectedItem != null)
				SelectedItem.IsSelected = false;

			SelectedItem = item;
			SelectedItem.IsSelected = true;

			Invalidate();
		}

		/// <summary>
		/// Selects the first root even when it is hidden.
		/// </summary>
		public void SelectFirst()
		{
			if (_items.Count > 0)
			{
				SetSelectedItem(_items[0]);
			}
		}

		/// <summary>
		/// Maps each tag to true when its item is expanded.
		/// </summary>
		public Dictionary<Object, Boolean> GetExpandStatus()
		{
			lock (lockCS)
			{
				Dictionary<Object, Boolean> expandStatusDict = new Dictionary<object, bool>();
				GetExpandStatusProc(_items, ref expandStatusDict);
				return expandStatusDict;
			}
		}

		private void GetExpandStatusProc(List<HierarchyItem> items, ref Dictionary<Object, Boolean> expandStatusDict)
		{
			if (items.Count == 0) return;

			foreach(HierarchyItem i in items)
			{
				// Duplicate tags keep only the first item's state in pre-order; an item without a
				// tag is skipped, as a dictionary takes no null key.
				if (i.Tag != null && expandStatusDict.ContainsKey(i.Tag) == false)
					expandStatusDict.Add(i.Tag, !i.IsCollapse);

				GetExpandStatusProc(i.GetSubItems(), ref expandStatusDict);
			}
		}

		/// <summary>
		/// Only the exact instance in this tree is updated. The Text setter also runs the item's
		/// change callback.
		/// </summary>
		public void UpdateItemText(HierarchyItem searchItem, String text)
		{
			HierarchyItem updateItem = SearchItem(_items, searchItem);
			if (updateItem != null)
			{
				updateItem.Text = text;
				Invalidate();
			}				
		}

		/// <summary>
		/// The second lookup only confirms the instance found by tag.
		/// </summary>
		public void UpdateItemTextByTag(Object tag, String text)
		{
			HierarchyItem searchItem = FindHierarchyItemByTag(tag);
			if (searchItem == null) return;

			HierarchyItem updateItem = SearchItem(_items, searchItem);
			if (updateItem != null)
			{
				updateItem.Text = text;
				Invalidate();
			}
		}

		public void UpdateIconTextByTag(Object tag, String iconText)
		{
			HierarchyItem searchItem = FindHierarchyItemByTag(tag);
			if (searchItem == null) return;

			HierarchyItem updateItem = SearchItem(_items, searchItem);
			if (updateItem != null)
			{
				updateItem.IconText = iconText;
				Invalidate();
			}
		}

		public void UpdateItemIcon(HierarchyItem searchItem, Image icon)
		{
			HierarchyItem updateItem = SearchItem(_items, searchItem);
			if (updateItem != null)
			{
				updateItem.Icon = icon;
				Invalidate();
			}
		}

		public void UpdateItemIcon(Object tag, Image icon)
		{
			HierarchyItem searchItem = FindHierarchyItemByTag(tag);
			if (searchItem == null) return;

			HierarchyItem updateItem = SearchItem(_items, searchItem);
			if (updateItem != null)
			{
				updateItem.Icon = icon;
				Invalidate();
			}
		}

		/// <summary>
		/// Returns the parent of searchItem, found by reference; null covers both a root item and
		/// an item not in the tree.
		/// </summary>
		private HierarchyItem SearchParentItem(HierarchyItem parentItem, List<HierarchyItem> items, HierarchyItem searchItem)
		{
			if (items.Count == 0) return null;
			
			foreach (HierarchyItem i in items)
			{
				if (i == searchItem)
					return parentItem;
				else
				{
					HierarchyItem found = SearchParentItem(i, i.GetSubItems(), searchItem);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		private HierarchyItem SearchItem(List<HierarchyItem> items, HierarchyItem searchItem)
		{			
			if (items.Count == 0) return null;

			foreach(HierarchyItem i in items)
			{
				if (i == searchItem)
					return i;
				else
				{
					HierarchyItem found = SearchItem(i.GetSubItems(), searchItem);
					if (found != null)
						return found;
				}

			}
			return null;
		}

		/// <summary>
		/// Tags match by ToString, so different objects with equal text count as equal. parentTag
		/// must not be null once any item has a tag.
		/// </summary>
		private HierarchyItem SearchItemByTag(List<HierarchyItem> items, Object parentTag)
		{
			if (items.Count == 0) return null;

			foreach (HierarchyItem i in items)
			{
				if (i.Tag != null && i.Tag.ToString() == parentTag.ToString())
					return i;

				HierarchyItem found = SearchItemByTag(i.GetSubItems(), parentTag);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Returns the root whose subtree holds the item, or null when the item is not in the tree.
		/// </summary>
		public HierarchyItem GetRootOfItem(HierarchyItem searchItem)
		{
			lock (lockCS)
			{
				foreach (HierarchyItem i in _items)
				{
					if (i == searchItem)
						return i;
					else if (SearchItem(i.GetSubItems(), searchItem) != null)
						return i;
				}
				return null;
			}

		}

		public HierarchyItem FindHierarchyItemByTag(Object tag)
		{
			return SearchItemByTag(_items, tag);
		}

		/// <summary>
		/// Repaints now and queues ContentChanged through BeginInvoke, so its handlers run after
		/// the current call returns to the message loop.
		/// </summary>
		private void UpdateWhenItemChanged()
		{
			Invalidate();
			
			// BeginInvoke throws while the control has no window handle; the catch drops that, so
			// changes made then raise no ContentChanged.
			try
			{
				BeginInvoke(new Action(() => {					
					ContentChanged?.Invoke(this, GetHeight());	
					 }));				
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Roots start at the top-left padding, and RenderItem advances startY one row at a time.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			lock (lockCS)
			{
				int startY = this.Padding.Top;
				foreach (HierarchyItem i in _items)
				{
					int itemX = this.Padding.Left;
					RenderItem(e, i, itemX, ref startY);
				}
			}

		}

		/// <summary>
		/// Draws one row and, when it is expanded, its children, moving y down by ItemHeight for
		/// each drawn row. Hidden rows and their subtrees take no space and keep their old
		/// rectangles.
		/// </summary>
		private void RenderItem(PaintEventArgs e, HierarchyItem item, int x, ref Int32 y)
		{
			if (!item.Visible) return;

			// The hit rectangle spans the full control width, whatever the indent.
			item.Rect = new Rectangle(0, y, this.Width, ItemHeight);

			if (item.IsSelected)
			{				
				// The selection background takes precedence over the right-click background.
				e.Graphics.FillRectangle(StyleManager.CurrentStyle.SelectHierarchyItemBgColor, item.Rect.Value);
			}
			else if (SelectedRightItem == item)
			{				
				e.Graphics.FillRectangle(StyleManager.CurrentStyle.SelectRightHierarchyItemBgColor, item.Rect.Value);
			}

			if (item.GetSubItems().Count > 0)
			{
				// Centered vertically: with ItemHeight 30 and IconSize 16 the arrow starts 7
				// pixels below the row top.
				item.ArrowRect = new Rectangle(x, y + (ItemHeight / 2 - IconSize / 2), IconSize, IconSize);

				if (item.IsCollapse)					
					e.Graphics.DrawImage(this.CollapseIcon, item.ArrowRect.Value.X, item.ArrowRect.Value.Y);										
				else					
					e.Graphics.DrawImage(this.ExpandIcon, item.ArrowRect.Value.X, item.ArrowRect.Value.Y);
			}
			else
				item.ArrowRect = null;

			if(!_hideCollapseIcon)
			  x += IconSize + 3;

			if (item.Icon != null)
			{
				e.Graphics.DrawImage(item.Icon, x, y + (ItemHeight/2 - IconSize / 2));
				x += IconSize + 5;
			}
			else if (item.IconText != null)
			{
				Rectangle rect = new Rectangle(x, y + (ItemHeight / 2 - IconSize / 2), IconSize, IconSize);

				e.Graphics.FillRectangle(Brushes.Gray, rect);
				using (SolidBrush s = new SolidBrush(this.Enabled ? StyleManager.CurrentStyle.HierarchyForeColor : StyleManager.CurrentStyle.ControlDisabledForeColor))
				{
					e.Graphics.DrawString(item.IconText, IconTextFont, s, rect, _iconTextAlign);
				}
				
				x += IconSize + 5;
			}

			using (SolidBrush s = new SolidBrush(this.Enabled ? StyleManager.CurrentStyle.HierarchyForeColor : StyleManager.CurrentStyle.ControlDisabledForeColor))
			{
				// The text fills the space between the current indent and the description column,
				// trimmed with an ellipsis.
				e.Graphics.DrawString(item.Text, this.Font, s, new RectangleF(x, y, this.Width - x - Padding.Right - DescriptionWidth, ItemHeight), _textAlign);
			}

			if (item.Description != null)
			{
				using (SolidBrush s = new SolidBrush(this.Enabled ? StyleManager.CurrentStyle.ControlForeColor3 : StyleManager.CurrentStyle.ControlDisabledForeColor))
				{
					if (DescriptionWidth == 0)
					{
						// Example: with width 300, right padding 5 and a description measured at
						// 60, the box starts at 235 and is 65 wide.
						Size textSize = TextRenderer.MeasureText(item.Description, this.Font);						
						e.Graphics.DrawString(item.Description, this.Font, s, new RectangleF(this.Width - textSize.Width - Padding.Right, y, textSize.Width + 5, ItemHeight), _textAlign);
					}
					else
						e.Graphics.DrawString(item.Description, this.Font, s, new RectangleF(this.Width - DescriptionWidth - Padding.Right, y, DescriptionWidth + 5, ItemHeight), _textAlign);
				}				
			}

			y += ItemHeight;
			if (item.IsCollapse == false)
			{
				// Children start IconSize to the left of this row's text. Example: with IconSize
				// 16, the arrow column shown and an icon, the text sits at padding + 40, so the
				// children's arrows start at padding + 24.
				x -= IconSize;
				foreach (HierarchyItem c in item.GetSubItems())
				{
					RenderItem(e, c, x, ref y);
				}

			}
		}

		/// <summary>
		/// Follows the same traversal as RenderItem: visible rows count, and children count only
		/// under expanded rows.
		/// </summary>
		private void GetSubItemHeight(List<HierarchyItem> items, ref Int32 height)
		{
			if (items.Count == 0) return;

			foreach (var item in items)
			{
				if (item.Visible)
				{
					height += ItemHeight;
					if (item.IsCollapse == false)
					{
						GetSubItemHeight(item.GetSubItems(), ref height);
					}
				}
			}
		}

		/// <summary>
		/// Example: two visible roots, one of them expanded with three visible children, give 5 ×
		/// 30 + 10 = 160 at the default ItemHeight. Padding is not included.
		/// </summary>
		public int GetHeight()
		{
			lock (lockCS)
			{
				Int32 height = 0;
				foreach (var item in _items)
				{
					if (item.Visible)
					{
						height += ItemHeight;
						if (item.IsCollapse == false)
						{
							GetSubItemHeight(item.GetSubItems(), ref height);
						}
					}
				}
				return height + 10;
			}
			
		}

		/// <summary>
		/// Raises the event synchronously, unlike the queued event that follows item changes.
		/// </summary>
		public void RaiseContentChange()
		{
			ContentChanged?.Invoke(this, GetHeight());
		}
	}
}
