/*
 * Holds the customizable tooltip texts for a bar's navigation, editing, paging and search buttons.
 * Each text is kept in the inherited ViewState under its own short key. A getter returns the
 * stored text, or the matching public default constant when the key holds null. A setter stores
 * null in place of a value equal to that default, so only customized texts take up state, and then
 * calls Changed(). Assign copies all twenty texts from another instance through these same
 * setters, so the default-to-null rule and the change notification still apply.
 */
namespace DevExpress.Web.ASPxDataControls {
	using DevExpress.Web.ASPxDataControls.Internal;
    using System.ComponentModel;
	
	/// <summary>
	/// SerialPropertyHolder supplies the ViewState indexer, Changed() and the constructor that
	/// takes the owner; this class declares no fields, so all of its state lives in ViewState.
	/// </summary>
	public class BarButtonToolTips: SerialPropertyHolder {
		/// <summary>
		/// Each constant plays three roles for its property: the getter's fallback, the setter's
		/// comparison value and the DefaultValue argument. Changing a text here therefore changes
		/// all three together. Because they are public const, these texts are compiled into any
		/// calling code that reads them.
		/// </summary>
		public const string DefaultToolTipFirstRow = "First row";
		public const string DefaultToolTipPreviousPage = "Previous page";
		public const string DefaultToolTipPreviousRow = "Previous row";
		public const string DefaultToolTipChangePageSize = "Change page size";
		public const string DefaultToolTipChangePageSizeEditor = "Page size";
		public const string DefaultToolTipNextRow = "Next row";
		public const string DefaultToolTipNextPage = "Next page";
		public const string DefaultToolTipLastRow = "Last row";
		public const string DefaultToolTipInsertRow = "Insert row";
		public const string DefaultToolTipAppendRow = "Append row";
		public const string DefaultToolTipEditRow = "Edit row";
		public const string DefaultToolTipDeleteRow = "Delete row";
		public const string DefaultToolTipRefresh = "Refresh";
		public const string DefaultToolTipPostChanges = "Save changes";
		public const string DefaultToolTipCancelChanges = "Cancel changes";
		public const string DefaultToolTipPageIndex = "Page";
		public const string DefaultToolTipGoToPage = "Go to page";
		public const string DefaultToolTipGoToPageEditor = "Page index";
		public const string DefaultToolTipSearchEditor = "Search text";
		public const string DefaultToolTipSearch = "Start search";

		/// <summary>
		/// DefaultValue names the same constant the getter falls back to; if they differed, a
		/// property at its default would look modified to tools that compare against the attribute.
		/// </summary>
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveFirst type. "),
		DefaultValue(DefaultToolTipFirstRow),
		Bindable(true)
		]
		public string ToolTipFirstRow {
			// A null entry, meaning never set or reset to default, yields "First row". The cast
			// assumes only strings are stored under this key, so any other object there would
			// throw InvalidCastException.
			get { object obj = ViewState["TTFirstRow"]; return obj == null? DefaultToolTipFirstRow: (string) obj; }
			// Example: setting "Go to first" stores that text, and setting "First row" stores
			// null, so the getter falls back to the constant again. Assigning null also stores
			// null and reads back as the default, while an empty string is kept and reads back
			// empty. The comparison is case-sensitive, so "first row" is stored as a custom text.
			// Changed() runs on every assignment, even one that leaves the value as it was.
			set { ViewState["TTFirstRow"] = value == DefaultToolTipFirstRow? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MovePrevPage type. "),
		DefaultValue(DefaultToolTipPreviousPage),
		Bindable(true)
		]
		public string ToolTipPreviousPage {
			// Same pattern under its own key; every property needs a distinct key, because two
			// properties sharing one would overwrite each other's text.
			get { object obj = ViewState["TTPrevPg"]; return obj == null? DefaultToolTipPreviousPage: (string) obj; }
			set { ViewState["TTPrevPg"] = value == DefaultToolTipPreviousPage? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MovePrev type. "),
		DefaultValue(DefaultToolTipPreviousRow),
		Bindable(true)
		]
		public string ToolTipPreviousRow {
			get { object obj = ViewState["TTPrevRow"]; return obj == null? DefaultToolTipPreviousRow: (string) obj; }
			set { ViewState["TTPrevRow"] = value == DefaultToolTipPreviousRow? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button element of the compound BarButtonType.ChangePageSize bar button."),
		DefaultValue(DefaultToolTipChangePageSize),
		Bindable(true)
		]
		public string ToolTipChangePageSize {
			// Getter and setter must use the identical key literal; a typo in either would make
			// the setter write where the getter never reads.
			get { object obj = ViewState["TTChPgSz"]; return obj == null? DefaultToolTipChangePageSize: (string) obj; }
			set { ViewState["TTChPgSz"] = value == DefaultToolTipChangePageSize? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.ChangePageSize bar button."),
		DefaultValue(DefaultToolTipChangePageSizeEditor),
		Bindable(true)
		]
		public string ToolTipChangePageSizeEditor {
			get { object obj = ViewState["TTPgSzEdit"]; return obj == null? DefaultToolTipChangePageSizeEditor: (string) obj; }
			set { ViewState["TTPgSzEdit"] = value == DefaultToolTipChangePageSizeEditor? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveNext type. "),
		DefaultValue(DefaultToolTipNextRow),
		Bindable(true)
		]
		public string ToolTipNextRow {
			get { object obj = ViewState["TTNextRow"]; return obj == null? DefaultToolTipNextRow: (string) obj; }
			set { ViewState["TTNextRow"] = value == DefaultToolTipNextRow? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveNextPage type. "),
		DefaultValue(DefaultToolTipNextPage),
		Bindable(true)
		]
		public string ToolTipNextPage {
			get { object obj = ViewState["TTNextPg"]; return obj == null? DefaultToolTipNextPage: (string) obj; }
			set { ViewState["TTNextPg"] = value == DefaultToolTipNextPage? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveLast type. "),
		DefaultValue(DefaultToolTipLastRow),
		Bindable(true)
		]
		public string ToolTipLastRow {
			get { object obj = ViewState["TTLastRow"]; return obj == null? DefaultToolTipLastRow: (string) obj; }
			set { ViewState["TTLastRow"] = value == DefaultToolTipLastRow? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button that inserts a new row. "),
		DefaultValue(DefaultToolTipInsertRow),
		Bindable(true)
		]
		public string ToolTipInsertRow {
			get { object obj = ViewState["TTInsRow"]; return obj == null? DefaultToolTipInsertRow: (string) obj; }
			set { ViewState["TTInsRow"] = value == DefaultToolTipInsertRow? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button that appends a new row. "),
		DefaultValue(DefaultToolTipAppendRow),
		Bindable(true)
		]
		public string ToolTipAppendRow {
			get { object obj = ViewState["TTAppRow"]; return obj == null? DefaultToolTipAppendRow: (string) obj; }
			set { ViewState["TTAppRow"] = value == DefaultToolTipAppendRow? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button that starts row editing. "),
		DefaultValue(DefaultToolTipEditRow),
		Bindable(true)
		]
		public string ToolTipEditRow {
			get { object obj = ViewState["TTEditRow"]; return obj == null? DefaultToolTipEditRow: (string) obj; }
			set { ViewState["TTEditRow"] = value == DefaultToolTipEditRow? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button that deletes a row. "),
		DefaultValue(DefaultToolTipDeleteRow),
		Bindable(true)
		]
		public string ToolTipDeleteRow {
			get { object obj = ViewState["TTDelRow"]; return obj == null? DefaultToolTipDeleteRow: (string) obj; }
			set { ViewState["TTDelRow"] = value == DefaultToolTipDeleteRow? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.Refresh type. "),
		DefaultValue(DefaultToolTipRefresh),
		Bindable(true)
		]
		public string ToolTipRefresh {
			get { object obj = ViewState["TTRefresh"]; return obj == null? DefaultToolTipRefresh: (string) obj; }
			set { ViewState["TTRefresh"] = value == DefaultToolTipRefresh? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button that posts the changes made. "),
		DefaultValue(DefaultToolTipPostChanges),
		Bindable(true)
		]
		public string ToolTipPostChanges {
			get { object obj = ViewState["TTSaveChng"]; return obj == null? DefaultToolTipPostChanges: (string) obj; }
			set { ViewState["TTSaveChng"] = value == DefaultToolTipPostChanges? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button that cancels changes."),
		DefaultValue(DefaultToolTipCancelChanges),
		Bindable(true)
		]
		public string ToolTipCancelChanges {
			get { object obj = ViewState["TTCancChng"]; return obj == null? DefaultToolTipCancelChanges: (string) obj; }
			set { ViewState["TTCancChng"] = value == DefaultToolTipCancelChanges? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for buttons of the compound BarButtonType.PageIndexes bar button. "),
		DefaultValue(DefaultToolTipPageIndex),
		Bindable(true)
		]
		public string ToolTipPageIndex {
			get { object obj = ViewState["TTPgInd"]; return obj == null? DefaultToolTipPageIndex: (string) obj; }
			set { ViewState["TTPgInd"] = value == DefaultToolTipPageIndex? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button element of the compound BarButtonType.GoToPage bar button."),
		DefaultValue(DefaultToolTipGoToPage),
		Bindable(true)
		]
		public string ToolTipGoToPage {
			get { object obj = ViewState["TTGoToPg"]; return obj == null? DefaultToolTipGoToPage: (string) obj; }
			set { ViewState["TTGoToPg"] = value == DefaultToolTipGoToPage? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.GoToPage bar button."),
		DefaultValue(DefaultToolTipGoToPageEditor),
		Bindable(true)
		]
		public string ToolTipGoToPageEditor {
			get { object obj = ViewState["TTGoToPgEdit"]; return obj == null? DefaultToolTipGoToPageEditor: (string) obj; }
			set { ViewState["TTGoToPgEdit"] = value == DefaultToolTipGoToPageEditor? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.Search bar button. "),
		DefaultValue(DefaultToolTipSearchEditor),
		Bindable(true)
		]
		public string ToolTipSearchEditor {
			// ToolTipSearchEditor comes before ToolTipSearch here, while Assign copies them in the
			// opposite order; since each has its own key, the copy order does not change the
			// result.
			get { object obj = ViewState["TTSrchEd"]; return obj == null? DefaultToolTipSearchEditor: (string) obj; }
			set { ViewState["TTSrchEd"] = value == DefaultToolTipSearchEditor? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a button element of the compound BarButtonType.Search bar button. "),
		DefaultValue(DefaultToolTipSearch),
		Bindable(true)
		]
		public string ToolTipSearch {
			get { object obj = ViewState["TTSearch"]; return obj == null? DefaultToolTipSearch: (string) obj; }
			set { ViewState["TTSearch"] = value == DefaultToolTipSearch? null: value; Changed(); }
		}
		/// <summary>
		/// The owner goes unchanged to the base constructor; nothing is stored at construction, so
		/// every text starts at its default.
		/// </summary>
		public BarButtonToolTips(ISerialPropertiesOwner owner): base(owner) {
		}

		/// <summary>
		/// Accepts any SerialPropertyHolder, but only a BarButtonToolTips source is copied; a
		/// source of another type, or null, leaves this instance unchanged and raises no error.
		/// </summary>
		public override void Assign(SerialPropertyHolder source) {
			BarButtonToolTips tt = source as BarButtonToolTips;
			if (tt != null) {
				// Reading the source returns its default for any text it never customized, and
				// writing that default here stores null, so a customized text on this instance is
				// reset rather than kept. Example: if this instance has ToolTipRefresh set to
				// "Reload" and the source leaves it at default, this instance afterwards reads
				// "Refresh". Each of the twenty assignments calls Changed() once.
				ToolTipFirstRow   = tt.ToolTipFirstRow;
				ToolTipPreviousPage   = tt.ToolTipPreviousPage;
				ToolTipPreviousRow  = tt.ToolTipPreviousRow;
				ToolTipChangePageSize = tt.ToolTipChangePageSize;
				ToolTipChangePageSizeEditor = tt.ToolTipChangePageSizeEditor;
				ToolTipNextRow    = tt.ToolTipNextRow;
				ToolTipNextPage   = tt.ToolTipNextPage;
				ToolTipLastRow    = tt.ToolTipLastRow;
				ToolTipInsertRow  = tt.ToolTipInsertRow;
				ToolTipAppendRow  = tt.ToolTipAppendRow;
				ToolTipEditRow    = tt.ToolTipEditRow;
				ToolTipDeleteRow  = tt.ToolTipDeleteRow;
				ToolTipRefresh    = tt.ToolTipRefresh;
				ToolTipPostChanges  = tt.ToolTipPostChanges;
				ToolTipCancelChanges  = tt.ToolTipCancelChanges;
				ToolTipPageIndex  = tt.ToolTipPageIndex;
				ToolTipGoToPage   = tt.ToolTipGoToPage;
				ToolTipGoToPageEditor = tt.ToolTipGoToPageEditor;
				ToolTipSearch   = tt.ToolTipSearch;
				ToolTipSearchEditor = tt.ToolTipSearchEditor;
			}
		}
	}
}
