/*
 * Holds the image paths a grid uses for its row buttons, search button, group expand/collapse
 * buttons and column-drag arrows. Each path is a string property kept in the inherited ViewState
 * store under a short key. Every getter returns a fallback when its key holds null, and every
 * setter stores null when given that same fallback, so only values that differ from the fallback
 * take up state. Normal-state images fall back to file names from the constants, while hot-track
 * and pressed images fall back to an empty string. Each setter then calls the inherited Changed,
 * and Assign copies another instance's values in through those same setters.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Subclasses BarButtonImages and adds grid-specific image properties without declaring fields
	/// of its own. All values live in the inherited ViewState under string keys that must stay
	/// stable, because a renamed key would no longer read values already stored under the old one.
	/// </summary>
	public class ASPxGridImages : BarButtonImages {
		#region Constants
		/// <summary>
		/// Default file names for the normal state. Each one does three jobs for its property: it
		/// is the getter's fallback, the value the setter maps to null, and the DefaultValue
		/// attribute's argument. Editing one constant therefore moves all three together.
		/// </summary>
		internal const string DefaultImgIndicator = "rbIndicator.gif";
		internal const string DefaultImgRBInsert = "rbIns.gif";
		internal const string DefaultImgRBAppend = "rbAppend.gif";
		internal const string DefaultImgRBEdit = "rbEdit.gif";
		internal const string DefaultImgRBDelete = "rbDel.gif";
		internal const string DefaultImgRBPost = "rbPost.gif";
		internal const string DefaultImgRBCancel = "rbCancel.gif";
		internal const string DefaultImgBtnSearch = "sbSearch.gif";
		internal const string DefaultImgDHArrowUp = "dhArrowUp.gif";
		internal const string DefaultImgDHArrowDown = "dhArrowDown.gif";
		internal const string DefaultImgExpand = "ebExpand.gif";
		internal const string DefaultImgCollapse = "ebCollapse.gif";

		/// <summary>
		/// Defaults for the obsolete NS4 properties further down. They follow the same
		/// fallback-and-null rule as the constants above, and only those hidden properties read
		/// them.
		/// </summary>
		internal const string DefaultImgIndicatorNS4 = "rbIndicatorNS4.gif";
		internal const string DefaultImgRBInsertNS4 = "rbInsNS4.gif";
		internal const string DefaultImgRBAppendNS4 = "rbAppendNS4.gif";
		internal const string DefaultImgRBEditNS4 = "rbEditNS4.gif";
		internal const string DefaultImgRBDeleteNS4 = "rbDelNS4.gif";
		internal const string DefaultImgRBPostNS4 = "rbPostNS4.gif";
		internal const string DefaultImgRBCancelNS4 = "rbCancelNS4.gif";
		internal const string DefaultImgBtnSearchNS4 = "sbSearchNS4.gif";
		#endregion

		#region Properties
		#region ImgIndicator
		/// <summary>
		/// DefaultValue names the same constant the getter falls back to, so a designer that skips
		/// default values writes nothing while the property is unchanged.
		/// NotifyParentProperty(true) makes the property grid refresh the parent property on a
		/// change, and Editor opens an image URL picker. Every visible property below repeats this
		/// attribute set.
		/// </summary>
		[
		DefaultValue(DefaultImgIndicator), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the normal state."),
		]
		public string ImgIndicator {
			// A null entry means the value was never set or was reset, so the getter yields
			// DefaultImgIndicator. Any stored string is cast back and returned as is.
			get { 
				object obj = ViewState["ImgIndicator"];
				return (obj == null) ? DefaultImgIndicator : (string)obj; 
			}
			set { 
				// The comparison is case-sensitive string equality. Assigning "rbIndicator.gif"
				// stores null, so the getter keeps yielding the default, and assigning
				// "custom.gif" stores it. Null also differs from the default, is stored as null
				// and reads back as the default. An empty string is stored and read back as empty,
				// not as the default.
				ViewState["ImgIndicator"] = (value != DefaultImgIndicator) ? value : null;  
				// Runs after every write, including a write that only restores the default; what
				// it does with the change is decided in the base class.
				Changed();
			}
		}
 #endregion
		#region ImgRBInsert

		[
		DefaultValue(DefaultImgRBInsert),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the normal state."),
		]
		public string ImgRBInsert {
			get { 
				// The state key "ImgRBIns" is shorter than the property name. The getter and
				// setter must use the identical key, or a written value would never be read back.
				object obj = ViewState["ImgRBIns"];
				return (obj == null) ? DefaultImgRBInsert : (string)obj; 
			}
			set { 
				ViewState["ImgRBIns"] = (value != DefaultImgRBInsert) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBAppend

		[
		DefaultValue(DefaultImgRBAppend), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the normal state."),
		]
		public string ImgRBAppend {
			get { 
				// The key "ImgRBApp" is abbreviated as well. "ImgRBDel" and "ImgBSearch" below
				// follow the same approach.
				object obj = ViewState["ImgRBApp"];
				return (obj == null) ? DefaultImgRBAppend : (string)obj; 
			}
			set { 
				ViewState["ImgRBApp"] = (value != DefaultImgRBAppend) ? value : null;  
				Changed();
			}
		}
 #endregion
		#region ImgRBEdit

		[
		DefaultValue(DefaultImgRBEdit), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the normal state. "),
		]
		public string ImgRBEdit {
			get { 
				object obj = ViewState["ImgRBEdit"];
				return (obj == null) ? DefaultImgRBEdit : (string)obj; 
			}
			set { 
				ViewState["ImgRBEdit"] = (value != DefaultImgRBEdit) ? value : null;  
				Changed();
			}
		}
 #endregion
		#region ImgRBDelete

		[
		DefaultValue(DefaultImgRBDelete), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the normal state."),
		]
		public string ImgRBDelete {
			get { 
				object obj = ViewState["ImgRBDel"];
				return (obj == null) ? DefaultImgRBDelete : (string)obj; 
			}
			set { 
				ViewState["ImgRBDel"] = (value != DefaultImgRBDelete) ? value : null;  
				Changed();
			}
		}
 #endregion
		#region ImgRBPost

		[
		DefaultValue(DefaultImgRBPost), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the normal state."),
		]
		public string ImgRBPost {
			get { 
				object obj = ViewState["ImgRBPost"];
				return (obj == null) ? DefaultImgRBPost : (string)obj; 
			}
			set { 
				ViewState["ImgRBPost"] = (value != DefaultImgRBPost) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBCancel

		[
		DefaultValue(DefaultImgRBCancel), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the normal state."),
		]
		public string ImgRBCancel {
			// This key matches the property name exactly, unlike the insert, append and delete
			// keys. Because key naming is not uniform, look each key up rather than deriving it
			// from the property name.
			get { 
				object obj = ViewState["ImgRBCancel"];
				return (obj == null) ? DefaultImgRBCancel : (string)obj; 
			}
			set { 
				ViewState["ImgRBCancel"] = (value != DefaultImgRBCancel) ? value : null;  
				Changed();
			}
		}
 #endregion
		#region ImgBtnSearch

		[
		DefaultValue(DefaultImgBtnSearch), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the normal state."),
		]
		public string ImgBtnSearch {
			get { 
				// "ImgBSearch" is the key for ImgBtnSearch. Its hot-track, pressed and NS4
				// variants append HT, P and NS4 to this abbreviated key, not to the property name.
				object obj = ViewState["ImgBSearch"];
				return (obj == null) ? DefaultImgBtnSearch : (string)obj; 
			}
			set { 
				ViewState["ImgBSearch"] = (value != DefaultImgBtnSearch) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgExpand

		[
		DefaultValue(DefaultImgExpand), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when its corresponding group row is collapsed."),
		]
		public string ImgExpand {
			get { 
				// Expand and collapse images serve the same button, chosen by whether the group
				// row is collapsed or expanded. Each has its own key and default, so setting one
				// leaves the other untouched.
				object obj = ViewState["ImgExpand"];
				return (obj == null) ? DefaultImgExpand : (string)obj; 
			}
			set { 
				ViewState["ImgExpand"] = (value != DefaultImgExpand) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgCollapse

		[
		DefaultValue(DefaultImgCollapse), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when its corresponding group row is expanded."),
		]
		public string ImgCollapse {
			get { 
				object obj = ViewState["ImgCollapse"];
				return (obj == null) ? DefaultImgCollapse : (string)obj; 
			}
			set { 
				ViewState["ImgCollapse"] = (value != DefaultImgCollapse) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgIndicatorHotTrack

		/// <summary>
		/// Hot-track images have no default file. DefaultValue("") matches the getter's fallback,
		/// so an unset hot-track image reads back as an empty string, not as the normal-state
		/// image.
		/// </summary>
		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the hot-tracked state."),
		]
		public string ImgIndicatorHotTrack {
			get {
				// Hot-track keys append "HT" to the normal-state key, as in "ImgIndicatorHT".
				// Normal and hot-track images are therefore stored apart, and clearing one does
				// not clear the other.
				object obj = ViewState["ImgIndicatorHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				// Here the empty string plays the part the default constant plays above. Assigning
				// "" or null stores null and reads back as "", while "ind_hover.gif" is stored and
				// returned.
				ViewState["ImgIndicatorHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBInsertHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the hot-tracked state."),
		]
		public string ImgRBInsertHotTrack {
			get {
				object obj = ViewState["ImgRBInsHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBInsHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBAppendHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the hot-tracked state. "),
		]
		public string ImgRBAppendHotTrack {
			get {
				object obj = ViewState["ImgRBAppHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBAppHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBEditHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the hot-tracked state."),
		]
		public string ImgRBEditHotTrack {
			get {
				object obj = ViewState["ImgRBEditHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBEditHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBDeleteHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the hot-tracked state."),
		]
		public string ImgRBDeleteHotTrack {
			get {
				object obj = ViewState["ImgRBDelHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBDelHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBPostHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the hot-tracked state."),
		]
		public string ImgRBPostHotTrack {
			get {
				object obj = ViewState["ImgRBPostHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBPostHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBCancelHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the hot-tracked state."),
		]
		public string ImgRBCancelHotTrack {
			get {
				object obj = ViewState["ImgRBCancelHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBCancelHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgBtnSearchHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the hot-tracked state."),
		]
		public string ImgBtnSearchHotTrack {
			get {
				object obj = ViewState["ImgBSearchHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgBSearchHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
 #endregion
		#region ImgExpandHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the hot-tracked state and its corresponding group row is collapsed."),
		]
		public string ImgExpandHotTrack {
			// This property does not fall back to ImgExpand by itself. With nothing set it returns
			// "", and the same holds for every hot-track and pressed property.
			get {
				object obj = ViewState["ImgExpandHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgExpandHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
 #endregion
		#region ImgCollapseHotTrack

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the hot-tracked state and its corresponding group row is expanded."),
		]
		public string ImgCollapseHotTrack {
			get {
				object obj = ViewState["ImgCollapseHT"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgCollapseHT"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgIndicatorPressed

		/// <summary>
		/// Pressed-state images work like the hot-track ones, with "" as both fallback and reset
		/// value and a "P" suffix on the state key.
		/// </summary>
		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the pressed state."),
		]
		public string ImgIndicatorPressed {
			get {
				object obj = ViewState["ImgIndicatorP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				// Writing "" here removes a previously stored pressed image, since null is stored
				// in its place and the getter then reports "".
				ViewState["ImgIndicatorP"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBInsertPressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the pressed state."),
		]
		public string ImgRBInsertPressed {
			get {
				object obj = ViewState["ImgRBInsP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBInsP"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBAppendPressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the pressed state."),
		]
		public string ImgRBAppendPressed {
			get {
				object obj = ViewState["ImgRBAppP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBAppP"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBEditPressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the pressed state."),
		]
		public string ImgRBEditPressed {
			get {
				object obj = ViewState["ImgRBEditP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBEditP"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBDeletePressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the pressed state."),
		]
		public string ImgRBDeletePressed {
			get {
				object obj = ViewState["ImgRBDelP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBDelP"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBPostPressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the pressed state."),
		]
		public string ImgRBPostPressed {
			get {
				object obj = ViewState["ImgRBPostP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBPostP"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBCancelPressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the pressed state."),
		]
		public string ImgRBCancelPressed {
			get {
				object obj = ViewState["ImgRBCancelP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgRBCancelP"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgBtnSearchPressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the pressed state."),
		]
		public string ImgBtnSearchPressed {
			get {
				object obj = ViewState["ImgBSearchP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgBSearchP"] = (value != "") ? value : null;  
				Changed();
			}
		}
 #endregion
		#region ImgExpandPressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the pressed state and its corresponding group row is collapsed."),
		]
		public string ImgExpandPressed {
			get {
				object obj = ViewState["ImgExpandP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgExpandP"] = (value != "") ? value : null;  
				Changed();
			}
		}
 #endregion
		#region ImgCollapsePressed

		[
		DefaultValue(""), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the pressed state and its corresponding group row is expanded."),
		]
		public string ImgCollapsePressed {
			get {
				object obj = ViewState["ImgCollapseP"];
				return (obj == null) ? "" : (string)obj; 
			}
			set {
				ViewState["ImgCollapseP"] = (value != "") ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgDraggingHeaderArrowUp

		/// <summary>
		/// Unlike hot-track and pressed images, the two drag arrows have file defaults and follow
		/// the normal-state pattern. Assigning DefaultImgDHArrowUp stores null, and the getter
		/// keeps returning that default.
		/// </summary>
		[
		DefaultValue(DefaultImgDHArrowUp), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the bottom indicating image displayed when a column header is dragged."),
		]
		public string ImgDraggingHeaderArrowUp {
			get { 
				object obj = ViewState["ImgDHArrowUp"];
				return (obj == null) ? DefaultImgDHArrowUp : (string)obj; 
			}
			set { 
				ViewState["ImgDHArrowUp"] = (value != DefaultImgDHArrowUp) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgDraggingHeaderArrowDown

		/// <summary>
		/// Stored under "ImgDHArrowDown" with its own default. Assign copies this arrow before the
		/// up arrow, and the order has no effect because the two use separate keys.
		/// </summary>
		[
		DefaultValue(DefaultImgDHArrowDown), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), 
		Bindable(true),
		Description("Gets or sets the path to the top indicating image displayed when a column header is dragged."),
		]
		public string ImgDraggingHeaderArrowDown {
			get { 
				object obj = ViewState["ImgDHArrowDown"];
				return (obj == null) ? DefaultImgDHArrowDown : (string)obj; 
			}
			set { 
				ViewState["ImgDHArrowDown"] = (value != DefaultImgDHArrowDown) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgIndicatorNS4

		/// <summary>
		/// These obsolete properties are hidden from the property grid by Browsable(false) and
		/// carry no Editor or NotifyParentProperty attributes. They still read and write their own
		/// state keys under the same fallback-and-null rule, and their setters still call Changed.
		/// </summary>
		[Obsolete("Don't use the ImgIndicatorNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")]
		[
		Browsable(false), 
		DefaultValue(DefaultImgIndicatorNS4), 
		]
		public string ImgIndicatorNS4 {
			// Falls back to DefaultImgIndicatorNS4, not to DefaultImgIndicator. An unset NS4 image
			// therefore reads as its own file name even when ImgIndicator has been customised.
			get { 
				object obj = ViewState["ImgIndicatorNS4"];
				return (obj == null) ? DefaultImgIndicatorNS4 : (string)obj; 
			}
			set { 
				ViewState["ImgIndicatorNS4"] = (value != DefaultImgIndicatorNS4) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBInsertNS4

		[Obsolete("Don't use the ImgRBInsertNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")]
		[
		Browsable(false), 
		DefaultValue(DefaultImgRBInsertNS4), 
		]
		public string ImgRBInsertNS4 {
			get { 
				object obj = ViewState["ImgRBInsNS4"];
				return (obj == null) ? DefaultImgRBInsertNS4 : (string)obj; 
			}
			set { 
				ViewState["ImgRBInsNS4"] = (value != DefaultImgRBInsertNS4) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBAppendNS4

		[Obsolete("Don't use the ImgRBAppendNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")]
		[
		Browsable(false), 
		DefaultValue(DefaultImgRBAppendNS4), 
		]
		public string ImgRBAppendNS4 {
			get { 
				object obj = ViewState["ImgRBAppNS4"];
				return (obj == null) ? DefaultImgRBAppendNS4 : (string)obj; 
			}
			set { 
				ViewState["ImgRBAppNS4"] = (value != DefaultImgRBAppendNS4) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBEditNS4

		[Obsolete("Don't use the ImgRBEditNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")]
		[
		Browsable(false), 
		DefaultValue(DefaultImgRBEditNS4), 
		]
		public string ImgRBEditNS4 {
			get { 
				object obj = ViewState["ImgRBEditNS4"];
				return (obj == null) ? DefaultImgRBEditNS4 : (string)obj; 
			}
			set { 
				ViewState["ImgRBEditNS4"] = (value != DefaultImgRBEditNS4) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBDeleteNS4

		[Obsolete("Don't use the ImgRBDeleteNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")]
		[
		Browsable(false), 
		DefaultValue(DefaultImgRBDeleteNS4), 
		]
		public string ImgRBDeleteNS4 {
			get { 
				object obj = ViewState["ImgRBDelNS4"];
				return (obj == null) ? DefaultImgRBDeleteNS4 : (string)obj; 
			}
			set { 
				ViewState["ImgRBDelNS4"] = (value != DefaultImgRBDeleteNS4) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBPostNS4

		[Obsolete("Don't use the ImgRBPostNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")]
		[
		Browsable(false), 
		DefaultValue(DefaultImgRBPostNS4), 
		]
		public string ImgRBPostNS4 {
			get { 
				object obj = ViewState["ImgRBPostNS4"];
				return (obj == null) ? DefaultImgRBPostNS4 : (string)obj; 
			}
			set { 
				ViewState["ImgRBPostNS4"] = (value != DefaultImgRBPostNS4) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgRBCancelNS4

		[Obsolete("Don't use the ImgRBCancelNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")]
		[
		Browsable(false), 
		DefaultValue(DefaultImgRBCancelNS4), 
		]
		public string ImgRBCancelNS4 {
			get { 
				object obj = ViewState["ImgRBCancelNS4"];
				return (obj == null) ? DefaultImgRBCancelNS4 : (string)obj; 
			}
			set { 
				ViewState["ImgRBCancelNS4"] = (value != DefaultImgRBCancelNS4) ? value : null;  
				Changed();
			}
		}
		#endregion
		#region ImgBtnSearchNS4

		[Obsolete("Don't use the ImgBtnSearchNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")]
		[
		Browsable(false), 
		DefaultValue(DefaultImgBtnSearchNS4), 
		]
		public string ImgBtnSearchNS4 {
			// The key continues the abbreviated "ImgBSearch" stem with an NS4 suffix, so it does
			// not clash with the search button's normal, hot-track or pressed keys.
			get { 
				object obj = ViewState["ImgBSearchNS4"];
				return (obj == null) ? DefaultImgBtnSearchNS4 : (string)obj; 
			}
			set { 
				ViewState["ImgBSearchNS4"] = (value != DefaultImgBtnSearchNS4) ? value : null;  
				Changed();
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// The owning grid is handed to the base constructor. No state is written here, so every
		/// property starts out reading its fallback.
		/// </summary>
		public ASPxGridImages(ASPxGrid owner) 
			: base(owner) { }

		/// <summary>
		/// Copies the effective image values of another ASPxGridImages onto this one. A source of
		/// any other type is ignored, and nothing changes.
		/// </summary>
		public override void Assign(SerialPropertyHolder source) {
			// The as cast yields null for a null source or a source of another type. The check
			// below then turns that case into a no-op instead of an exception.
			ASPxGridImages src = source as ASPxGridImages;
			if(src != null) {
				// Each line reads the source getter, so an unset source property hands over its
				// fallback, and the setter here turns that fallback back into null. State stays
				// just as sparse on both sides, and Changed runs once per assignment, thirty-two
				// times in all.
				ImgIndicator = src.ImgIndicator;
				ImgRBInsert = src.ImgRBInsert;
				ImgRBAppend = src.ImgRBAppend;
				ImgRBEdit = src.ImgRBEdit;
				ImgRBDelete = src.ImgRBDelete;
				ImgRBPost = src.ImgRBPost;
				ImgRBCancel = src.ImgRBCancel;
				ImgBtnSearch = src.ImgBtnSearch;
				ImgExpand = src.ImgExpand;
				ImgCollapse = src.ImgCollapse;
				// Hot-track and pressed copies carry empty strings across unchanged. An image
				// cleared on the source is therefore cleared here as well, and a custom one
				// overwrites whatever this instance held.
				ImgIndicatorHotTrack = src.ImgIndicatorHotTrack;
				ImgRBInsertHotTrack = src.ImgRBInsertHotTrack;
				ImgRBAppendHotTrack = src.ImgRBAppendHotTrack;
				ImgRBEditHotTrack = src.ImgRBEditHotTrack;
				ImgRBDeleteHotTrack = src.ImgRBDeleteHotTrack;
				ImgRBPostHotTrack = src.ImgRBPostHotTrack;
				ImgRBCancelHotTrack = src.ImgRBCancelHotTrack;
				ImgBtnSearchHotTrack = src.ImgBtnSearchHotTrack;
				ImgExpandHotTrack = src.ImgExpandHotTrack;
				ImgCollapseHotTrack = src.ImgCollapseHotTrack;
				ImgIndicatorPressed = src.ImgIndicatorPressed;
				ImgRBInsertPressed = src.ImgRBInsertPressed;
				ImgRBAppendPressed = src.ImgRBAppendPressed;
				ImgRBEditPressed = src.ImgRBEditPressed;
				ImgRBDeletePressed = src.ImgRBDeletePressed;
				ImgRBPostPressed = src.ImgRBPostPressed;
				ImgRBCancelPressed = src.ImgRBCancelPressed;
				ImgBtnSearchPressed = src.ImgBtnSearchPressed;
				ImgExpandPressed = src.ImgExpandPressed;
				ImgCollapsePressed = src.ImgCollapsePressed;
				// The drag arrows are copied last. The eight NS4 properties are not among those
				// assigned, so their values here remain as they were before Assign.
				ImgDraggingHeaderArrowDown = src.ImgDraggingHeaderArrowDown;
				ImgDraggingHeaderArrowUp = src.ImgDraggingHeaderArrowUp;
			}
		}
	}
}
