/*
 * Holds the grid's behavior switches: 41 boolean flags and two enum settings. Each one is read and
 * written through the inherited GetBooleanProperty/SetBooleanProperty or
 * GetEnumProperty/SetEnumProperty helpers, under a string key equal to the property's own name.
 * Every public setter writes its key and then calls OptionChanged, so each single assignment
 * raises one notification. ClearAll and Assign skip the setters and call the helpers directly for
 * each key, then raise OptionChanged once at the end, so a bulk update notifies only once. For
 * each key, the default given in the getter, the setter, ClearAll, Assign and the DefaultValue
 * attribute must agree. The obsolete PostBackOnRowDblClick is left out of ClearAll and Assign.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxHelper;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Derives from Options, which supplies the keyed storage helpers, OptionChanged and the owner
	/// field used below. This class adds the typed accessors, two constructors, OptionChangedEx and
	/// the ClearAll and Assign overrides.
	/// </summary>
	public class BehaviorOptions : DevExpress.Web.ASPxDataControls.Options {
        #region #EnableHeaderClick 
        /// <summary>
        /// Every option below follows the same pattern. NotifyParentProperty(true) lets a designer
        /// refresh the enclosing options entry when this value changes. DefaultValue tells
        /// designers and serializers which value counts as unchanged, so it must equal the default
        /// literal used in the getter and setter, true here.
        /// </summary>
        [
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the ASPxGrid control responds to column header clicks.")
		]
		public bool EnableHeaderClick {
			// Passes true as the default, matching DefaultValue(true). The key string must be
			// spelled exactly as in the setter, ClearAll and Assign, or reads and writes would go
			// to different entries.
			get { return GetBooleanProperty("EnableHeaderClick", true); }
			set { 
				// Stores the value before notifying, so anything that reacts to OptionChanged
				// already sees the new value.
				SetBooleanProperty("EnableHeaderClick", true, value); 
				// Fires on every assignment, even when the new value equals the old one, because
				// the setter does no comparison first.
				OptionChanged();
			}
		}
        #endregion #EnableHeaderClick 

        #region #EnableSorting 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether sorting is enabled.")
		]
		public bool EnableSorting {
			get { return GetBooleanProperty("EnableSorting", true); }
			set { 
				SetBooleanProperty("EnableSorting", true, value); 
				OptionChanged();
			}
		}
        #endregion #EnableSorting 

        #region #EnableMultiSorting 
		/// <summary>
		/// Kept under its own key, separate from EnableSorting. Nothing in this class ties the two
		/// together, so EnableMultiSorting can read true while EnableSorting reads false.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the end user can perform sorting by multiple columns of the ASPxGrid control.")
		]
		public bool EnableMultiSorting {
			get { return GetBooleanProperty("EnableMultiSorting", true); }
			set { 
				SetBooleanProperty("EnableMultiSorting", true, value); 
				OptionChanged();
			}
		}
        #endregion #EnableMultiSorting 

        #region #EnableHeaderDragging 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the end user can drag column headers.")
		]
		public bool EnableHeaderDragging {
			get { return GetBooleanProperty("EnableHeaderDragging", true); }
			set { 
				SetBooleanProperty("EnableHeaderDragging", true, value); 
				OptionChanged();
			}
		}
        #endregion #EnableHeaderDragging 

        #region #EnableGrouping 
		/// <summary>
		/// Separate from EnableGroupingButtons, AutoExpand and AutoCollapse. Changing this flag
		/// writes only its own key and does not adjust those.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the end user can apply grouping to the ASPxGrid control.")
		]
		public bool EnableGrouping {
			get { return GetBooleanProperty("EnableGrouping", true); }
			set { 
				SetBooleanProperty("EnableGrouping", true, value); 
				OptionChanged();
			}
		}
        #endregion #EnableGrouping 

        #region #EnableColumnMoving 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the end user can manually change the order of columns in the ASPxGrid control.")
		]
		public bool EnableColumnMoving {
			get { return GetBooleanProperty("EnableColumnMoving", true); }
			set { 
				SetBooleanProperty("EnableColumnMoving", true, value); 
				OptionChanged();
			}
		}
        #endregion #EnableColumnMoving 

        #region #EnableColumnSizing 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the end user is able to change the width of ASPxGrid control columns.")
		]
		public bool EnableColumnSizing {
			get { return GetBooleanProperty("EnableColumnSizing", true); }
			set { 
				SetBooleanProperty("EnableColumnSizing", true, value); 
				OptionChanged();
			}
		}
        #endregion #EnableColumnSizing 

        #region #EnableRowDblClick 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value which specifies whether the ASPxGrid control responds to double clicks on its rows.")
		]
		public bool EnableRowDblClick {
			get { return GetBooleanProperty("EnableRowDblClick", true); }
			set { 
				SetBooleanProperty("EnableRowDblClick", true, value); 
				OptionChanged();
			}
		}
        #endregion #EnableRowDblClick 

        #region #EnableFocusedRowClick
        [
        NotifyParentProperty(true),
        DefaultValue(true),
        Description("Gets or sets a value specifying whether the ASPxGrid control responds to a click on a focused row. ")
        ]
        public bool EnableFocusedRowClick {
            get { return GetBooleanProperty("EnableFocusedRowClick", true); }
            set {
                SetBooleanProperty("EnableFocusedRowClick", true, value);
                OptionChanged();
            }
        }
        #endregion #EnableFocusedRowClick 

        #region #PostBackOnFocusedChanged
        /// <summary>
        /// This is the first flag whose default is false. Its DefaultValue, getter, setter,
        /// ClearAll line and Assign line all use false, so ClearAll leaves it reading false.
        /// </summary>
        [
        NotifyParentProperty(true),
        DefaultValue(false),
        Description("Gets or sets a value indicating whether a postback is generated each time focus shifts to another row within the current page.")
        ]
        public bool PostBackOnFocusedChanged {
            // The default literal here is false and must stay in step with DefaultValue(false)
            // above.
            get { return GetBooleanProperty("PostBackOnFocusedChanged", false); }
            set {
                SetBooleanProperty("PostBackOnFocusedChanged", false, value);
                OptionChanged();
            }
        }
        #endregion #PostBackOnFocusedChanged

#pragma warning disable 618
        #region #PostBackOnRowDblClick 
        [ Obsolete("Don't use the PostBackOnRowDblClick property; use the EnableFocusedRowClick instead"), Browsable(false),
		DefaultValue(true) ]
		public bool PostBackOnRowDblClick {
			get { return GetBooleanProperty("PostBackOnRowDblClick", true); }
			set { 
				SetBooleanProperty("PostBackOnRowDblClick", true, value); 
				// Even this obsolete flag raises OptionChanged when written, just like the others.
				OptionChanged();
			}
		}
        #endregion #PostBackOnRowDblClick 
#pragma warning restore 618

        #region #AutoExpand 
		/// <summary>
		/// AutoExpand and AutoCollapse are separate keys, and nothing here makes them exclusive, so
		/// both can read true at the same time.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value indicating whether the ASPxGrid control expands all its grouping rows when grouping is applied.")
		]
		public bool AutoExpand {
			get { return GetBooleanProperty("AutoExpand", false); }
			set { 
				SetBooleanProperty("AutoExpand", false, value); 
				OptionChanged();
			}
		}
        #endregion #AutoExpand 

        #region #AutoCollapse 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value specifying whether the ASPxGrid collapses its grouping rows automatically when grouping is applied.")
		]
		public bool AutoCollapse {
			get { return GetBooleanProperty("AutoCollapse", false); }
			set { 
				SetBooleanProperty("AutoCollapse", false, value); 
				OptionChanged();
			}
		}
        #endregion #AutoCollapse 

        #region #AllowInsert 
		/// <summary>
		/// AllowInsert and AllowAppend are stored independently. Turning one off leaves the other
		/// at its own value.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the ASPxGrid control allows you to insert new rows.")
		]
		public bool AllowInsert {
			get { return GetBooleanProperty("AllowInsert", true); }
			set { 
				SetBooleanProperty("AllowInsert", true, value); 
				OptionChanged();
			}
		}
        #endregion #AllowInsert 

        #region #AllowAppend 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the ASPxGrid control allows new rows to be appended.")
		]
		public bool AllowAppend {
			get { return GetBooleanProperty("AllowAppend", true); }
			set { 
				SetBooleanProperty("AllowAppend", true, value); 
				OptionChanged();
			}
		}
        #endregion #AllowAppend 

        #region #AllowEdit 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether the ASPxGrid control allows editing data in its rows.")
		]
		public bool AllowEdit {
			get { return GetBooleanProperty("AllowEdit", true); }
			set { 
				SetBooleanProperty("AllowEdit", true, value); 
				OptionChanged();
			}
		}
        #endregion #AllowEdit 

        #region #AllowDelete 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether the ASPxGrid control allows row deletions.")
		]
		public bool AllowDelete {
			get { return GetBooleanProperty("AllowDelete", true); }
			set { 
				SetBooleanProperty("AllowDelete", true, value); 
				OptionChanged();
			}
		}
        #endregion #AllowDelete 

        #region #ConfirmDelete 
		/// <summary>
		/// Stored independently of AllowDelete, so it can stay true while AllowDelete is false.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether to display a confirmation dialog when the end user tries to delete a row from the ASPxGrid.")
		]
		public bool ConfirmDelete {
			get { return GetBooleanProperty("ConfirmDelete", true); }
			set { 
				SetBooleanProperty("ConfirmDelete", true, value); 
				OptionChanged();
			}
		}
        #endregion #ConfirmDelete 

        #region #ConfirmUnsavedChanges 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value that specifies whether to display a confirmation dialog when an end user tries to close a client browser's window while the grid in it contains data changes that haven't yet been posted to the underlying data source.")
		]
		public bool ConfirmUnsavedChanges {
			get { return GetBooleanProperty("ConfirmUnsavedChanges", false); }
			set { 
				SetBooleanProperty("ConfirmUnsavedChanges", false, value); 
				OptionChanged();
			}
		}
        #endregion #ConfirmUnsavedChanges 

        #region #CancelChanges 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value indicating whether the changes made by the end user are canceled if he does not confirm them manually.")
		]
		public bool CancelChanges {
			get { return GetBooleanProperty("CancelChanges", false); }
			set { 
				SetBooleanProperty("CancelChanges", false, value); 
				OptionChanged();
			}
		}
        #endregion #CancelChanges 

        #region #AutoDataSourceChanging 
		/// <summary>
		/// Kept apart from SynchronizeDataChanges further down. Each has its own key and default,
		/// both true.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether the grid control should change information in the data source automatically.")
		]
		public bool AutoDataSourceChanging {
			get { return GetBooleanProperty("AutoDataSourceChanging", true); }
			set { 
				SetBooleanProperty("AutoDataSourceChanging", true, value); 
				OptionChanged();
			}
		}
        #endregion #AutoDataSourceChanging 

        #region #EnableChildrenViewState 
		[
		NotifyParentProperty(true), 
		DefaultValue(true),
		Description("Gets or sets a value specifying whether view state information of the grid's internal Web controls should be persisted on a page.")
		]
		public bool EnableChildrenViewState {
			get { return GetBooleanProperty("EnableChildrenViewState", true); }
			set { 
				SetBooleanProperty("EnableChildrenViewState", true, value); 
				OptionChanged();
			}
		}
        #endregion #EnableChildrenViewState 

        #region #AutoSorting 
		[
		NotifyParentProperty(true), 
		DefaultValue(true),
		Description("Gets or sets a value specifying whether the ASPxGrid sorts its data automatically or whether manual sorting can be applied.")
		]
		public bool AutoSorting {
			get { return GetBooleanProperty("AutoSorting", true); }
			set { 
				SetBooleanProperty("AutoSorting", true, value); 
				OptionChanged();
			}
		}
        #endregion #AutoSorting 

        #region #ClientSideExpanding 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value specifying whether expansion/collapse of group rows are carried out without generating a postback.")
		]
		public bool ClientSideExpanding {
			get { return GetBooleanProperty("ClientSideExpanding", false); }
			set { 
				SetBooleanProperty("ClientSideExpanding", false, value); 
				OptionChanged();
			}
		}
        #endregion #ClientSideExpanding 

        #region #SynchronizeWidth 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the grid performs synchronization between the total width/height of grid elements (columns and items) and the width/height value set for the grid control.")
		]
		public bool SynchronizeWidth {
			get { return GetBooleanProperty("SynchronizeWidth", true); }
			set { 
				SetBooleanProperty("SynchronizeWidth", true, value); 
				OptionChanged();
			}
		}
        #endregion #SynchronizeWidth 

        #region #EnableGroupingButtons 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value indicating whether grouping buttons are displayed within column headers.")
		]
		public bool EnableGroupingButtons {
			get { return GetBooleanProperty("EnableGroupingButtons", false); }
			set { 
				SetBooleanProperty("EnableGroupingButtons", false, value); 
				OptionChanged();
			}
		}
        #endregion #EnableGroupingButtons 

        #region #EnableMultiSelection 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value indicating whether multiple row selection is enabled in the ASPxGrid control.")
		]
		public bool EnableMultiSelection {
			get { return GetBooleanProperty("EnableMultiSelection", false); }
			set { 
				SetBooleanProperty("EnableMultiSelection", false, value); 
				OptionChanged();
			}
		}
        #endregion #EnableMultiSelection 

        #region #InitializeFocusedRow 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the grid automatically initializes a focused row.")
		]
		public bool InitializeFocusedRow {
			get { return GetBooleanProperty("InitializeFocusedRow", true); }
			set { 
				SetBooleanProperty("InitializeFocusedRow", true, value); 
				OptionChanged();
			}
		}
        #endregion #InitializeFocusedRow 

        #region #KeepRegularBarItemsOrder 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether enabling an option of the ASPxGrid.NavigatorButtons, ASPxGrid.PagerButtons or the ASPxGrid.StatusBarSections property adds the corresponding bar item to the end of the collection or at its native position.")
		]
		public bool KeepRegularBarItemsOrder {
			get { return GetBooleanProperty("KeepRegularBarItemsOrder", true); }
			set { 
				SetBooleanProperty("KeepRegularBarItemsOrder", true, value); 
				OptionChanged();
			}
		}
        #endregion #KeepRegularBarItemsOrder 

        #region #AutoEdit 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value which specifies whether the values of external bound controls are allowed to be modified immediately after the page load and that the grid control will automatically switch to edit mode when a user starts modifying the value of one.")
		]
		public bool AutoEdit {
			get { return GetBooleanProperty("AutoEdit", true); }
			set {
				SetBooleanProperty("AutoEdit", true, value);
				OptionChanged();
			}
		}
        #endregion #AutoEdit

        #region #SynchronizeDataChanges
		/// <summary>
		/// Has the same default, true, as AutoDataSourceChanging, but uses a distinct key. Neither
		/// setter touches the other.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value that specifies whether the grid control is responsible for posting any changes made to its data to its data source.")
		]
		public bool SynchronizeDataChanges {
			get { return GetBooleanProperty("SynchronizeDataChanges", true);  }
			set {
				SetBooleanProperty("SynchronizeDataChanges", true, value);
				OptionChanged();
			}
		}
        #endregion #SynchronizeDataChanges 

        #region #CellSelection 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value specifying whether individual cells can be selected within the focused row.")
		]
		public bool CellSelection {
			get { return GetBooleanProperty("CellSelection", false); }
			set { 
				SetBooleanProperty("CellSelection", false, value); 
				OptionChanged();
			}
		}
        #endregion #CellSelection 
        
		#region #KeepEditing 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value that specifies whether the grid stays in edit mode (if edit mode is currently active) when focus is moved to another data row. ")
		]
		public bool KeepEditing {
			get { return GetBooleanProperty("KeepEditing", false);  }
			set {
				SetBooleanProperty("KeepEditing", false, value);
				OptionChanged();
			}
		}
        #endregion #KeepEditing 
        
		#region #KeepRestoredItems 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value specifying how the grid manages its collection of items when processing a postback.")
		]
		public bool KeepRestoredItems {
			get { return GetBooleanProperty("KeepRestoredItems", false); }
			set {
				SetBooleanProperty("KeepRestoredItems", false, value);
				OptionChanged();
			}
		}
        #endregion #KeepRestoredItems 

		#region #AutoIncrementKeyField 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value indicating whether the key field value is incremented automatically when new rows are added to the grid control.")
		]
		public bool AutoIncrementKeyField {
			get { return GetBooleanProperty("AutoIncrementKeyField", false); }
			set {
				SetBooleanProperty("AutoIncrementKeyField", false, value);
				OptionChanged();
			}
		}
        #endregion #AutoIncrementKeyField 

		#region #UseExtendedGroupRowKeys 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value specifying how grouping rows are identified within the grid.")
		]
		public bool UseExtendedGroupRowKeys {
			get { return GetBooleanProperty("UseExtendedGroupRowKeys", false); }
			set {
				SetBooleanProperty("UseExtendedGroupRowKeys", false, value);
				OptionChanged();
			}
		}
        #endregion #UseExtendedGroupRowKeys 

		#region #FixedPageNavigation 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value specifying whether the grid uses fixed page navigation mode.")
		]
		public bool FixedPageNavigation {
			get { return GetBooleanProperty("FixedPageNavigation", false); }
			set {
				SetBooleanProperty("FixedPageNavigation", false, value);
				OptionChanged();
			}
		}
        #endregion #FixedPageNavigation       
        
		#region #HideGroupedColumns 
		/// <summary>
		/// Defaults to true, so a fresh instance reads true. ClearAll turns it to false like every
		/// other boolean.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether grouping columns are displayed within the grid.")
		]
		public bool HideGroupedColumns {
			get { return GetBooleanProperty("HideGroupedColumns", true); }
			set {
				SetBooleanProperty("HideGroupedColumns", true, value);
				OptionChanged();
			}
		}
        #endregion #HideGroupedColumns

        #region #PostBackOnKeyPress 
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether a postback is generated when an end user presses a key while the grid is working in server-side mode and has focus.")
		]
		public bool PostBackOnKeyPress {
			get { return GetBooleanProperty("PostBackOnKeyPress", true); }
			set {
				SetBooleanProperty("PostBackOnKeyPress", true, value);
				OptionChanged();
			}
		}
        #endregion #PostBackOnKeyPress 

		#region #KeepWidth 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value which specifies whether the grid's width can be changed by end users (by dragging columns' headers to resize them) at runtime.")
		]
		public bool KeepWidth {
			get { return GetBooleanProperty("KeepWidth", false); }
			set {
				SetBooleanProperty("KeepWidth", false, value);
				OptionChanged();
			}
		}
        #endregion #KeepWidth 

		#region #EnableHtmlTagsInValues 
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Gets or sets a value that specifies whether the grid keeps any values in its cells that are HTML as HTML, or instead strips out the HTML markers from it.") 
		]
		public bool EnableHtmlTagsInValues {
			get { return GetBooleanProperty("EnableHtmlTagsInValues", false); }
			set {
				SetBooleanProperty("EnableHtmlTagsInValues", false, value);
				OptionChanged(); 
			}
		}
        #endregion #EnableHtmlTagsInValues 

        #region #ClientSideInitialization 
		/// <summary>
		/// The property shares its name with its enum type. Under the C# rule for a member whose
		/// name matches its type, ClientSideInitialization.Automatic in the attribute and accessors
		/// resolves to the enum member, so renaming either one changes how these references bind.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(ClientSideInitialization.Automatic),
		Description("Gets or sets a value that specifies the manner in which the grid object is initialized on the client side.")
		]
		public ClientSideInitialization ClientSideInitialization {
			// The result of GetEnumProperty is cast back to the enum type. The getter, setter,
			// ClearAll and Assign all use Automatic as the default, matching DefaultValue.
			get { return (ClientSideInitialization)GetEnumProperty("ClientSideInitialization", ClientSideInitialization.Automatic); }
			set {
				SetEnumProperty("ClientSideInitialization", ClientSideInitialization.Automatic, value);
				OptionChanged();
			}
		}
        #endregion #ClientSideInitialization 
        

		#region #FireCustomRenderEvents 
		[
		NotifyParentProperty(true),
		DefaultValue(FireCustomRenderEvents.BeforeDefaultRender),
		Description("Gets or sets a value that specifies the manner in which custom render events will fire on the client side.")
		]
		public FireCustomRenderEvents FireCustomRenderEvents {
			// Same pattern as ClientSideInitialization, with BeforeDefaultRender as the default in
			// the attribute, getter, setter, ClearAll and Assign.
			get { return (FireCustomRenderEvents)GetEnumProperty("FireCustomRenderEvents", FireCustomRenderEvents.BeforeDefaultRender); }
			set {
				SetEnumProperty("FireCustomRenderEvents", FireCustomRenderEvents.BeforeDefaultRender, value);
				OptionChanged();
			}
		}
        #endregion #FireCustomRenderEvents 

        /// <summary>
        /// The parameterless form gives the base constructor no owner. OptionChangedEx acts only
        /// when owner turns out to be an ASPxGrid.
        /// </summary>
        public BehaviorOptions(): base() {
		}
		/// <summary>
		/// Hands owner to the base Options constructor. OptionChangedEx later tests the inherited
		/// owner field with an as-cast.
		/// </summary>
		public BehaviorOptions(IOptionsOwner owner): base(owner) {
		}

        /// <summary>
        /// Tells the owning grid to reset its row list through ResetRowListCreated. The as-cast
        /// yields null when owner is null or is not an ASPxGrid, and in that case the method does
        /// nothing.
        /// </summary>
        private void OptionChangedEx() {
            ASPxGrid grid = owner as ASPxGrid;
            if(grid != null) {
                grid.ResetRowListCreated();
            }
        }

        /// <summary>
        /// Sets every boolean option except the obsolete PostBackOnRowDblClick to false, whatever
        /// its default. The two enum options are written with their defaults, Automatic and
        /// BeforeDefaultRender. It calls the helpers directly rather than the setters, so only the
        /// single OptionChanged at the end fires instead of one per option. For example, a fresh
        /// instance reads EnableSorting true and KeepWidth false; after ClearAll both read false.
        /// </summary>
        public override void ClearAll() {
            // Flags that default to true, like this one, change value here. Flags that default to
            // false, such as PostBackOnFocusedChanged below, are simply rewritten with false.
            SetBooleanProperty("EnableHeaderClick", true, false);
            SetBooleanProperty("EnableSorting", true, false);
            SetBooleanProperty("EnableMultiSorting", true, false);
            SetBooleanProperty("EnableHeaderDragging", true, false);
            SetBooleanProperty("EnableGrouping", true, false);
            SetBooleanProperty("EnableColumnMoving", true, false);
            SetBooleanProperty("EnableColumnSizing", true, false);
            SetBooleanProperty("EnableRowDblClick", true, false);
            SetBooleanProperty("EnableFocusedRowClick", true, false);
            SetBooleanProperty("PostBackOnFocusedChanged", false, false);
            SetBooleanProperty("AutoExpand", false, false);
            SetBooleanProperty("AutoCollapse", false, false);
            SetBooleanProperty("AllowInsert", true, false);
            SetBooleanProperty("AllowAppend", true, false);
            SetBooleanProperty("AllowEdit", true, false);
            SetBooleanProperty("AllowDelete", true, false);
            SetBooleanProperty("ConfirmDelete", true, false);
            SetBooleanProperty("ConfirmUnsavedChanges", false, false);
            SetBooleanProperty("CancelChanges", false, false);
            SetBooleanProperty("AutoDataSourceChanging", true, false);
            SetBooleanProperty("EnableChildrenViewState", true, false);
            SetBooleanProperty("AutoSorting", true, false);
            SetBooleanProperty("ClientSideExpanding", false, false);
            SetBooleanProperty("SynchronizeWidth", true, false);
            SetBooleanProperty("EnableGroupingButtons", false, false);
            SetBooleanProperty("EnableMultiSelection", false, false);
            SetBooleanProperty("InitializeFocusedRow", true, false);
            SetBooleanProperty("KeepRegularBarItemsOrder", true, false);
            SetBooleanProperty("AutoEdit", true, false);
            SetBooleanProperty("SynchronizeDataChanges", true, false);
            SetBooleanProperty("CellSelection", false, false);
            SetBooleanProperty("KeepEditing", false, false);
            SetBooleanProperty("KeepRestoredItems", false, false);
            SetBooleanProperty("AutoIncrementKeyField", false, false);
            SetBooleanProperty("UseExtendedGroupRowKeys", false, false);
            SetBooleanProperty("FixedPageNavigation", false, false);
            SetBooleanProperty("HideGroupedColumns", true, false);
            SetBooleanProperty("PostBackOnKeyPress", true, false);
            SetBooleanProperty("KeepWidth", false, false);
            SetBooleanProperty("EnableHtmlTagsInValues", false, false);
            // The enums are written with their default as the new value, so they are reset rather
            // than switched off.
            SetEnumProperty("ClientSideInitialization", ClientSideInitialization.Automatic, ClientSideInitialization.Automatic);
            SetEnumProperty("FireCustomRenderEvents", FireCustomRenderEvents.BeforeDefaultRender, FireCustomRenderEvents.BeforeDefaultRender);
            // One notification for the whole batch, raised after every key is written, so
            // listeners never see a partly cleared set.
            OptionChanged();
        }
		/// <summary>
		/// Copies every option except PostBackOnRowDblClick from source when source is a
		/// BehaviorOptions. For null or any other Options subtype, the as-cast gives null and the
		/// method returns without changing anything or raising OptionChanged. For example, a src
		/// reading EnableSorting false and AutoExpand true leaves this instance reading
		/// EnableSorting false and AutoExpand true, with a single OptionChanged.
		/// </summary>
		public override void Assign(Options source) {
			BehaviorOptions src = source as BehaviorOptions;
			if(src != null) {
				// Values come from src's public getters. Each line repeats the key and default
				// literal of the matching property, so a mismatch in either would copy into a
				// different entry or under a different default.
				SetBooleanProperty("EnableHeaderClick", true, src.EnableHeaderClick);
				SetBooleanProperty("EnableSorting", true, src.EnableSorting);
				SetBooleanProperty("EnableMultiSorting", true, src.EnableMultiSorting);
				SetBooleanProperty("EnableHeaderDragging", true, src.EnableHeaderDragging);
				SetBooleanProperty("EnableGrouping", true, src.EnableGrouping);
				SetBooleanProperty("EnableColumnMoving", true, src.EnableColumnMoving);
				SetBooleanProperty("EnableColumnSizing", true, src.EnableColumnSizing);
				SetBooleanProperty("EnableRowDblClick", true, src.EnableRowDblClick);
                SetBooleanProperty("EnableFocusedRowClick", true, src.EnableFocusedRowClick);
                SetBooleanProperty("PostBackOnFocusedChanged", false, src.PostBackOnFocusedChanged);
				SetBooleanProperty("AutoExpand", false, src.AutoExpand);
				SetBooleanProperty("AutoCollapse", false, src.AutoCollapse);
				SetBooleanProperty("AllowInsert", true, src.AllowInsert);
				SetBooleanProperty("AllowAppend", true, src.AllowAppend);
				SetBooleanProperty("AllowEdit", true, src.AllowEdit);
				SetBooleanProperty("AllowDelete", true, src.AllowDelete);
				SetBooleanProperty("ConfirmDelete", true, src.ConfirmDelete);
				SetBooleanProperty("ConfirmUnsavedChanges", false, src.ConfirmUnsavedChanges);
				SetBooleanProperty("CancelChanges", false, src.CancelChanges);
				SetBooleanProperty("AutoDataSourceChanging", true, src.AutoDataSourceChanging);
				SetBooleanProperty("EnableChildrenViewState", true, src.EnableChildrenViewState);
				SetBooleanProperty("AutoSorting", true, src.AutoSorting);
				SetBooleanProperty("ClientSideExpanding", false, src.ClientSideExpanding);
				SetBooleanProperty("SynchronizeWidth", true, src.SynchronizeWidth);
				SetBooleanProperty("EnableGroupingButtons", false, src.EnableGroupingButtons);
				SetBooleanProperty("EnableMultiSelection", false, src.EnableMultiSelection);
				SetBooleanProperty("InitializeFocusedRow", true, src.InitializeFocusedRow);
				SetBooleanProperty("KeepRegularBarItemsOrder", true, src.KeepRegularBarItemsOrder);
                SetBooleanProperty("AutoEdit", true, src.AutoEdit);
				SetBooleanProperty("SynchronizeDataChanges", true, src.SynchronizeDataChanges);
				SetBooleanProperty("CellSelection", false, src.CellSelection);
				SetBooleanProperty("KeepEditing", false, src.KeepEditing);
				SetBooleanProperty("KeepRestoredItems", false, src.KeepRestoredItems);
				SetBooleanProperty("AutoIncrementKeyField", false, src.AutoIncrementKeyField);
				SetBooleanProperty("UseExtendedGroupRowKeys", false, src.UseExtendedGroupRowKeys);
				SetBooleanProperty("FixedPageNavigation", false, src.FixedPageNavigation);
				SetBooleanProperty("HideGroupedColumns", true, src.HideGroupedColumns);
				SetBooleanProperty("PostBackOnKeyPress", true, src.PostBackOnKeyPress);
				SetBooleanProperty("KeepWidth", false, src.KeepWidth);
				SetBooleanProperty("EnableHtmlTagsInValues", false, src.EnableHtmlTagsInValues);
				// Enum values are copied as they stand, using the same default literal as the
				// property's own accessors.
				SetEnumProperty("ClientSideInitialization", ClientSideInitialization.Automatic, src.ClientSideInitialization);
				SetEnumProperty("FireCustomRenderEvents", FireCustomRenderEvents.BeforeDefaultRender, src.FireCustomRenderEvents);
				// Raised once, inside the type check, after all keys are copied, so a rejected
				// source produces no notification.
				OptionChanged();
			}
		}
	}
}
