/*
 * Builds and restores the grid's server-side control tree and the inputs it depends on. The
 * GetActual...Style methods layer a per-grid override over a computed base style for each grid
 * element. On load, the grid either rebinds and resynchronizes the data controller, or rebuilds
 * its frame, grid and nested tables from arrays kept in view state. CreateColumnSet produces the
 * internal column list of indicator, row buttons, group indents and data columns that the restore
 * path uses. Template patterns are added as child controls named from the render ID.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.ComponentModel.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Collections;
	using System.Security.Permissions;
	using DevExpress.Web;
	using DevExpress.Utils;
	using DevExpress.Web.ASPxClasses;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxClasses.Internal;
	using DevExpress.Web.ASPxGrid.Design;
	using DevExpress.Data;
	using DevExpress.Data.Filtering;
	using DevExpress.Data.Filtering.Helpers;
	using DevExpress.Data.Helpers;

	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// Each GetActual...Style method starts from a new style and assigns the element's computed
		/// base style. It then copies the per-grid override on top when one is set, so the override
		/// is applied last and the caller gets its own object.
		/// </summary>
		internal LookAndFeelButtonStyle GetActualSearchBtnStyle(bool applyStdStyles) {
			LookAndFeelButtonStyle result = new LookAndFeelButtonStyle();
			result.Assign(this.GetActualButtonStyle(applyStdStyles));
			if(searchBtnStyle != null) result.CopyFrom(searchBtnStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualSearchEditorStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualEditorStyle(applyStdStyles));
			if(searchEditorStyle != null) result.CopyFrom(searchEditorStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualFooterItemStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualFooterItemBaseStyle(applyStdStyles));
			if(footerItemStyle != null) result.CopyFrom(footerItemStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualFooterCellStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualFooterCellBaseStyle(applyStdStyles));
			if(footerStyle != null) result.CopyFrom(footerStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualSearchItemStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualSearchItemBaseStyle(applyStdStyles));
			if(searchItemStyle != null) result.CopyFrom(searchItemStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualGroupPanelStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualPanelStyle(applyStdStyles));
			if(groupPanelStyle != null) result.CopyFrom(groupPanelStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualTitleStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualTitleBaseStyle(applyStdStyles));
			if(titleStyle != null) result.CopyFrom(titleStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualDataItemStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualDataItemBaseStyle(applyStdStyles));
			if(itemStyle != null) result.CopyFrom(itemStyle);
			return result;
		}
		/// <summary>
		/// Applies the same itemStyle override as GetActualDataItemStyle, but over the data-cell
		/// base style.
		/// </summary>
		internal LookAndFeelStyle GetActualDataCellStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualDataCellBaseStyle(applyStdStyles));
			if(itemStyle != null) result.CopyFrom(itemStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualGroupItemStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualGroupItemBaseStyle(applyStdStyles));
			if(groupItemStyle != null) result.CopyFrom(groupItemStyle);
			return result;
		}
		/// <summary>
		/// Seeds the border color from the look-and-feel grid border color before copying the group
		/// item style and then the indent override over it.
		/// </summary>
		internal LookAndFeelStyle GetActualGroupIndentStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.BorderColor = LookAndFeel.GetActualGridBorderColor(result.BorderColor);
			result.CopyFrom(this.GetActualGroupItemStyle(applyStdStyles));
			if(groupIndentStyle != null) result.CopyFrom(groupIndentStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualPreviewItemStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualPreviewStyle(applyStdStyles));
			if(previewStyle != null) result.CopyFrom(previewStyle);
			return result;
		}
		internal LookAndFeelStyle GetActualStatusBarStyle(bool applyStdStyles) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Assign(this.GetActualStatusSectionStyle(applyStdStyles));
			if(statusBarStyle != null) result.CopyFrom(statusBarStyle);
			return result;
		}
		/// <summary>
		/// Fills in the look-and-feel border color only when ControlStyle leaves it empty, so an
		/// explicit border color is kept.
		/// </summary>
		internal TableStyle GetActualControlStyle() {
			TableStyle result = new TableStyle();
			result.CopyFrom(ControlStyle);
			if(result.BorderColor.IsEmpty)
				result.BorderColor = LookAndFeel.GetActualGridBorderColor(result.BorderColor);
			return result;
		}
		protected override void PathsChanged() {
			ResetControlsCreated();
			base.PathsChanged();
		}
		/// <summary>
		/// In auto-generate mode this returns the generated array, which can be null before
		/// CreateColumnSet first creates it. Otherwise it returns the declared columns.
		/// </summary>
		internal ColumnArray GetColumnArray() {
			if(AutoGenerateColumns)
				return autoGenColumnsArray;
			else 
				return this.Columns.Columns;
		}
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if(AutoGenerateColumns && !DesignTime && !isPostBack)
				RetrieveColumns(ProcessExistingColumns.Remove);
			if(needToRestoreChildControls) {
				Controls.Clear();
				if(!Bound) {
					// Rebinding is locked around DataBind, and the finally block unlocks it even
					// if binding throws.
					LockRebindingNeeded();
					try {
						DataBind();
					}
					finally {
						UnlockRebindingNeeded();
					}
				}
				// View-state restore runs only when all of these hold: the grid was not just
				// bound, it renders server-side, it is not in initial client-side mode, children
				// can be restored, children view state is enabled and the "_!" marker exists. In
				// every other case the internal data controller, if used, resynchronizes instead.
				if(Bound || !IsServerSideRender()
					|| initialClientSideMode
					|| !childControlsCanBeRestored 
					|| !BehaviorOptions.EnableChildrenViewState 
					|| ViewState["_!"] == null)
				{
					if(UseInternalDataController()) {
						DataController.SynchronizeDataState();
					}
				} else {
					RestoreControlHierarchy();
				}
			}
		}
		/// <summary>
		/// Rebuilds one table's rows from parallel view-state arrays named by prefix. All arrays
		/// are read at the same position i, so each must have as many entries as itemTypes. A null
		/// itemTypes array leaves the table empty.
		/// </summary>
		private void RestoreTableItems(Table table, string prefix) {
			object[] itemTypes = (object[])ViewState[string.Format("_!{0}ItemTypes", prefix)];
			int[] itemLevels = (int[])ViewState[string.Format("_!{0}ItemLevels", prefix)];
			object[] itemKeyValues = (object[])ViewState[string.Format("_!{0}ItemKeyValues", prefix)];
			bool[] itemsExpanded = (bool[])ViewState[string.Format("_!{0}ItemsExpanded", prefix)];
			bool[] itemsSelected = (bool[])ViewState[string.Format("_!{0}ItemsSelected", prefix)];
			if(itemTypes != null) {
				int levelIndex = 0;
				int itemIndex = -1;
				for(int i = 0; i < itemTypes.Length; i++) {
					ItemType itemType = (ItemType)itemTypes[i];
					Row row = null;
					// A Row carrying level, key and expanded state is recreated only for group
					// items or in multi-select mode. Other items get a null row.
					if(itemType == ItemType.GroupItem || IsMultiSelect()) {
						row = new Row(this, null, true, EvenOdd.Undefined);
						row.SetLevel(itemLevels[i]);
						row.SetKeyValue(itemKeyValues[i]);
						row.InternalSetExpanded(itemsExpanded[i]);
						if(IsMultiSelect()) {
							row.InternalSetSelected(itemsSelected[i]);
							if(itemsSelected[i])
								visibleSelectedRows.Add(row);
						}
					}
					// itemIndex numbers consecutive value items and resets to -1 at any other
					// item. For example, Header, Item, AlternatingItem, Footer, Item gives -1, 0,
					// 1, -1, 0.
					bool isValueCell = (itemType == ItemType.Item) || (itemType == ItemType.AlternatingItem) ||
						(itemType == ItemType.EditItem) || (itemType == ItemType.GroupItem);
					if(isValueCell)
						itemIndex++;
					else 
						itemIndex = -1;
					ASPxGridItem gridItem = CreateItem(table, itemIndex, itemType, false, row, null);
					itemCollection.Add(gridItem);
					// A scroller item wraps a nested table whose place in the control tree depends
					// on native scrolling. That table becomes itemsTable, and its rows are
					// restored recursively under their own prefix.
					if(itemType == ItemType.Scroller) {
						if(IsNativeScrolling())
							itemsTable = ((TableRow)gridItem).Cells[0].Controls[0].Controls[0] as Table;
						else 
							itemsTable = ((gridItem.Cells[0].Controls[0] as Table).Rows[0].Cells[0]).Controls[0].Controls[0] as Table;
						RestoreTableItems(itemsTable, itemsTableItemsViewStatePrefix);
					}
					if(itemType == ItemType.VertScroller) {
						rowsTable = ((TableRow)gridItem).Cells[0].Controls[0].Controls[0] as Table;
						RestoreTableItems(rowsTable, rowsTableItemsViewStatePrefix);
					}
					if(isValueCell) {
						gridItem.SetRowID(CreateRowID(itemLevels[i], itemKeyValues[i], ""));
					}
				}
			}
		}
		/// <summary>
		/// Recreates child controls from view state without using the data source: columns are
		/// built with useDataSource false, then top button bars, grid rows, status bars and bottom
		/// button bars are added.
		/// </summary>
		private void RestoreControlHierarchy() {
			inCreateControls = true;
			childControlsRestored = true;
			CreateColumnSet(false);
			itemCollection = new ItemCollection();
			if(IsMultiSelect()) {
				visibleSelectedRows = new RowArray();
			}
			frameTable = new System.Web.UI.WebControls.Table();
			Controls.Add(frameTable);
			for(int i = 0; i < ButtonBars.Count; i++) {
				if(ButtonBars[i].VerticalPosition == VerticalPosition.Top) {
					itemCollection.Add(CreateButtonBarItem(frameTable, ButtonBars[i], false));
				}
			}
			// In single-table layout the grid rows share the frame table; otherwise the grid table
			// is nested in one cell of a frame row.
			if(LayoutOptions.RenderInSingleTable) {
				gridTable = frameTable;
			}
			else {
				TableRow gridTableRow = new TableRow();
				frameTable.Rows.Add(gridTableRow);
				gridTableRow.Cells.Add(new TableCell());
				gridTableRow.Cells[0].Controls.Add(gridTable = new Table());
			}
			// Both default to the grid table and are replaced only when RestoreTableItems meets a
			// scroller item.
			itemsTable = gridTable;
			rowsTable = gridTable;
			// The visible count is the difference of the stored bounds, so FirstVisible 20 and
			// LastVisible 30 give 10. These keys must be present, because unboxing a missing value
			// to int throws.
			actualVisibleCount = (int)ViewState["_!LastVisible"] - (int)ViewState["_!FirstVisible"];
			focusedItemIndex = (int)ViewState["_!FocusedItemIndex"];
			RestoreTableItems(gridTable, gridTableItemsViewStatePrefix);
			for(int i = 0; i < StatusBars.Count; i++) {
				ASPxGridItem item = CreateStatusBarItem(gridTable, StatusBars[i], true);
				itemCollection.Add(item);
				if(Enabled && IsIE)
					item.Attributes.Add("onclick", "");
			}
			for(int i = 0; i < ButtonBars.Count; i++) {
				if(ButtonBars[i].VerticalPosition == VerticalPosition.Bottom)
					itemCollection.Add(CreateButtonBarItem(frameTable, ButtonBars[i], false));
			}
			restoredFocusedEvenOdd = (EvenOdd)ViewState["_!FocusedEvenOdd"];
			if(UseInternalDataController() && !DesignTime)
				Controls.Add(InternalDataController);
			childControlsCreated = true;
			needToRestoreChildControls = false;
			inCreateControls = false;
		}
		private void ClearColumns() {
			this.internalColumns.Clear();
			this.rowBtnColumnCount = 0;
		}
		protected void CreateColumnSet(bool useDataSource) {
			inCreateColumns = true;
			try {
				ClearColumns();
				headerSamples = null;
				if(useDataSource)
					CheckDataBinding();
				if(AppearanceOptions.ShowIndicator) {
					IndicatorColumn indicatorColumn = new IndicatorColumn();
					indicatorColumn.SetOwner(this);
					this.internalColumns.Add(indicatorColumn);
					this.rowBtnColumnCount++;
				}
				if(AutoGenerateColumns) {
					if(autoGenColumnsArray == null) {
						autoGenColumnsArray = new ColumnArray();
					}
					autoGenColumnsArray.Clear();
					if(useDataSource)
						RetrieveColumns(true);
					if(autoGenColumnsArray != null) {
						for(int i = 0; i < autoGenColumnsArray.Count; i++)
							this.internalColumns.Add(autoGenColumnsArray[i]);
					}
					// In auto-generate mode firstColumnIndex is -1. An out-of-range focus moves to
					// the first generated column, which is index 1 when the indicator takes index
					// 0, or to -1 when nothing was generated.
					firstColumnIndex = -1;
					if(focusedColumnIndex < 0 || focusedColumnIndex >= this.internalColumns.Count) {
						if(autoGenColumnsArray.Count > 0)
							focusedColumnIndex = (AppearanceOptions.ShowIndicator ? 1 : 0);
						else 
							focusedColumnIndex = -1;
					}
				}
				else {
					firstColumnIndex = 0;
					while(firstColumnIndex < VisibleColumns.Count) {
						if(VisibleColumns[firstColumnIndex] is RowBtnBaseColumn) {
							this.internalColumns.Add(VisibleColumns[firstColumnIndex]);
							this.rowBtnColumnCount++;
							firstColumnIndex++;
						}
						else {
							break;
						}
					}
					for(int i = 0; i < GroupColumns.Count; i++) {
						GroupingIndentColumn column = new GroupingIndentColumn();
						column.SetOwner(this);
						internalColumns.Add(column);
					}
					for(int i = firstColumnIndex; i < VisibleColumns.Count; i++) {
						this.internalColumns.Add(VisibleColumns[i]);
						if(VisibleColumns[i] is RowBtnColumn)
							this.rowBtnColumnCount++;
					}
					// Focus is reset when it is unset, past the visible columns, or on a column
					// that cannot take focus.
					if(focusedColumnIndex == -1 || focusedColumnIndex >= VisibleColumns.Count
						|| !CanColumnHaveFocus(this.FocusedColumn))
						InitializeFocusedColumn(true);
					headerSamples = new TableCell[Columns.Count];
				}
				// Columns are initialized only when the set is built against the data source, not
				// when useDataSource is false as on the restore path.
				if(useDataSource) {
					for(int i = 0; i < this.internalColumns.Count; i++) {
						this.internalColumns[i].InitializeCore();
					}
				}
				this.columnSetCreated = true;
			}
			finally {
				// inCreateColumns is cleared even if building throws, while columnSetCreated is
				// set only on success. Editor request processing runs after the guard is off.
				inCreateColumns = false;
			}
			ProcessRequestByColumnsEditor();
		}
		/// <summary>
		/// Outside design time, each column with a non-default editor type that contains an editor
		/// processes the current request. A null column array is skipped.
		/// </summary>
		private void ProcessRequestByColumnsEditor() {
			if(!DesignTime) {
				ColumnArray columns = GetColumnArray();
				if(columns == null)
					return;
				for(int i = 0; i < columns.Count; i++) {
					Column column = columns[i];
					if(column.EditorType == EditorType.Default) 
						continue;
					if(!column.ContainEditorCore())
						continue;
					column.ProcessRequestByEditorPatternCore();
				}
			}
		}
		/// <summary>
		/// Data rows sit at the level equal to the group count and get DR; group rows get ER when
		/// expanded and CR otherwise. With two group columns, a level-2 row gets DR.
		/// </summary>
		private string GetRowPrefix(Row row) {
			if(row.Level == GroupColumns.Count)
				return "DR";
			else if(row.Expanded)
				return "ER";
			else 
				return "CR";
		}
		/// <summary>
		/// For each template that is set, adds a pattern control named RenderID plus the template
		/// name, built over an empty cell of the matching container type. Each declared column then
		/// adds its own pattern controls.
		/// </summary>
		private void CreateTemplateControls() {
			if(itemTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "ItemTemplate",
					new ASPxGridCell(this, null, null, Unit.Empty),
					itemTemplate));
			if(editItemTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "EditItemTemplate",
					new ASPxGridCell(this, null, null, Unit.Empty),
					editItemTemplate));
			if(groupItemTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "GroupItemTemplate",
					new ASPxGridCell(this, null, null, Unit.Empty),
					groupItemTemplate));
			if(headerTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "HeaderTemplate",
					new ASPxGridCell(this, null, null, Unit.Empty),
					headerTemplate));
			if(footerTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "FooterTemplate",
					new ASPxGridCell(this, null, null, Unit.Empty),
					footerTemplate));
			if(rowBtnTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "RowBtnTemplate",
					new ASPxGridRowBtnCell(this, null, RowButton.Empty, "", Unit.Empty, Unit.Empty),
					rowBtnTemplate));
			if(barBtnTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "BarBtnTemplate",
					new ASPxGridBarBtnCell(this, null, BarButtonType.Custom, "", "", Unit.Empty, Unit.Empty),
					barBtnTemplate));
			if(expandBtnTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "ExpandBtnTemplate",
					new ASPxGridExpandBtnCell(this, null, false, "", Unit.Empty, Unit.Empty),
					expandBtnTemplate));
			if(statusBarSectionTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "StatusBarSectionTemplate",
					new ASPxGridStatusBarSectionCell(this, null, BarStatusSectionType.Custom, "", Unit.Empty, Unit.Empty),
					statusBarSectionTemplate));
			if(titleTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "TitleTemplate",
					new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty),
					titleTemplate));
			if(groupPanelTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "GroupPanelTemplate",
					new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty),
					groupPanelTemplate));
			if(previewTemplate != null)
				Controls.Add(new TemplatePatternControl(RenderID + "PreviewTemplate",
					new ASPxGridPreviewCell(this, null, Unit.Empty),
					previewTemplate));
			for(int i = 0; i < Columns.Count; i++)
				Columns[i].CreateTemplatePatternControlsCore();
		}
	}
}
