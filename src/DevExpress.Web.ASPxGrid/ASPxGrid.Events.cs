/*
 * Exposes the grid's option objects, a few behavior flags and its server-side events, and holds
 * the protected methods that raise some of those events. The option objects are created on first
 * read and kept for the life of the control. The flags are read from view state on every access
 * and fall back to a default when no entry exists. Each event's add and remove accessors only
 * store or drop a delegate in the control's Events list under that event's key. Nothing runs until
 * one of the On... methods reads that key and invokes the delegate chain stored there.
 */
#region Using Directives

using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using DesignerDataSourceEditor = DevExpress.Web.ASPxGrid.Design.ASPxGridDataMemberEditor;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxGrid.Design;
using DevExpress.Web.ASPxClasses;

#endregion

namespace DevExpress.Web.ASPxGrid {
	#region ASPxGrid
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler,
		INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, 
		IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
		IEnumerable, IEnumerator {
		#region Inner Properties
		/// <summary>
		/// Content serialization together with inner-property persistence makes the designer write
		/// the settings of the existing options object as nested markup instead of replacing the
		/// object; with no setter, callers change behavior only through the instance this getter
		/// returns.
		/// </summary>
		[
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Contains a set of flags representing the grid control's behavior options."),
		Category("Behavior")
		]
		public BehaviorOptions BehaviorOptions {
			// Built on first read with the grid passed as owner, then cached in the field, so
			// every later read returns the same instance and settings made on it stay with this
			// grid.
			get {
				if(behaviorOptions == null)
					behaviorOptions = new BehaviorOptions(this);
				return behaviorOptions;
			}
		}
		/// <summary>
		/// Serialized the same way as BehaviorOptions: the object's contents are persisted as an
		/// inner property, and the property itself is read-only.
		/// </summary>
		[
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Contains a set of flags specifying the grid's client-side behavior."),
		Category("Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public ASPxGridClientSideModeOptions ClientSideModeOptions {
			// Lazily created and cached like the other option objects; the grid is handed to the
			// constructor, so the options object is tied to this control from its first use.
			get {
				if(this.clientSideModeOptions == null)
					clientSideModeOptions = new ASPxGridClientSideModeOptions(this);
				return clientSideModeOptions;
			}
		}
		/// <summary>
		/// Read-only like the other option objects, so searches are configured by changing
		/// properties on the returned instance.
		/// </summary>
		[
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets a set of options specifying how searches will occur (direction, case sensitivity, etc.)."),
		Category("Behavior")
		]
		public SearchOptions SearchOptions {
			// Same lazy pattern: a null field means no one has asked for search options yet, and
			// the first read creates and stores them.
			get {
				if(searchOptions == null)
					searchOptions = new SearchOptions(this);
				return searchOptions;
			}
		}
		#endregion
		#region Properties
		
		/// <summary>
		/// The DefaultValue of true must agree with the getter's fallback below, or the designer
		/// would persist or omit the property at the wrong times.
		/// </summary>
		[
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether columns are automatically displayed within the ASPxGrid control for each data source field."),
		Category("Behavior")
		]		
		public bool AutoGenerateColumns
		{
			get 
			{
				// No entry under "AutoGenCol" means the flag was never set or restored from view
				// state; the getter then returns true.
				object autoGenCol = ViewState["AutoGenCol"];
				return (autoGenCol == null) ? true : (bool)autoGenCol;
			}
			// Assignment goes through SetAutoGenerateColumns, while reads use the "AutoGenCol"
			// key, so that method has to keep the flag under that same key for the getter to see
			// the new value.
			set { SetAutoGenerateColumns(value); }
		}
		/// <summary>
		/// Default false here matches the getter, which reports false whenever view state has no
		/// value.
		/// </summary>
		[
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible),
		DefaultValue(false), Category("Behavior"),
		Description("Gets or sets a value indicating whether the grid is in read-only mode.")
		]
		public bool ReadOnly {
			get {
				// Reads view state on every call, so the value reflects whatever was set or
				// restored from view state for this request.
				object objReadOnly = (object)this.ViewState["ReadOnly"];
				return (objReadOnly == null) ? false : (bool)objReadOnly;
			}
			set {
				// Only true is stored as a value; false writes null, which makes the getter fall
				// back to false. Example: set true, then false, and the "ReadOnly" entry holds
				// null and the property reads false.
				if(value == true)
					this.ViewState["ReadOnly"] = (object)value;
				else this.ViewState["ReadOnly"] = (object)null;
			}
		}
		/// <summary>
		/// DefaultValue(true) mirrors the getter, which treats a missing "ClientSideMode" entry as
		/// true.
		/// </summary>
		[
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible),
		Category("Behavior"),
		Description("Gets or sets a value specifying whether the grid is represented in the client-side object model."),
		DefaultValue(true)
		]
		public bool ClientSideMode {
			get {
				// A null entry means client-side mode was never changed, so the grid reports it as
				// on.
				object clientSideMode = this.ViewState["ClientSideMode"];
				return (clientSideMode == null) ? true : (bool)clientSideMode;
			}
			// Writes go through SetClientSideMode with false as its second argument; the getter
			// reads the "ClientSideMode" key, so that method must store the flag there for reads
			// to change.
			set { SetClientSideMode(value, false); }
		}
		#endregion Properties
		#region Events
		#region Property events
		/// <summary>
		/// Like every event here, the handler lives in the control's Events list, not in a delegate
		/// field, so an event with no subscribers costs no storage.
		/// </summary>
		[
		Category("Data"),
		Description("Occurs after the grid control has been bound to its data source.")
		]
		public event EventHandler DataBound {
			// AddHandler combines the delegate with any already stored under EventDataBound, so
			// subscribing the same handler twice makes it run twice; RemoveHandler takes off one
			// occurrence.
			add { Events.AddHandler(EventDataBound, value); }
			remove { Events.RemoveHandler(EventDataBound, value); }
		}
		/// <summary>
		/// Raised through OnFetchingRows with plain EventArgs, so handlers get no data beyond the
		/// sender, which is the grid.
		/// </summary>
		[
		Category("Data"),
		Description("Occurs when the grid needs to bind to its data source.")
		]
		public event EventHandler FetchingRows {
			add { Events.AddHandler(EventFetchingRows, value); }
			remove { Events.RemoveHandler(EventFetchingRows, value); }
		}
		/// <summary>
		/// Handlers receive a CompareRowsEventArgs through OnCompareRows; any result they produce
		/// goes back on that argument object.
		/// </summary>
		[
		Category("Data"),
		Description("Provides the ability to perform custom sorting and grouping.")
		]
		public event CompareRowsEventHandler CompareRows
		{
			add { Events.AddHandler(EventCompareRows, value); }
			remove { Events.RemoveHandler(EventCompareRows, value); }
		}
		/// <summary>
		/// Handlers are stored under EventItemCommand; no raiser for this key appears among the
		/// methods here.
		/// </summary>
		[
		Category("Controls"),
		Description("Fires when the control contained within a template raises the Command event.")
		]
		public event ItemCommandEventHandler ItemCommand {
			add { Events.AddHandler(EventItemCommand, value); }
			remove { Events.RemoveHandler(EventItemCommand, value); }
		}
		[
		Category("Controls"),
		Description("Fires when any embedded editor used by the grid raises its event.")
		]
		public event EmbeddedControlEventHandler EmbeddedControlEvent {
			add { Events.AddHandler(EventEmbeddedControlEvent, value); }
			remove { Events.RemoveHandler(EventEmbeddedControlEvent, value); }
		}
		/// <summary>
		/// ItemCreated and ItemDataBound share the ItemEventHandler type but use separate keys, so
		/// a handler added to one never runs for the other.
		/// </summary>
		[
		Category("Items"),
		Description("Fires when an item is created within the grid control.")
		]
		public event ItemEventHandler ItemCreated {
			add { Events.AddHandler(EventItemCreated, value); }
			remove { Events.RemoveHandler(EventItemCreated, value); }
		}
		
		[
		Category("Items"),
		Description("Fires when an item in the grid control is bound to a data source.")
		]
		public event ItemEventHandler ItemDataBound {
			add { Events.AddHandler(EventItemDataBound, value); }
			remove { Events.RemoveHandler(EventItemDataBound, value); }
		}
		
		
		/// <summary>
		/// Raised by OnGetNewKeyValue, which takes its arguments by reference; handlers still see
		/// the same GetNewKeyValueEventArgs object.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Fires after a newly inserted record has been posted to a data source.")
		]
		public event GetNewKeyValueEventHandler GetNewKeyValue {
			add { Events.AddHandler(EventGetNewKeyValue, value); }
			remove { Events.RemoveHandler(EventGetNewKeyValue, value); }
		}
		/// <summary>
		/// Raised by OnGetGroupingText, which other code in the same assembly can call directly
		/// because that method is protected internal.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Allows the texts displayed within group rows to be obtained and modified when grouping is applied to the grid control.")
		]
		public event GetGroupingTextEventHandler GetGroupingText {
			add { Events.AddHandler(EventGetGroupingText, value); }
			remove { Events.RemoveHandler(EventGetGroupingText, value); }
		}
		/// <summary>
		/// Raised by OnInitializeNewDataSourceItem; handlers work through the
		/// InitializeNewDataSourceItemEventArgs they are given.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Fires when a new record is posted to the data source if the automatic data source updating facility is enabled.")
		]
		public event InitializeNewDataSourceItemEventHandler InitializeNewDataSourceItem {
			add { Events.AddHandler(EventInitializeNewDataSourceItem, value); }
			remove { Events.RemoveHandler(EventInitializeNewDataSourceItem, value); }
		}
		/// <summary>
		/// Each after-command event here (delete, new row, start edit, cancel, update) uses
		/// RowCommandEventHandler with its own key, so subscribing to one does not subscribe to the
		/// others.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Fires when a row needs to be deleted.")
		]
		public event RowCommandEventHandler DeleteCommand {
			add { Events.AddHandler(EventDeleteCommand, value); }
			remove { Events.RemoveHandler(EventDeleteCommand, value); }
		}
		[
		Category("DataSource Action"),
		Description("Fires after the grid switches to DataMode.Insert or DataMode.Append data mode.")
		]
		public event RowCommandEventHandler NewRowCommand {
			add { Events.AddHandler(EventNewRowCommand, value); }
			remove { Events.RemoveHandler(EventNewRowCommand, value); }
		}
		[
		Category("DataSource Action"),
		Description("Fires after row editing starts.")
		]
		public event RowCommandEventHandler StartEditCommand {
			add { Events.AddHandler(EventStartEditCommand, value); }
			remove { Events.RemoveHandler(EventStartEditCommand, value); }
		}
		[
		Category("DataSource Action"),
		Description("Fires after unsaved changes have been canceled.")
		]
		public event RowCommandEventHandler CancelCommand {
			add { Events.AddHandler(EventCancelCommand, value); }
			remove { Events.RemoveHandler(EventCancelCommand, value); }
		}
		[
		Category("DataSource Action"),
		Description("Fires when data changes need to be saved.")
		]
		public event RowCommandEventHandler UpdateCommand {
			add { Events.AddHandler(EventUpdateCommand, value); }
			remove { Events.RemoveHandler(EventUpdateCommand, value); }
		}
		/// <summary>
		/// The before-command events use BeforeRowCommandEventHandler, and their raisers take the
		/// arguments by reference.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Fires before a row is deleted.")
		]
		public event BeforeRowCommandEventHandler BeforeDeleteCommand {
			add { Events.AddHandler(EventBeforeDeleteCommand, value); }
			remove { Events.RemoveHandler(EventBeforeDeleteCommand, value); }
		}
		[
		Category("DataSource Action"),
		Description("Fires before a row is inserted.")
		]
		public event BeforeRowCommandEventHandler BeforeNewRowCommand {
			add { Events.AddHandler(EventBeforeNewRowCommand, value); }
			remove { Events.RemoveHandler(EventBeforeNewRowCommand, value); }
		}
		/// <summary>
		/// Unlike the other before-command events, this one has its own delegate type,
		/// BeforeStartEditCommandEventHandler, so its handlers need a different signature.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Fires before row editing starts.")
		]
		public event BeforeStartEditCommandEventHandler BeforeStartEditCommand {
			add { Events.AddHandler(EventBeforeStartEditCommand, value); }
			remove { Events.RemoveHandler(EventBeforeStartEditCommand, value); }
		}
		[
		Category("DataSource Action"),
		Description("Fires before unposted changes are canceled.")
		]
		public event BeforeRowCommandEventHandler BeforeCancelCommand {
			add { Events.AddHandler(EventBeforeCancelCommand, value); }
			remove { Events.RemoveHandler(EventBeforeCancelCommand, value); }
		}
		[
		Category("DataSource Action"),
		Description("Fires before posting changes to the data source.")
		]
		public event BeforeRowCommandEventHandler BeforeUpdateCommand {
			add { Events.AddHandler(EventBeforeUpdateCommand, value); }
			remove { Events.RemoveHandler(EventBeforeUpdateCommand, value); }
		}
		/// <summary>
		/// StartBatchUpdate and CompleteBatchUpdate both carry plain EventArgs and are stored under
		/// separate keys.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Occurs prior to the batch update process starting.")
		]
		public event EventHandler StartBatchUpdate {
			add { Events.AddHandler(EventStartBatchUpdate, value); }
			remove { Events.RemoveHandler(EventStartBatchUpdate, value); }
		}
		[
		Category("DataSource Action"),
		Description("Occurs after the processing of the batch updates has finished.")
		]
		public event EventHandler CompleteBatchUpdate {
			add { Events.AddHandler(EventCompleteBatchUpdate, value); }
			remove { Events.RemoveHandler(EventCompleteBatchUpdate, value); }
		}

		/// <summary>
		/// The header, button and row-click events below follow the same add/remove pattern, each
		/// under its own key.
		/// </summary>
		[
		Category("Controls"),
		Description("Fires on clicking a column header. ")
		]
		public event HeaderClickEventHandler HeaderClick {
			add { Events.AddHandler(EventHeaderClick, value); }
			remove { Events.RemoveHandler(EventHeaderClick, value); }
		}
		[
		Category("Controls"),
		Description("Fires when column header dragging is completed.")
		]
		public event HeaderDragEndEventHandler HeaderDragEnd {
			add { Events.AddHandler(EventHeaderDragEnd, value); }
			remove { Events.RemoveHandler(EventHeaderDragEnd, value); }
		}
		[
		Category("Controls"),
		Description("Fires when clicking a column header's grouping button. ")
		]
		public event GroupingButtonClickEventHandler GroupingButtonClick {
			add { Events.AddHandler(EventGroupingButtonClick, value); }
			remove { Events.RemoveHandler(EventGroupingButtonClick, value); }
		}
		/// <summary>
		/// RowClick, RowDblClick and FocusedRowClick share CellClickEventHandler but keep separate
		/// keys, so each click kind has its own subscribers.
		/// </summary>
		[
		Category("Controls"),
		Description("Fires if a postback occurs when moving focus by clicking a grid row (if the BehaviorOptions.PostBackOnFocusedChanged option is set).")
		]
		public event CellClickEventHandler RowClick {
			add { Events.AddHandler(EventRowClick, value); }
			remove { Events.RemoveHandler(EventRowClick, value); }
		}
		[
		Category("Controls"),
		Description("Fires if a postback occurs when a row is double clicked.")
		]
		public event CellClickEventHandler RowDblClick {
			add { Events.AddHandler(EventRowDblClick, value); }
			remove { Events.RemoveHandler(EventRowDblClick, value); }
		}
		[
		Category("Controls"),
		Description("Fires if a postback occurs when the focused row is clicked.")
		]
		public event CellClickEventHandler FocusedRowClick {
			add { Events.AddHandler(EventFocusedRowClick, value); }
			remove { Events.RemoveHandler(EventFocusedRowClick, value); }
		}
		[
		Category("Controls"),
		Description("Fires when the Bar Button is clicked. ")
		]
		public event BarButtonClickEventHandler BarButtonClick {
			add { Events.AddHandler(EventBarButtonClick, value); }
			remove { Events.RemoveHandler(EventBarButtonClick, value); }
		}
		[
		Category("Controls"),
		Description("Fires when clicking a Row Button that belongs to the Indicator panel or a RowBtnColumn.")
		]
		public event RowButtonClickEventHandler RowButtonClick {
			add { Events.AddHandler(EventRowButtonClick, value); }
			remove { Events.RemoveHandler(EventRowButtonClick, value); }
		}
		/// <summary>
		/// ExpandButtonClick uses RowClickEventHandler, not the CellClickEventHandler type used by
		/// the row-click events above.
		/// </summary>
		[
		Category("Controls"),
		Description("Fires on clicking the Expand Button. This button controls expanding/collapsing group rows .")
		]
		public event RowClickEventHandler ExpandButtonClick {
			add { Events.AddHandler(EventExpandButtonClick, value); }
			remove { Events.RemoveHandler(EventExpandButtonClick, value); }
		}
		[
		Category("Controls"),
		Description("Fires when a search button in the search item is clicked. ")
		]
		public event SearchButtonClickEventHandler SearchButtonClick {
			add { Events.AddHandler(EventSearchButtonClick, value); }
			remove { Events.RemoveHandler(EventSearchButtonClick, value); }
		}

		[
		Category("Controls"),
		Description("Occurs when some server-side functionality is initiated by a key press.")
		]
		public event KeyEventHandler KeyPress {
			add { Events.AddHandler(EventKeyPress, value); }
			remove { Events.RemoveHandler(EventKeyPress, value); }
		}

		/// <summary>
		/// FocusedRowChanging and FirstVisibleRowChanging share RowEventHandler but are stored
		/// under different keys.
		/// </summary>
		[
		Category("Navigation"),
		Description("Fires before changing the ASPxGrid.FocusedRow property of a grid.")
		]
		public event RowEventHandler FocusedRowChanging {
			add { Events.AddHandler(EventFocusedRowChanging, value); }
			remove { Events.RemoveHandler(EventFocusedRowChanging, value); }
		}
		[
		Category("Navigation"),
		Description("Fires before changing the ASPxGrid.FirstVisibleRow property value.")
		]
		public event RowEventHandler FirstVisibleRowChanging {
			add { Events.AddHandler(EventFirstVisibleRowChanging, value); }
			remove { Events.RemoveHandler(EventFirstVisibleRowChanging, value); }
		}
		[
		Category("Navigation"),
		Description("Fires prior to the ASPxGrid.FocusedColumn property's value changing.")
		]
		public event ColumnCancelEventHandler FocusedColumnChanging {
			add { Events.AddHandler(EventFocusedColumnChanging, value); }
			remove { Events.RemoveHandler(EventFocusedColumnChanging, value); }
		}

		/// <summary>
		/// ColumnSorting and ColumnSorted use different delegate types, ColumnSortingEventHandler
		/// and ColumnEventHandler, so handlers for the two need different signatures.
		/// </summary>
		[
		Category("Action"),
		Description("Fires before the Column.SortingOrder or Column.SortingIndex property value changes.")
		]
		public event ColumnSortingEventHandler ColumnSorting {
			add { Events.AddHandler(EventColumnSorting, value); }
			remove { Events.RemoveHandler(EventColumnSorting, value); }
		}
		[
		Category("Action"),
		Description("Fires after the Column.SortingOrder or Column.SortingIndex property of a column has been changed.")
		]
		public event ColumnEventHandler ColumnSorted {
			add { Events.AddHandler(EventColumnSorted, value); }
			remove { Events.RemoveHandler(EventColumnSorted, value); }
		}
		/// <summary>
		/// GroupIndexChanging has its own GroupIndexEventHandler type, while GroupIndexChanged
		/// shares ColumnEventHandler with ColumnSorted.
		/// </summary>
		[
		Category("Action"),
		Description("Fires before the Column.GroupIndex property of a column has been changed.")
		]
		public event GroupIndexEventHandler GroupIndexChanging {
			add { Events.AddHandler(EventGroupIndexChanging, value); }
			remove { Events.RemoveHandler(EventGroupIndexChanging, value); }
		}
		[
		Category("Action"),
		Description("Fires after the Column.GroupIndex property of a column has been changed.")
		]
		public event ColumnEventHandler GroupIndexChanged {
			add { Events.AddHandler(EventGroupIndexChanged, value); }
			remove { Events.RemoveHandler(EventGroupIndexChanged, value); }
		}
		[
		Category("Action"),
		Description("Fires before changing the Column.VisibleIndex property of a column.")
		]
		public event ColumnMovingEventHandler ColumnMoving {
			add { Events.AddHandler(EventColumnMoving, value); }
			remove { Events.RemoveHandler(EventColumnMoving, value); }
		}
		[
		Category("Action"),
		Description("Fires before changing the page size.")
		]
		public event PageSizeEventHandler PageSizeChanging {
			add { Events.AddHandler(EventPageSizeChanging, value); }
			remove { Events.RemoveHandler(EventPageSizeChanging, value); }
		}

		/// <summary>
		/// RowExpanding and RowSelectedChanging reuse RowEventHandler, each under a separate key.
		/// </summary>
		[
		Category("Action"),
		Description("Fires before expanding/collapsing a group row.")
		]
		public event RowEventHandler RowExpanding {
			add { Events.AddHandler(EventRowExpanding, value); }
			remove { Events.RemoveHandler(EventRowExpanding, value); }
		}
		[
		Category("Action"),
		Description("Fires before changing the Row.Selected property of a Row.")
		]
		public event RowEventHandler RowSelectedChanging {
			add { Events.AddHandler(EventRowSelectedChanging, value); }
			remove { Events.RemoveHandler(EventRowSelectedChanging, value); }
		}

		/// <summary>
		/// CustomSummary and CompleteSummary use different delegate types and separate keys.
		/// </summary>
		[
		Category("Summary"),
		Description("Fires when a particular row in the ASPxGrid control is processed by custom summary calculation.")
		]
		public event CustomSummaryEventHandler CustomSummary {
			add { Events.AddHandler(EventCustomSummary, value); }
			remove { Events.RemoveHandler(EventCustomSummary, value); }
		}
		[
		Category("Summary"),
		Description("Fires after a summary is calculated.")
		]
		public event CompleteSummaryEventHandler CompleteSummary {
			add { Events.AddHandler(EventCompleteSummary, value); }
			remove { Events.RemoveHandler(EventCompleteSummary, value); }
		}
		[
		Category("Items"),
		Description("Enables the values of specific data cells to be substituted for different values.")
		]
		public event GetCellValueEventHandler GetCellValue {
			add { Events.AddHandler(EventGetCellValue, value); }
			remove { Events.RemoveHandler(EventGetCellValue, value); }
		}
		/// <summary>
		/// Shares GetCellValueEventHandler with GetCellValue but is stored under EventGetEditValue,
		/// so handlers on GetCellValue never run here.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Occurs for each column when posting the edited row to the grid.")
		]
		public event GetCellValueEventHandler GetEditValue {
			add { Events.AddHandler(EventGetEditValue, value); }
			remove { Events.RemoveHandler(EventGetEditValue, value); }
		}
		/// <summary>
		/// Stored under EventValidateColumnValue; handlers must match
		/// ValidateColumnValueEventHandler.
		/// </summary>
		[
		Category("DataSource Action"),
		Description("Fires before a value entered by the user is sent to the edited Row.")
		]
		public event ValidateColumnValueEventHandler ValidateColumnValue {
			add { Events.AddHandler(EventValidateColumnValue, value); }
			remove { Events.RemoveHandler(EventValidateColumnValue, value); }
		}
		/// <summary>
		/// Stored under EventAfterSearch with its own AfterSearchEventHandler type.
		/// </summary>
		[
		Category("Action"),
		Description("Fires after the search is completed.")
		]
		public event AfterSearchEventHandler AfterSearch {
			add { Events.AddHandler(EventAfterSearch, value); }
			remove { Events.RemoveHandler(EventAfterSearch, value); }
		}
		
		#endregion
		#region Events raiser
		/// <summary>
		/// Reads the combined delegate stored under the key; the Events indexer returns null when
		/// nobody subscribed, and the check skips the call instead of throwing. Delegates are
		/// immutable, so the chain held in the local is the one invoked even if handlers are added
		/// or removed while it runs.
		/// </summary>
		protected virtual void OnDataBound(EventArgs e) {
			EventHandler onDataBound = (EventHandler)Events[EventDataBound];
			if (onDataBound != null) onDataBound(this, e);
		}
		/// <summary>
		/// Virtual, so a derived class that overrides this and does not call the base method stops
		/// FetchingRows handlers from running.
		/// </summary>
		protected virtual void OnFetchingRows(EventArgs e) {
			EventHandler onFetchingRows = (EventHandler)Events[EventFetchingRows];
			if (onFetchingRows != null) onFetchingRows(this, e);
		}
		/// <summary>
		/// The grid is passed as sender and the same CompareRowsEventArgs goes to every handler in
		/// the chain, in subscription order.
		/// </summary>
		protected virtual void OnCompareRows(CompareRowsEventArgs e) {
			CompareRowsEventHandler onCompareRows = (CompareRowsEventHandler)Events[EventCompareRows];
			if(onCompareRows != null) onCompareRows(this, e);
		}
		/// <summary>
		/// Every subscriber receives the same ItemEventArgs instance, so a later handler sees
		/// changes an earlier one made to it.
		/// </summary>
		protected virtual void OnItemCreated(ItemEventArgs e) {
			ItemEventHandler onItemCreated = (ItemEventHandler)Events[EventItemCreated];
			if(onItemCreated != null) onItemCreated(this, e);
		} 
		/// <summary>
		/// Same lookup-and-invoke pattern as OnItemCreated, using the EventItemDataBound key.
		/// </summary>
		protected virtual void OnItemDataBound(ItemEventArgs e) {
			ItemEventHandler onItemDataBound = (ItemEventHandler)Events[EventItemDataBound];
			if(onItemDataBound != null) onItemDataBound(this, e);
		}
		/// <summary>
		/// The argument is passed by reference but never reassigned here, so after the call the
		/// caller's variable still refers to the same object, and any result comes back through
		/// what handlers set on it.
		/// </summary>
		protected virtual void OnGetNewKeyValue(ref GetNewKeyValueEventArgs e) {
			GetNewKeyValueEventHandler onGetNewKeyValue = (GetNewKeyValueEventHandler)Events[EventGetNewKeyValue];
			if(onGetNewKeyValue != null) onGetNewKeyValue(this, e);
		}
		/// <summary>
		/// Not virtual, so derived classes cannot change how this event is raised; protected
		/// internal also lets other code in the same assembly call it.
		/// </summary>
		protected internal void OnGetGroupingText(ref GetGroupingTextEventArgs e) {
			GetGroupingTextEventHandler onGetGroupingText = (GetGroupingTextEventHandler)Events[EventGetGroupingText];
			if(onGetGroupingText != null) onGetGroupingText(this, e);
		}
		/// <summary>
		/// Passed by reference like the other ref raisers; the method only forwards e to the
		/// handlers and never replaces it.
		/// </summary>
		protected virtual void OnInitializeNewDataSourceItem(ref InitializeNewDataSourceItemEventArgs e) {
			InitializeNewDataSourceItemEventHandler onInitializeNewDataSourceItem = (InitializeNewDataSourceItemEventHandler)Events[EventInitializeNewDataSourceItem];
			if(onInitializeNewDataSourceItem != null) onInitializeNewDataSourceItem(this, e);
		}
		/// <summary>
		/// Runs any DeleteCommand handlers; with none subscribed, the method does nothing.
		/// </summary>
		protected virtual void OnDeleteCommand(RowCommandEventArgs e) {
			RowCommandEventHandler onDeleteCommand = (RowCommandEventHandler)Events[EventDeleteCommand];
			if(onDeleteCommand != null) onDeleteCommand(this, e);			
		}
		/// <summary>
		/// Handlers receive the BeforeRowCommandEventArgs object itself, so anything they set on it
		/// is visible to the caller afterward.
		/// </summary>
		protected virtual void OnBeforeDeleteCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler onBeforeDeleteCommand = (BeforeRowCommandEventHandler)Events[EventBeforeDeleteCommand];
			if(onBeforeDeleteCommand != null) onBeforeDeleteCommand(this, e);			
		}
		/// <summary>
		/// Invokes the NewRowCommand chain; with no handlers the method returns without effect.
		/// </summary>
		protected virtual void OnNewRowCommand(RowCommandEventArgs e) {
			RowCommandEventHandler onNewRowCommand = (RowCommandEventHandler)Events[EventNewRowCommand];
			if(onNewRowCommand != null) onNewRowCommand(this, e);					
		}
		/// <summary>
		/// Same pattern under EventStartEditCommand, with the grid as sender.
		/// </summary>
		protected virtual void OnStartEditCommand(RowCommandEventArgs e) {
			RowCommandEventHandler onStartEditCommand = (RowCommandEventHandler)Events[EventStartEditCommand];
			if(onStartEditCommand != null) onStartEditCommand(this, e);			
		}
		/// <summary>
		/// Invokes CancelCommand handlers with the given RowCommandEventArgs.
		/// </summary>
		protected virtual void OnCancelCommand(RowCommandEventArgs e) {
			RowCommandEventHandler onCancelCommand = (RowCommandEventHandler)Events[EventCancelCommand];
			if(onCancelCommand != null) onCancelCommand(this, e);
		}
		/// <summary>
		/// Invokes UpdateCommand handlers; as with the other raisers, the call is skipped when
		/// nothing is stored under the key.
		/// </summary>
		protected virtual void OnUpdateCommand(RowCommandEventArgs e) {
			RowCommandEventHandler onUpdateCommand = (RowCommandEventHandler)Events[EventUpdateCommand];
			if(onUpdateCommand != null) onUpdateCommand(this, e);						
		}
		/// <summary>
		/// Like OnBeforeDeleteCommand, any outcome handlers decide is written on the shared
		/// argument object, which the caller reads after this returns.
		/// </summary>
		protected virtual void OnBeforeUpdateCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler onBeforeUpdateCommand = (BeforeRowCommandEventHandler)Events[EventBeforeUpdateCommand];
			if(onBeforeUpdateCommand != null) onBeforeUpdateCommand(this, e);			
		}
		/// <summary>
		/// Raises BeforeNewRowCommand with the same by-reference argument passing as the other
		/// before-command raisers.
		/// </summary>
		protected virtual void OnBeforeNewRowCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler onBeforeNewRowCommand = (BeforeRowCommandEventHandler)Events[EventBeforeNewRowCommand];
			if(onBeforeNewRowCommand != null) onBeforeNewRowCommand(this, e);			
		}

		#endregion Events raiser
		#endregion Events
	}
	#endregion ASPxGrid	
}
