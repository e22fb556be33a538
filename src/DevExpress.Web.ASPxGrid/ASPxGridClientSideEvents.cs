/*
 * Declares the named client-side event handlers a grid control exposes. Each handler is a property
 * that reads and writes through the inherited GetEventHandler and SetEventHandler methods, under a
 * string key equal to the property name. The attributes on each property tell the ASP.NET designer
 * and page parser how to show and persist it. EventNeedsScript overrides a base-class hook: it
 * answers false for four names whose descriptions tie them to the grid's embedded data navigator,
 * and true for every other name. Assign first runs the base copy and then, when the source is also
 * a grid events object, copies every handler property declared here through those same accessors.
 * Adding a handler therefore takes a new property, a new line in Assign, and a decision on whether
 * its name joins the exclusions in EventNeedsScript.
 */
using System.ComponentModel;
using System.Web.UI;

using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Holds no fields of its own. Every handler value lives wherever the base class keeps it, and
	/// each property is only a named gateway to that storage. Each get calls GetEventHandler again
	/// instead of caching, so a value written by any other path that uses the same key, such as
	/// base.Assign, is visible through the property right away.
	/// </summary>
	public class ASPxGridClientSideEvents : ClientSideEvents {
		/// <summary>
		/// The same four attributes sit on every property below. NotifyParentProperty(true) makes
		/// designer edits to this value mark the owning events property as changed.
		/// PersistenceMode.InnerProperty makes the page serializer write the value as a nested
		/// element, not as an attribute of the parent tag. DefaultValue("") is the value the
		/// designer treats as unchanged and may leave out of markup. Description is the text the
		/// property grid shows.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.Init event.")
		]
		public ClientSideEventHandler Init {
			// The getter and setter pass the same literal. Keeping the two strings equal is what
			// binds this property to a single event name in the base class; a typo in only one of
			// them would make get and set address different names.
			get { return GetEventHandler("Init"); }
			// The incoming ClientSideEventHandler is passed on as received. Any handling of null
			// or of an empty handler belongs to SetEventHandler, not to this class.
			set { SetEventHandler("Init", value); }
		}

		/// <summary>
		/// BeforeNewRow and AfterNewRow use separate keys, so setting one never changes the other.
		/// The same holds for each Before and After pair that follows.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeNewRow event.")
		]
		public ClientSideEventHandler BeforeNewRow {
			get { return GetEventHandler("BeforeNewRow"); }
			set { SetEventHandler("BeforeNewRow", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterNewRow event.")
		]
		public ClientSideEventHandler AfterNewRow {
			get { return GetEventHandler("AfterNewRow"); }
			set { SetEventHandler("AfterNewRow", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeStartEdit event.")
		]
		public ClientSideEventHandler BeforeStartEdit {
			get { return GetEventHandler("BeforeStartEdit"); }
			set { SetEventHandler("BeforeStartEdit", value); }
		}

		/// <summary>
		/// AfterStartEdit is independent of BeforeStartEdit, and the two may be assigned in any
		/// order.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterStartEdit event.")
		]
		public ClientSideEventHandler AfterStartEdit {
			get { return GetEventHandler("AfterStartEdit"); }
			set { SetEventHandler("AfterStartEdit", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeUpdate event.")
		]
		public ClientSideEventHandler BeforeUpdate {
			// The key here is "BeforeUpdate", which is also the exact text EventNeedsScript
			// receives when the base class asks about this handler. That name is not in the
			// exclusion list, so the check returns true for it.
			get { return GetEventHandler("BeforeUpdate"); }
			set { SetEventHandler("BeforeUpdate", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterUpdate event.")
		]
		public ClientSideEventHandler AfterUpdate {
			get { return GetEventHandler("AfterUpdate"); }
			set { SetEventHandler("AfterUpdate", value); }
		}

		/// <summary>
		/// BeforeCancel and AfterCancel follow the same one-key-per-property pattern as the edit
		/// and update pairs above.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeCancel event.")
		]
		public ClientSideEventHandler BeforeCancel {
			get { return GetEventHandler("BeforeCancel"); }
			set { SetEventHandler("BeforeCancel", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterCancel event.")
		]
		public ClientSideEventHandler AfterCancel {
			get { return GetEventHandler("AfterCancel"); }
			set { SetEventHandler("AfterCancel", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeDelete event.")
		]
		public ClientSideEventHandler BeforeDelete {
			// The delete pair is also copied by Assign in declaration order, just after the cancel
			// pair.
			get { return GetEventHandler("BeforeDelete"); }
			set { SetEventHandler("BeforeDelete", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterDelete event.")
		]
		public ClientSideEventHandler AfterDelete {
			get { return GetEventHandler("AfterDelete"); }
			set { SetEventHandler("AfterDelete", value); }
		}

		/// <summary>
		/// ValidateColumnValue has no paired After property; it is a single key like Init.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ValidateColumnValue event.")
		]
		public ClientSideEventHandler ValidateColumnValue {
			get { return GetEventHandler("ValidateColumnValue"); }
			set { SetEventHandler("ValidateColumnValue", value); }
		}

		/// <summary>
		/// FocusedRowChanging and FocusedRowChanged are two distinct keys. Assigning the Changing
		/// handler leaves the Changed handler as it was.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedRowChanging event.")
		]
		public ClientSideEventHandler FocusedRowChanging {
			get { return GetEventHandler("FocusedRowChanging"); }
			set { SetEventHandler("FocusedRowChanging", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedRowChanged event.")
		]
		public ClientSideEventHandler FocusedRowChanged {
			// The key differs from FocusedRowChanging only in its suffix. Because comparisons in
			// this class are ordinal and case-sensitive, the two strings never collide.
			get { return GetEventHandler("FocusedRowChanged"); }
			set { SetEventHandler("FocusedRowChanged", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedColumnChanging event.")
		]
		public ClientSideEventHandler FocusedColumnChanging {
			get { return GetEventHandler("FocusedColumnChanging"); }
			set { SetEventHandler("FocusedColumnChanging", value); }
		}

		/// <summary>
		/// FirstVisibleRowChanging has no Changed counterpart among the properties declared here.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FirstVisibleRowChanging event.")
		]
		public ClientSideEventHandler FirstVisibleRowChanging {
			get { return GetEventHandler("FirstVisibleRowChanging"); }
			set { SetEventHandler("FirstVisibleRowChanging", value); }
		}

		/// <summary>
		/// CompareRows follows the same delegation as every other property here. Its getter returns
		/// whatever GetEventHandler yields for the key "CompareRows".
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.CompareRows event.")
		]
		public ClientSideEventHandler CompareRows {
			get { return GetEventHandler("CompareRows"); }
			set { SetEventHandler("CompareRows", value); }
		}

		/// <summary>
		/// HeaderClick and HeaderDragEnd are separate keys, even though both describe header
		/// interactions.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.HeaderClick event.")
		]
		public ClientSideEventHandler HeaderClick {
			get { return GetEventHandler("HeaderClick"); }
			set { SetEventHandler("HeaderClick", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.HeaderDragEnd event.")
		]
		public ClientSideEventHandler HeaderDragEnd {
			get { return GetEventHandler("HeaderDragEnd"); }
			set { SetEventHandler("HeaderDragEnd", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupingButtonClick event.")
		]
		public ClientSideEventHandler GroupingButtonClick {
			get { return GetEventHandler("GroupingButtonClick"); }
			set { SetEventHandler("GroupingButtonClick", value); }
		}

		/// <summary>
		/// RowClick, RowDblClick and FocusedRowClick each keep their own key. Setting a
		/// double-click handler does not populate the single-click one.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowClick event.")
		]
		public ClientSideEventHandler RowClick {
			get { return GetEventHandler("RowClick"); }
			set { SetEventHandler("RowClick", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowDblClick event.")
		]
		public ClientSideEventHandler RowDblClick {
			get { return GetEventHandler("RowDblClick"); }
			set { SetEventHandler("RowDblClick", value); }
		}

		/// <summary>
		/// Like the others, the key is the property name, "FocusedRowClick". The type named in the
		/// Description text plays no part in how the value is stored or looked up.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows a client-side handler for a client grid's ASPxGrid.FocusedRowClick event to be specified.")
		]
		public ClientSideEventHandler FocusedRowClick {
			get { return GetEventHandler("FocusedRowClick"); }
			set { SetEventHandler("FocusedRowClick", value); }
		}

		/// <summary>
		/// BarButtonClick is stored under its own name. EventNeedsScript does not exclude it, so it
		/// returns true for this key, unlike the navigator render and bind names further down.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BarButtonClick event.")
		]
		public ClientSideEventHandler BarButtonClick {
			get { return GetEventHandler("BarButtonClick"); }
			set { SetEventHandler("BarButtonClick", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowButtonClick event.")
		]
		public ClientSideEventHandler RowButtonClick {
			get { return GetEventHandler("RowButtonClick"); }
			set { SetEventHandler("RowButtonClick", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ExpandButtonClick event.")
		]
		public ClientSideEventHandler ExpandButtonClick {
			get { return GetEventHandler("ExpandButtonClick"); }
			set { SetEventHandler("ExpandButtonClick", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.SearchButtonClick event.")
		]
		public ClientSideEventHandler SearchButtonClick {
			get { return GetEventHandler("SearchButtonClick"); }
			set { SetEventHandler("SearchButtonClick", value); }
		}

		/// <summary>
		/// KeyDown is a single key with no paired property.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.KeyDown event.")
		]
		public ClientSideEventHandler KeyDown {
			get { return GetEventHandler("KeyDown"); }
			set { SetEventHandler("KeyDown", value); }
		}

		/// <summary>
		/// ColumnSorting and ColumnSorted are distinct keys, assigned one after the other in
		/// Assign.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnSorting event.")
		]
		public ClientSideEventHandler ColumnSorting {
			get { return GetEventHandler("ColumnSorting"); }
			set { SetEventHandler("ColumnSorting", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnSorted event.")
		]
		public ClientSideEventHandler ColumnSorted {
			get { return GetEventHandler("ColumnSorted"); }
			set { SetEventHandler("ColumnSorted", value); }
		}

		/// <summary>
		/// GroupIndexChanging and GroupIndexChanged follow the same Changing and Changed split as
		/// the focused-row pair.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupIndexChanging event.")
		]
		public ClientSideEventHandler GroupIndexChanging {
			get { return GetEventHandler("GroupIndexChanging"); }
			set { SetEventHandler("GroupIndexChanging", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupIndexChanged event.")
		]
		public ClientSideEventHandler GroupIndexChanged {
			get { return GetEventHandler("GroupIndexChanged"); }
			set { SetEventHandler("GroupIndexChanged", value); }
		}

		/// <summary>
		/// ColumnMoving, PageSizeChanging, RowExpanding and RowSelectedChanging each stand alone,
		/// with no matching past-tense property declared here.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnMoving event.")
		]
		public ClientSideEventHandler ColumnMoving {
			get { return GetEventHandler("ColumnMoving"); }
			set { SetEventHandler("ColumnMoving", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.PageSizeChanging event.")
		]
		public ClientSideEventHandler PageSizeChanging {
			get { return GetEventHandler("PageSizeChanging"); }
			set { SetEventHandler("PageSizeChanging", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowExpanding event.")
		]
		public ClientSideEventHandler RowExpanding {
			get { return GetEventHandler("RowExpanding"); }
			set { SetEventHandler("RowExpanding", value); }
		}

		/// <summary>
		/// There is a trailing space after DefaultValue("") on this attribute line; it has no
		/// effect on the attribute values.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""), 
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowSelectedChanging event.")
		]
		public ClientSideEventHandler RowSelectedChanging {
			get { return GetEventHandler("RowSelectedChanging"); }
			set { SetEventHandler("RowSelectedChanging", value); }
		}

		/// <summary>
		/// CustomSummary and CompleteSummary are separate keys and are copied in that order by
		/// Assign.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomSummary event.")
		]
		public ClientSideEventHandler CustomSummary {
			get { return GetEventHandler("CustomSummary"); }
			set { SetEventHandler("CustomSummary", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CompleteSummary event.")
		]
		public ClientSideEventHandler CompleteSummary {
			get { return GetEventHandler("CompleteSummary"); }
			set { SetEventHandler("CompleteSummary", value); }
		}

		/// <summary>
		/// AfterSearch has no matching Before property in this class.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterSearch event.")
		]
		public ClientSideEventHandler AfterSearch {
			get { return GetEventHandler("AfterSearch"); }
			set { SetEventHandler("AfterSearch", value); }
		}

		/// <summary>
		/// The CustomRender group starts here. Each render handler has its own key, separate from
		/// the Bind handler of a similar name; CustomRenderCell and BindCell, for example, never
		/// share storage.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderCell event.")		
		]
		public ClientSideEventHandler CustomRenderCell {
			get { return GetEventHandler("CustomRenderCell"); }
			set { SetEventHandler("CustomRenderCell", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderEditCell event.")
		]
		public ClientSideEventHandler CustomRenderEditCell {
			get { return GetEventHandler("CustomRenderEditCell"); }
			set { SetEventHandler("CustomRenderEditCell", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderHeader event.")
		]
		public ClientSideEventHandler CustomRenderHeader {
			get { return GetEventHandler("CustomRenderHeader"); }
			set { SetEventHandler("CustomRenderHeader", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderFooter event.")
		]
		public ClientSideEventHandler CustomRenderFooter {
			get { return GetEventHandler("CustomRenderFooter"); }
			set { SetEventHandler("CustomRenderFooter", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderGroupItem event.")
		]
		public ClientSideEventHandler CustomRenderGroupItem {
			get { return GetEventHandler("CustomRenderGroupItem"); }
			set { SetEventHandler("CustomRenderGroupItem", value); }
		}

		/// <summary>
		/// CustomRenderRowBtn is not in the EventNeedsScript exclusion list, so the check returns
		/// true for it, although it sits next to the navigator render handlers.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderRowBtn event.")
		]
		public ClientSideEventHandler CustomRenderRowBtn {
			get { return GetEventHandler("CustomRenderRowBtn"); }
			set { SetEventHandler("CustomRenderRowBtn", value); }
		}

		/// <summary>
		/// One of the four names EventNeedsScript excludes. The Description points to a navigator
		/// event with a different name, but the key used below is still the property name, and that
		/// exact string is what the exclusion list compares against.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for the ASPxClientDataNavigator.CustomRenderButton event of the client grid's embedded data navigator that is used to represent a button bar.")
		]
		public ClientSideEventHandler CustomRenderBarBtn {
			// If this literal is renamed, the matching comparison in EventNeedsScript must be
			// renamed with it. Otherwise the check would start returning true for this handler.
			get { return GetEventHandler("CustomRenderBarBtn"); }
			set { SetEventHandler("CustomRenderBarBtn", value); }
		}

		/// <summary>
		/// Second excluded name. It is likewise described as belonging to the embedded data
		/// navigator and is keyed by the property name.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for the ASPxClientDataNavigator.CustomRenderPageIndexButton event of the client grid's embedded data navigator that is used to represent a button bar.")
		]
		public ClientSideEventHandler CustomRenderPageIndexBtn {
			// The string "CustomRenderPageIndexBtn" must match the comparison in EventNeedsScript
			// character for character, because != on strings is ordinal and case-sensitive.
			get { return GetEventHandler("CustomRenderPageIndexBtn"); }
			set { SetEventHandler("CustomRenderPageIndexBtn", value); }
		}

		/// <summary>
		/// CustomRenderExpandBtn is not excluded, unlike the page-index button just above it.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderExpandBtn event.")
		]
		public ClientSideEventHandler CustomRenderExpandBtn {
			get { return GetEventHandler("CustomRenderExpandBtn"); }
			set { SetEventHandler("CustomRenderExpandBtn", value); }
		}

		/// <summary>
		/// Third excluded name. The Description names the navigator event
		/// CustomRenderStatusSection, while the key stays "CustomRenderStatusBarSection".
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for the ASPxClientDataNavigator.CustomRenderStatusSection event of the client grid's embedded data navigator that is used to represent a status section bar.")
		]
		public ClientSideEventHandler CustomRenderStatusBarSection {
			// The key here must stay in step with the third comparison in EventNeedsScript.
			get { return GetEventHandler("CustomRenderStatusBarSection"); }
			set { SetEventHandler("CustomRenderStatusBarSection", value); }
		}

		/// <summary>
		/// CustomRenderTitle through CustomRenderSelection are ordinary keys; EventNeedsScript
		/// returns true for each of them.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.CustomRenderTitle event.")
		]
		public ClientSideEventHandler CustomRenderTitle {
			get { return GetEventHandler("CustomRenderTitle"); }
			set { SetEventHandler("CustomRenderTitle", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderGroupPanel event.")
		]
		public ClientSideEventHandler CustomRenderGroupPanel {
			get { return GetEventHandler("CustomRenderGroupPanel"); }
			set { SetEventHandler("CustomRenderGroupPanel", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderPreview event.")
		]
		public ClientSideEventHandler CustomRenderPreview {
			get { return GetEventHandler("CustomRenderPreview"); }
			set { SetEventHandler("CustomRenderPreview", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.CustomRenderSelection event.")
		]
		public ClientSideEventHandler CustomRenderSelection {
			get { return GetEventHandler("CustomRenderSelection"); }
			set { SetEventHandler("CustomRenderSelection", value); }
		}

		/// <summary>
		/// The Bind group starts here. Each Bind key is separate from the CustomRender key of a
		/// similar name.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindCell event.")
		]
		public ClientSideEventHandler BindCell {
			get { return GetEventHandler("BindCell"); }
			set { SetEventHandler("BindCell", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindEditCell event.")
		]
		public ClientSideEventHandler BindEditCell {
			get { return GetEventHandler("BindEditCell"); }
			set { SetEventHandler("BindEditCell", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindGroupingCell event.")
		]
		public ClientSideEventHandler BindGroupingCell {
			get { return GetEventHandler("BindGroupingCell"); }
			set { SetEventHandler("BindGroupingCell", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindPreview event.")
		]
		public ClientSideEventHandler BindPreview {
			get { return GetEventHandler("BindPreview"); }
			set { SetEventHandler("BindPreview", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindRowBtn event.")
		]
		public ClientSideEventHandler BindRowBtn {
			get { return GetEventHandler("BindRowBtn"); }
			set { SetEventHandler("BindRowBtn", value); }
		}

		/// <summary>
		/// BindExpandBtn is not excluded, even though the status-section bind handler below it is.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindExpandBtn event.")
		]
		public ClientSideEventHandler BindExpandBtn {
			get { return GetEventHandler("BindExpandBtn"); }
			set { SetEventHandler("BindExpandBtn", value); }
		}

		/// <summary>
		/// Fourth excluded name. It is the only Bind handler that EventNeedsScript answers false
		/// for.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for the ASPxClientDataNavigator.BindStatusSection event of the client grid's embedded data navigator that is used to represent the status section bar.")
		]
		public ClientSideEventHandler BindStatusBarSection {
			// The key "BindStatusBarSection" is the last comparison in EventNeedsScript and must
			// stay identical to it.
			get { return GetEventHandler("BindStatusBarSection"); }
			set { SetEventHandler("BindStatusBarSection", value); }
		}

		/// <summary>
		/// GetCellValue, GetEditValue and GetGroupingText are plain handler properties. Despite the
		/// Get prefix, the getter only returns the stored handler and computes no cell value here.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.GetCellValue event.")
		]
		public ClientSideEventHandler GetCellValue {
			get { return GetEventHandler("GetCellValue"); }
			set { SetEventHandler("GetCellValue", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GetEditValue event.")
		]
		public ClientSideEventHandler GetEditValue {
			get { return GetEventHandler("GetEditValue"); }
			set { SetEventHandler("GetEditValue", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.GetGroupingText event.")
		]
		public ClientSideEventHandler GetGroupingText {
			get { return GetEventHandler("GetGroupingText"); }
			set { SetEventHandler("GetGroupingText", value); }
		}

		/// <summary>
		/// ItemRendered is the last handler property. It is also the last line copied in Assign, so
		/// new properties added after it must be mirrored there.
		/// </summary>
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),
		Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.ItemRendered event.")
		]
		public ClientSideEventHandler ItemRendered {
			get { return GetEventHandler("ItemRendered"); }
			set { SetEventHandler("ItemRendered", value); }
		}

		/// <summary>
		/// Passes owner straight to the base constructor. This class keeps no reference to it, so
		/// any checks on owner happen in the base.
		/// </summary>
		public ASPxGridClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }

		/// <summary>
		/// Returns true unless eventName is one of the four navigator-related keys. For "RowClick",
		/// all four != tests are true, so the result is true. For "BindStatusBarSection", the first
		/// three are true and the last is false, so the result is false. Any name not declared in
		/// this class also yields true. A casing variant such as "custombarbtn" is not matched,
		/// because the comparison is ordinal.
		/// </summary>
		protected override bool EventNeedsScript(string eventName) {
			return
				eventName != "CustomRenderBarBtn" &&
				eventName != "CustomRenderPageIndexBtn" &&
				eventName != "CustomRenderStatusBarSection" &&

				eventName != "BindStatusBarSection";
		}

		/// <summary>
		/// Copies handler values from source in two stages: the base step, then a copy of every
		/// property declared in this class when source is a grid events object too.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			// Runs before the grid-specific copies, so for any key both stages touch, the value
			// set in the second stage is the one left in place.
			base.Assign(source);
			// The as cast yields null both when source is null and when it is some other
			// ClientSideEvents type. In either case the if below is skipped and the grid handlers
			// keep their current values; they are not cleared.
			ASPxGridClientSideEvents sourceCSEGrid = source as ASPxGridClientSideEvents;
			if (sourceCSEGrid != null) {
				// Each line reads through the source property and writes through this object's
				// setter, so every copy goes through GetEventHandler and SetEventHandler rather
				// than touching storage directly. The lines follow the declaration order above.
				Init = sourceCSEGrid.Init;
				BeforeNewRow = sourceCSEGrid.BeforeNewRow;
				AfterNewRow = sourceCSEGrid.AfterNewRow;
				BeforeStartEdit = sourceCSEGrid.BeforeStartEdit;
				AfterStartEdit = sourceCSEGrid.AfterStartEdit;
				BeforeUpdate = sourceCSEGrid.BeforeUpdate;
				AfterUpdate = sourceCSEGrid.AfterUpdate;
				BeforeCancel = sourceCSEGrid.BeforeCancel;
				AfterCancel = sourceCSEGrid.AfterCancel;
				BeforeDelete = sourceCSEGrid.BeforeDelete;
				AfterDelete = sourceCSEGrid.AfterDelete;
				ValidateColumnValue = sourceCSEGrid.ValidateColumnValue;
				FocusedRowChanging = sourceCSEGrid.FocusedRowChanging;
				FocusedRowChanged = sourceCSEGrid.FocusedRowChanged;
				FocusedColumnChanging = sourceCSEGrid.FocusedColumnChanging;
				FirstVisibleRowChanging = sourceCSEGrid.FirstVisibleRowChanging;
				CompareRows = sourceCSEGrid.CompareRows;
				HeaderClick = sourceCSEGrid.HeaderClick;
				HeaderDragEnd = sourceCSEGrid.HeaderDragEnd;
				GroupingButtonClick = sourceCSEGrid.GroupingButtonClick;
				RowClick = sourceCSEGrid.RowClick;
				RowDblClick = sourceCSEGrid.RowDblClick;
				FocusedRowClick = sourceCSEGrid.FocusedRowClick;
				BarButtonClick = sourceCSEGrid.BarButtonClick;
				RowButtonClick = sourceCSEGrid.RowButtonClick;
				ExpandButtonClick = sourceCSEGrid.ExpandButtonClick;
				SearchButtonClick = sourceCSEGrid.SearchButtonClick;
				KeyDown = sourceCSEGrid.KeyDown;
				ColumnSorting = sourceCSEGrid.ColumnSorting;
				ColumnSorted = sourceCSEGrid.ColumnSorted;
				GroupIndexChanging = sourceCSEGrid.GroupIndexChanging;
				GroupIndexChanged = sourceCSEGrid.GroupIndexChanged;
				ColumnMoving = sourceCSEGrid.ColumnMoving;
				PageSizeChanging = sourceCSEGrid.PageSizeChanging;
				RowExpanding = sourceCSEGrid.RowExpanding;
				RowSelectedChanging = sourceCSEGrid.RowSelectedChanging;
				CustomSummary = sourceCSEGrid.CustomSummary;
				CompleteSummary = sourceCSEGrid.CompleteSummary;
				AfterSearch = sourceCSEGrid.AfterSearch;
				CustomRenderCell = sourceCSEGrid.CustomRenderCell;
				CustomRenderEditCell = sourceCSEGrid.CustomRenderEditCell;
				CustomRenderHeader = sourceCSEGrid.CustomRenderHeader;
				CustomRenderFooter = sourceCSEGrid.CustomRenderFooter;
				CustomRenderGroupItem = sourceCSEGrid.CustomRenderGroupItem;
				CustomRenderRowBtn = sourceCSEGrid.CustomRenderRowBtn;
				// The four names excluded in EventNeedsScript are still copied here. Assign makes
				// no distinction between handlers that EventNeedsScript answers true or false for.
				CustomRenderBarBtn = sourceCSEGrid.CustomRenderBarBtn;
				CustomRenderPageIndexBtn = sourceCSEGrid.CustomRenderPageIndexBtn;
				CustomRenderExpandBtn = sourceCSEGrid.CustomRenderExpandBtn;
				CustomRenderStatusBarSection = sourceCSEGrid.CustomRenderStatusBarSection;
				CustomRenderTitle = sourceCSEGrid.CustomRenderTitle;
				CustomRenderGroupPanel = sourceCSEGrid.CustomRenderGroupPanel;
				CustomRenderPreview = sourceCSEGrid.CustomRenderPreview;
				CustomRenderSelection = sourceCSEGrid.CustomRenderSelection;
				BindCell = sourceCSEGrid.BindCell;
				BindEditCell = sourceCSEGrid.BindEditCell;
				BindGroupingCell = sourceCSEGrid.BindGroupingCell;
				BindPreview = sourceCSEGrid.BindPreview;
				BindRowBtn = sourceCSEGrid.BindRowBtn;
				BindExpandBtn = sourceCSEGrid.BindExpandBtn;
				BindStatusBarSection = sourceCSEGrid.BindStatusBarSection;
				GetCellValue = sourceCSEGrid.GetCellValue;
				GetEditValue = sourceCSEGrid.GetEditValue;
				GetGroupingText = sourceCSEGrid.GetGroupingText;
				// A handler property missing from this list would not be carried over by Assign,
				// even though it would still work through its own get and set.
				ItemRendered = sourceCSEGrid.ItemRendered;
			}
		}
	}
}
