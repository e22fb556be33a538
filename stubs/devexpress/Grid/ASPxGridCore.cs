// Stand-in for the grid core, the part of ASPxGrid that the tree's six parts call but do not ship (written from the tree's calls).
// It holds the members those parts use, implements the interfaces the class declares by the plain obvious thing,
// and renders the bound rows as a plain table. No paging engine, grouping, sorting, editing or client-side mode.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid {
		private ASPxDataController internalDataController;
		private ColumnArray internalColumns = new ColumnArray();
		private EvenOdd restoredFocusedEvenOdd;
		private RowArray visibleSelectedRows;
		private RowCollection rows;
		private bool barsInitialized;
		private bool childControlsCanBeRestored;
		private bool childControlsCreated;
		private bool childControlsRestored;
		private bool columnSetCreated;
		private bool columnsInitialized;
		private bool inBarsSynchronization;
		private bool inCorrectColumnWidthChanging;
		private bool inCreateColumns;
		private bool inCreateControls;
		private bool inLoadViewState;
		private bool inSetHeight;
		private bool inSetWidth;
		private bool initialClientSideMode;
		private bool isPostBack;
		private bool lockDataControllerSynchronization;
		private bool needToRestoreChildControls;
		private const string InitializeASPxGridScriptKey = "";
		private const string gridTableItemsViewStatePrefix = "";
		private const string itemsTableItemsViewStatePrefix = "";
		private const string rowsTableItemsViewStatePrefix = "";
		private int arrowImgWidth;
		private int firstColumnIndex;
		private int firstVisibleIndex;
		private int focusedColumnIndex;
		private int focusedItemIndex;
		private int groupImgWidth;
		private int restoredSearchColumn;
		private int rowBtnColumnCount;
		private int searchColumn;
		private int sortImgWidth;
		private string argsDlmtr = ":";
		private string dataMember;
		private string idDlmtr = "_";
		private static readonly object EventAfterSearch = new object();
		private static readonly object EventBarButtonClick = new object();
		private static readonly object EventBeforeCancelCommand = new object();
		private static readonly object EventBeforeDeleteCommand = new object();
		private static readonly object EventBeforeNewRowCommand = new object();
		private static readonly object EventBeforeStartEditCommand = new object();
		private static readonly object EventBeforeUpdateCommand = new object();
		private static readonly object EventCancelCommand = new object();
		private static readonly object EventColumnMoving = new object();
		private static readonly object EventColumnSorted = new object();
		private static readonly object EventColumnSorting = new object();
		private static readonly object EventCompareRows = new object();
		private static readonly object EventCompleteBatchUpdate = new object();
		private static readonly object EventCompleteSummary = new object();
		private static readonly object EventCustomSummary = new object();
		private static readonly object EventDataBound = new object();
		private static readonly object EventDeleteCommand = new object();
		private static readonly object EventEmbeddedControlEvent = new object();
		private static readonly object EventExpandButtonClick = new object();
		private static readonly object EventFetchingRows = new object();
		private static readonly object EventFirstVisibleRowChanging = new object();
		private static readonly object EventFocusedColumnChanging = new object();
		private static readonly object EventFocusedRowChanging = new object();
		private static readonly object EventFocusedRowClick = new object();
		private static readonly object EventGetCellValue = new object();
		private static readonly object EventGetEditValue = new object();
		private static readonly object EventGetGroupingText = new object();
		private static readonly object EventGetNewKeyValue = new object();
		private static readonly object EventGroupIndexChanged = new object();
		private static readonly object EventGroupIndexChanging = new object();
		private static readonly object EventGroupingButtonClick = new object();
		private static readonly object EventHeaderClick = new object();
		private static readonly object EventHeaderDragEnd = new object();
		private static readonly object EventInitializeNewDataSourceItem = new object();
		private static readonly object EventItemCommand = new object();
		private static readonly object EventItemCreated = new object();
		private static readonly object EventItemDataBound = new object();
		private static readonly object EventKeyPress = new object();
		private static readonly object EventNewRowCommand = new object();
		private static readonly object EventPageSizeChanging = new object();
		private static readonly object EventRowButtonClick = new object();
		private static readonly object EventRowClick = new object();
		private static readonly object EventRowDblClick = new object();
		private static readonly object EventRowExpanding = new object();
		private static readonly object EventRowSelectedChanging = new object();
		private static readonly object EventSearchButtonClick = new object();
		private static readonly object EventStartBatchUpdate = new object();
		private static readonly object EventStartEditCommand = new object();
		private static readonly object EventUpdateCommand = new object();
		private static readonly object EventValidateColumnValue = new object();
		internal LookAndFeelButtonStyle GroupedHeaderStyleInternal { get; set; }
		internal LookAndFeelStyle AlternatingItemStyleInternal { get; set; }
		internal LookAndFeelStyle EditItemStyleInternal { get; set; }
		internal LookAndFeelStyle FooterItemStyleInternal { get; set; }
		internal LookAndFeelStyle ItemStyleInternal { get; set; }
		public FooterMode FooterMode { get; set; }
		public Unit BarBtnHeight { get; set; }
		public Unit BarBtnWidth { get; set; }
		public Unit EditItemHeight { get; set; }
		public Unit FooterHeight { get; set; }
		public Unit GroupPanelHeight { get; set; }
		public Unit GroupRowIndent { get; set; }
		public Unit HeaderHeight { get; set; }
		public Unit IndicatorWidth { get; set; }
		public Unit ItemHeight { get; set; }
		public Unit PreviewHeight { get; set; }
		public Unit ScrollBarSize { get; set; }
		public Unit SearchItemHeight { get; set; }
		public Unit TitleHeight { get; set; }
		public int ButtonBarItemSpacing { get; set; }
		/// <summary>
		/// PageSize is kept in the int property store with a default of 10, but in this stub
		/// nothing pages by it. Render writes every bound row, unlike ASPxGrid, which shows one
		/// page of PageSize rows.
		/// </summary>
		public int PageSize { get { return GetIntProperty("PageSize", 10); } set { SetIntProperty("PageSize", 10, value); } }
		internal EvenOdd GetEditEvenOdd(Row row) { return default(EvenOdd); }
		internal StyleAttributeCollection GetFooterCellStyleAttributes() { return new StyleAttributeCollection(); }
		internal StyleAttributeCollection GetSearchItemCellStyleAttributes() { return new StyleAttributeCollection(); }
		internal Table CreateTable() { return new Table(); }
		internal Unit GetEditorWidth(Unit width) { return width; }
		internal Unit GetHeaderWidth(Unit width) { return width; }
		internal bool InCorrectColumnWidthChanging() { return default(bool); }
		internal bool IsBorderCollapse() { return default(bool); }
		internal bool IsClientSideMode() { return ClientSideMode; }
		internal bool IsEditMode() { return Utils.IsEditMode(DataMode); }
		internal bool IsGridLinesBetweenButtonVisible() { return default(bool); }
		internal bool IsHorzScrollBarShown() { return default(bool); }
		internal bool IsKeepWidth() { return default(bool); }
		internal bool IsNetscapeCore() { return IsNetscape; }
		internal bool IsNetscapeUpLevelCore() { return IsNetscape; }
		internal bool ShowItemPreview(ASPxGridItem item) { return default(bool); }
		internal int GetColumnIndex(Column column) { return internalColumns.IndexOf(column); }
		internal int GetFixedColumnCount(FixedColumPosition position, Column column) { return default(int); }
		internal int GetSpaceRowCount() { return default(int); }
		internal int RetrieveColumns(ProcessExistingColumns mode) { return default(int); }
		internal string GetFooterCellStyleName() { return string.Empty; }
		internal string GetImageFilesPathCore() { return GetImageFilesPath(); }
		internal string GetSearchItemCellStyleName() { return string.Empty; }
		internal void InternallyInsertVisibleColumn(int visibleIndex, Column column) { }
		internal void InternallyMoveVisibleColumn(int oldVisibleIndex, int newVisibleIndex) { }
		internal void InternallyRemoveVisibleColumn(Column column) { }
		internal void OnBarsChanged() { }
		internal void OnColumnMovingCore(ref ColumnMovingEventArgs e) { }
		internal void RenderTemplatePattern(HtmlTextWriter writer, ITemplate template, TableCell container, string id) { }
		internal void ResetRowListCreated() { }
		/// <summary>
		/// Item creation returns null in this stub, so no grid items, button bars or status bars
		/// are built, unlike ASPxGrid.
		/// </summary>
		private ASPxGridItem CreateButtonBarItem(Table table, ButtonBar bar, bool dataBind) { return default(ASPxGridItem); }
		private ASPxGridItem CreateItem(Table table, int itemIndex, ItemType itemType, bool dataBind, Row row, object dataItem) { return default(ASPxGridItem); }
		private ASPxGridItem CreateStatusBarItem(Table table, StatusBar bar, bool dataBind) { return default(ASPxGridItem); }
		private Row GetFirstVisibleRow() { return default(Row); }
		private Row GetFocusedRow() { return default(Row); }
		private RowArray GetRootRows() { return default(RowArray); }
		private RowArray GetSelectedRows() { return default(RowArray); }
		private bool CanColumnHaveFocus(Column column) { return default(bool); }
		private bool CheckHeightUnit(ref Unit sample, Unit height) {
			if(sample.IsEmpty) sample = height;
			return height.IsEmpty || height.Type == sample.Type;
		}
		private bool IsClientSideModeInternal() { return ClientSideMode; }
		private bool IsHorzScrollBarShownDirectly() { return default(bool); }
		private bool IsMultiSelect() { return default(bool); }
		private bool IsNativeScrolling() { return default(bool); }
		private bool IsServerSideRender() { return !ClientSideMode; }
		private bool IsVertScrollBarShown() { return default(bool); }
		private int GetAbsoluteVisibleIndexByRowIndex(int rowIndex) { return default(int); }
		private int GetRowIndexByAbsoluteVisibleIndex(int visibleIndex) { return default(int); }
		private string CreateRowID(int level, object keyValue, string suffix) { return RenderID + idDlmtr + level + idDlmtr + keyValue + suffix; }
		private string InitializeClientScriptObject(string localVarName) { return string.Empty; }
		private void CheckControlsCreated(bool force) { }
		private void CheckDataBinding() { }
		private void CheckRowListCreated() { }
		private void DataSourceChanged() { }
		private void InitializeFocusedColumn(bool useFirst) { }
		private void LinkToDataController(ASPxDataController dataController, bool isInternal) { }
		private void Navigators_StatusTextChanged() { }
		private void OnArgsDelimiterChanged() { }
		private void OnIdDelimiterChanged() { }
		private void RetrieveColumns(bool useDataSource) { }
		private void SetAutoGenerateColumns(bool value) { }
		private void SetClientSideMode(bool value, bool force) { }
		private void SetFirstVisibleRow(Row row) { }
		private void SetFocusedColumn(Column column) { }
		private void SetFocusedRow(Row row) { }
		private void SyncGridToButtonBars() { }
		private void SynchronizeDataControllerProps() { }
		internal void ResetControlsCreated() { }
		public ButtonBarCollection ButtonBars { get { return buttonBars ?? (buttonBars = new ButtonBarCollection(this)); } }
		public StatusBarCollection StatusBars { get { return statusBars ?? (statusBars = new StatusBarCollection(this)); } }
		public LayoutOptions LayoutOptions { get { return layoutOptions ?? (layoutOptions = new LayoutOptions(this)); } }
		public LookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new LookAndFeel(this)); } }
		protected override LookAndFeel GetLookAndFeel() { return LookAndFeel; }
		public override bool IsValidDataSourceType(object value) { return value is IEnumerable || value is IListSource || base.IsValidDataSourceType(value); }
		IEnumerable BoundRows() {
			IListSource source = fDataSource as IListSource;
			if(source == null) return fDataSource as IEnumerable;
			IList list = source.GetList();
			ITypedList typed = list as ITypedList;
			if(!string.IsNullOrEmpty(dataMember) && source.ContainsListCollection && typed != null)
				return (IEnumerable)typed.GetItemProperties(new PropertyDescriptor[0])[dataMember].GetValue(list[0]);
			return list;
		}
		/// <summary>
		/// Render writes a plain Table instead of ASPxGrid's layout. A data source that is itself a
		/// data controller provider gives no rows. Otherwise the first row's property display names
		/// form the header, and each row's values follow with the same descriptors, all
		/// HTML-encoded. For example, three bound rows give four table rows, and visibleCount ends
		/// at 3, which RecordCount and RowCount report.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			Table table = new Table();
			table.ID = ID;
			table.ApplyStyle(ControlStyle);
			IEnumerable rows = fDataSource is IGetDataController ? null : BoundRows();
			PropertyDescriptorCollection fields = null;
			visibleCount = 0;
			if(rows != null) {
				foreach(object row in rows) {
					if(fields == null) {
						fields = TypeDescriptor.GetProperties(row);
						TableRow header = new TableHeaderRow();
						foreach(PropertyDescriptor f in fields) header.Cells.Add(new TableHeaderCell { Text = System.Web.HttpUtility.HtmlEncode(f.DisplayName) });
						table.Rows.Add(header);
					}
					visibleCount++;
					TableRow tr = new TableRow();
					foreach(PropertyDescriptor f in fields) tr.Cells.Add(new TableCell { Text = System.Web.HttpUtility.HtmlEncode(Utils.ToString(f.GetValue(row))) });
					table.Rows.Add(tr);
				}
			}
			table.RenderControl(writer);
		}
		/// <summary>
		/// Postback events are ignored in this stub, so no grid command or event is raised from the
		/// client.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) { }
		int enumeratorIndex = -1;
		/// <summary>
		/// The grid enumerates as empty in this stub: MoveNext always returns false and Current is
		/// null.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerator)this); }
		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return false; }
		void IEnumerator.Reset() { enumeratorIndex = -1; }
		ASPxDataController IGetDataController.GetDataController() { return DataController; }
		string IGetDataController.GetDataControllerName() { return ID; }

		void IGetDataController.AddListener(IDataControllerListener listener) { if(listeners == null) listeners = new ArrayList(); listeners.Add(listener); }
		void IGetDataController.RemoveListener(IDataControllerListener listener) { if(listeners != null) listeners.Remove(listener); }
		void IOptionsOwner.OptionsChanged(Options options) { }
		void ISerialPropertiesOwner.SerialPropertiesChanged(SerialPropertyHolder serialProperties) { }
		string IClientSideEventsOwner.GetUniqueId() { return UniqueID; }

		void INavigatable.AddNavigator(INavigator navigator) { if(navigators == null) navigators = new ArrayList(); navigators.Add(navigator); }
		void INavigatable.RemoveNavigator(INavigator navigator) { if(navigators != null) navigators.Remove(navigator); }
		bool INavigatable.IsBound { get { return IsBound; } }
		bool INavigatable.ClientSideMode { get { return ClientSideMode; } }
		DataMode INavigatable.DataMode { get { return DataMode; } }
		string INavigatable.StatusText { get { return StatusText; } }
		int INavigatable.FirstVisibleIndex { get { return firstVisibleIndex; } }
		int INavigatable.LastVisibleIndex { get { return firstVisibleIndex + actualVisibleCount; } }
		int INavigatable.RecordCount { get { return visibleCount; } }
		bool INavigatable.PostBackOnEnteringEditMode { get { return false; } }
		bool INavigatable.PostBackOnPostingDataChanges { get { return false; } }
		void INavigatable.MoveFirst() { CurrentPageIndex = 0; }
		/// <summary>
		/// Row navigation, editing, refresh and search commands do nothing in this stub. Only the
		/// page moves change CurrentPageIndex.
		/// </summary>
		void INavigatable.MovePrev() { }
		void INavigatable.MoveNext() { }
		void INavigatable.MoveLast() { CurrentPageIndex = PageCount - 1; }
		void INavigatable.NewRow(bool append) { }
		void INavigatable.StartEdit() { }
		void INavigatable.DeleteRow() { }
		void INavigatable.Refresh() { }
		void INavigatable.PostChanges() { }
		void INavigatable.CancelEdit() { }
		void INavigatable.SearchRow(int columnIndex, string searchString) { }
		int[] INavigatable.GetSearchColumnIndexes() { return new int[0]; }
		string[] INavigatable.GetSearchColumnCaptions() { return new string[0]; }
		int INavigatable.GetCurrentSearchColumnIndex() { return searchColumn; }
		string INavigatable.GetCurrentSearchString() { return string.Empty; }
		bool INavigatable.IsIncrementalSerach() { return false; }
		string INavigatable.GetName() { return ID; }
		int INavigatableEx.PageSize { get { return PageSize; } set { PageSize = value; } }
		int INavigatableEx.PageCount { get { return PageCount; } }
		int INavigatableEx.CurrentPageIndex { get { return CurrentPageIndex; } set { CurrentPageIndex = value; } }
		int INavigatableEx.PageIndexButtonCount { get { return PageCount; } }
		int INavigatableEx.RowCount { get { return visibleCount; } }
		int INavigatableEx.VisibleRowCount { get { return VisibleRowCount; } }
		void INavigatableEx.MovePrevPage() { if(CurrentPageIndex > 0) CurrentPageIndex--; }
		void INavigatableEx.MoveNextPage() { if(CurrentPageIndex < PageCount - 1) CurrentPageIndex++; }
	}
}
