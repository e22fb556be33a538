/*
 * Stores the image URLs, scroll-bar back color and sizes used for dropdown buttons and scroll
 * bars, keeping each value through the base class's typed Get/Set helpers under a key equal to the
 * property name with a matching default. Every property setter writes its value and then calls
 * OnChange, which notifies the owning LookAndFeel only when no update batch is open. BeginUpdate
 * and EndUpdate keep a nesting counter, and Reset, CopyFrom and Assign wrap their many assignments
 * in such a batch. As a result the owner hears one OnChanged when the outermost batch closes
 * instead of one per property.
 */
#region Using directives


using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls.Design;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	#region LookAndFeel elements settings
	/// <summary>
	/// The expandable converter lets a property grid show these settings as a nested, expandable
	/// entry under the owning object.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LookAndFeelElementsSettings: StateManager {
		/// <summary>
		/// Owner told about changes; stays null when the parameterless constructor is used, in
		/// which case values are still stored but nobody is notified.
		/// </summary>
		private LookAndFeel lookAndFeel = null;
		/// <summary>
		/// Depth of open BeginUpdate calls; notifications are held back while it is above zero, so
		/// every BeginUpdate must be matched by exactly one EndUpdate.
		/// </summary>
		private int updateLock = 0; 

		/// <summary>
		/// Creates settings with no owner, so OnChange never forwards anything.
		/// </summary>
		public LookAndFeelElementsSettings() { 
		}
		/// <summary>
		/// Binds the settings to the LookAndFeel whose OnChanged is called after each unbatched
		/// change or closed batch.
		/// </summary>
		public LookAndFeelElementsSettings(LookAndFeel lookAndFeel) {
			this.lookAndFeel = lookAndFeel;
		}

		/// <summary>
		/// Returning an empty string keeps the collapsed entry for this object blank instead of
		/// showing the type name that object.ToString would give.
		/// </summary>
		public override string ToString() {
			return string.Empty;
		}

		#region Assign & CopyFrom
		/// <summary>
		/// Resets every property to its default and then overlays the non-default values of
		/// settings. Because CopyFrom skips source values equal to the default, and Reset has
		/// already put the target at the default, the result matches the source in every property.
		/// The outer batch spans both steps. The counter goes 1 here, 2 inside Reset, back to 1, 2
		/// inside CopyFrom, back to 1, and 0 in the final EndUpdate, so the owner is notified
		/// exactly once.
		/// </summary>
		public virtual void Assign(LookAndFeelElementsSettings settings) {
			BeginUpdate();
			try { 
				Reset();
				CopyFrom(settings);
			}
			finally {
				EndUpdate();
			}
		}

		/// <summary>
		/// Merges rather than replaces: a source property still at its default leaves this object's
		/// value untouched. For example, a source DropDownImageUrl of "edtDropDown.gif" keeps the
		/// target's current URL, while "a.gif" overwrites it. A null settings throws on the first
		/// read, but the finally block still runs EndUpdate, so the counter stays balanced.
		/// </summary>
		public virtual void CopyFrom(LookAndFeelElementsSettings settings) {
			BeginUpdate();
			try {
				// Each test compares against the same default constant the property uses, so "is
				// default" here agrees with the getter's fallback.
				if(settings.DropDownImageUrl != defaultDropDownImageUrl) DropDownImageUrl = settings.DropDownImageUrl;
				if(settings.ScrollBarBackImageUrl != defaultScrollBarBackImageUrl) ScrollBarBackImageUrl = settings.ScrollBarBackImageUrl;
				// Color.Empty is the back color's default, so an unset source color never clears a
				// color set on this object.
				if(settings.ScrollBarBackColor != Color.Empty) ScrollBarBackColor = settings.ScrollBarBackColor;
				if(settings.ScrollUpImageUrl != defaultScrollUpImageUrl) ScrollUpImageUrl = settings.ScrollUpImageUrl;
				if(settings.ScrollDownImageUrl != defaultScrollDownImageUrl) ScrollDownImageUrl = settings.ScrollDownImageUrl;
				if(settings.ScrollLeftImageUrl != defaultScrollLeftImageUrl) ScrollLeftImageUrl = settings.ScrollLeftImageUrl;
				if(settings.ScrollRightImageUrl != defaultScrollRightImageUrl) ScrollRightImageUrl = settings.ScrollRightImageUrl;
				// The hot-track and pressed URLs default to an empty string, so a literal ""
				// serves as the default test for these ten properties.
				if(settings.DropDownHotTrackImageUrl != "") DropDownHotTrackImageUrl = settings.DropDownHotTrackImageUrl;
				if(settings.ScrollUpHotTrackImageUrl != "") ScrollUpHotTrackImageUrl = settings.ScrollUpHotTrackImageUrl;
				if(settings.ScrollDownHotTrackImageUrl != "") ScrollDownHotTrackImageUrl = settings.ScrollDownHotTrackImageUrl;
				if(settings.ScrollLeftHotTrackImageUrl != "") ScrollLeftHotTrackImageUrl = settings.ScrollLeftHotTrackImageUrl;
				if(settings.ScrollRightHotTrackImageUrl != "") ScrollRightHotTrackImageUrl = settings.ScrollRightHotTrackImageUrl;
				if(settings.DropDownPressedImageUrl != "") DropDownPressedImageUrl = settings.DropDownPressedImageUrl;
				if(settings.ScrollUpPressedImageUrl != "") ScrollUpPressedImageUrl = settings.ScrollUpPressedImageUrl;
				if(settings.ScrollDownPressedImageUrl != "") ScrollDownPressedImageUrl = settings.ScrollDownPressedImageUrl;
				if(settings.ScrollLeftPressedImageUrl != "") ScrollLeftPressedImageUrl = settings.ScrollLeftPressedImageUrl;
				if(settings.ScrollRightPressedImageUrl != "") ScrollRightPressedImageUrl = settings.ScrollRightPressedImageUrl;
				// Unit values compare with Unit's equality operator, so a source width of 15px
				// counts as the default and is skipped.
				if(settings.DropDownButtonWidth != defaultDropDownButtonWidth) DropDownButtonWidth = settings.DropDownButtonWidth;
				if(settings.ScrollBarSize != defaultScrollBarSize) ScrollBarSize = settings.ScrollBarSize;
				// ScrollBarMargin is a plain int, so only a source margin other than 0 is copied.
				if(settings.ScrollBarMargin != defaultScrollBarMargin) ScrollBarMargin = settings.ScrollBarMargin;
			}
			finally {
				EndUpdate();
			}
		}

		/// <summary>
		/// Puts all twenty properties back to their defaults inside one batch, so the owner gets a
		/// single notification when this is the outermost batch and none when it runs inside
		/// Assign.
		/// </summary>
		public virtual void Reset() {
			BeginUpdate();
			try {
				// Assigning the default through the setter goes through the same Set helper as any
				// other value.
				DropDownImageUrl = defaultDropDownImageUrl;
				ScrollBarBackImageUrl = defaultScrollBarBackImageUrl;
				ScrollBarBackColor = defaultScrollBarBackColor;
				ScrollUpImageUrl = defaultScrollUpImageUrl;
				ScrollDownImageUrl = defaultScrollDownImageUrl;
				ScrollLeftImageUrl = defaultScrollLeftImageUrl;
				ScrollRightImageUrl = defaultScrollRightImageUrl;
				// These ten assign "" directly; the literal equals each property's default
				// constant.
				DropDownHotTrackImageUrl = "";
				ScrollUpHotTrackImageUrl = "";
				ScrollDownHotTrackImageUrl = "";
				ScrollLeftHotTrackImageUrl = "";
				ScrollRightHotTrackImageUrl = "";
				DropDownPressedImageUrl = "";
				ScrollUpPressedImageUrl = "";
				ScrollDownPressedImageUrl = "";
				ScrollLeftPressedImageUrl = "";
				ScrollRightPressedImageUrl = "";
				DropDownButtonWidth = defaultDropDownButtonWidth;
				ScrollBarSize = defaultScrollBarSize;
				ScrollBarMargin = defaultScrollBarMargin;
			}
			finally {
				EndUpdate();
			}
		}
		#endregion

		/// <summary>
		/// Opens or nests an update batch; only the counter changes, nothing is sent.
		/// </summary>
		public void BeginUpdate() { 
			updateLock++;
		}
		/// <summary>
		/// Closes one level of batching and, when the outermost level closes, sends a single change
		/// notification covering every assignment made inside the batch.
		/// </summary>
		public void EndUpdate() { 
			updateLock--;
			if(updateLock == 0)
				OnChange();
		}
		/// <summary>
		/// Does nothing without an owner or while a batch is open. Property setters call this after
		/// each write, so a lone assignment outside a batch notifies at once.
		/// </summary>
		protected void OnChange() { 
			if(lookAndFeel != null && updateLock == 0)
				lookAndFeel.OnChanged();
		}

		#region DropDownImageUrl
		/// <summary>
		/// The default is a bare file name; DefaultValue, the getter fallback, Reset and CopyFrom
		/// all use this one constant, so changing it updates all of them together.
		/// </summary>
		private const string defaultDropDownImageUrl = "edtDropDown.gif";
		[
		DefaultValue(defaultDropDownImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image displayed within dropdown buttons which are in the normal state."),
		]
		public string DropDownImageUrl {
			get { return GetStringProperty("DropDownImageUrl", defaultDropDownImageUrl); }
			// Stores the value, then notifies unless a batch is open. Inside Reset or CopyFrom the
			// counter is above zero, so these calls are silent.
			set { SetStringProperty("DropDownImageUrl", defaultDropDownImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollBarBackImageUrl
		private const string defaultScrollBarBackImageUrl = "edtScrollBack.gif";
		[
		DefaultValue(defaultScrollBarBackImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to an image used to reduce the intensity of the background color for the page up/down and page right/left regions within the scroll bars."),
		]
		public string ScrollBarBackImageUrl {
			get { return GetStringProperty("ScrollBarBackImageUrl", defaultScrollBarBackImageUrl); }
			set { SetStringProperty("ScrollBarBackImageUrl", defaultScrollBarBackImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollBarBackColor
		/// <summary>
		/// The getter, setter, CopyFrom and the DefaultValue string "" all use Color.Empty directly
		/// rather than this field; Reset is the only user of the field, so changing it would
		/// desynchronise Reset from the rest.
		/// </summary>
		private static readonly Color defaultScrollBarBackColor = Color.Empty;
		[
		DefaultValue(typeof(Color), ""),
		Category("Appearance"),
		NotifyParentProperty(true),
		Description("Gets or sets the background color of scroll bars."),
		]
		public Color ScrollBarBackColor {
			// Color.Empty is the fallback here, matching the field's value.
			get { return GetColorProperty("ScrollBarBackColor", Color.Empty); }
			set { SetColorProperty("ScrollBarBackColor", Color.Empty, value); OnChange(); }
		}
		#endregion

		#region ScrollUpImageUrl
		private const string defaultScrollUpImageUrl = "edtScrollUp.gif";
		[
		DefaultValue(defaultScrollUpImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the normal state of top arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollUpImageUrl {
			get { return GetStringProperty("ScrollUpImageUrl", defaultScrollUpImageUrl); }
			set { SetStringProperty("ScrollUpImageUrl", defaultScrollUpImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollDownImageUrl
		private const string defaultScrollDownImageUrl = "edtScrollDown.gif";
		[
		DefaultValue(defaultScrollDownImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the normal state of bottom arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollDownImageUrl {
			get { return GetStringProperty("ScrollDownImageUrl", defaultScrollDownImageUrl); }
			set { SetStringProperty("ScrollDownImageUrl", defaultScrollDownImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollLeftImageUrl
		private const string defaultScrollLeftImageUrl = "edtScrollLeft.gif";
		[
		DefaultValue(defaultScrollLeftImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the normal state of the left arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollLeftImageUrl {
			get { return GetStringProperty("ScrollLeftImageUrl", defaultScrollLeftImageUrl); }
			set { SetStringProperty("ScrollLeftImageUrl", defaultScrollLeftImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollRightImageUrl
		private const string defaultScrollRightImageUrl = "edtScrollRight.gif";
		[
		DefaultValue(defaultScrollRightImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the normal state of right arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollRightImageUrl {
			get { return GetStringProperty("ScrollRightImageUrl", defaultScrollRightImageUrl); }
			set { SetStringProperty("ScrollRightImageUrl", defaultScrollRightImageUrl, value); OnChange(); }
		}
		#endregion

		#region DropDownHotTrackImageUrl
		/// <summary>
		/// Empty-string default; Reset and CopyFrom use the literal "" rather than this constant,
		/// so a different default would have to be changed there too.
		/// </summary>
		private const string defaultDropDownHotTrackImageUrl = "";
		[
		DefaultValue(defaultDropDownHotTrackImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image displayed within dropdown buttons that are in the hot-tracked state."),
		]
		public string DropDownHotTrackImageUrl {
			get { return GetStringProperty("DropDownHotTrackImageUrl", defaultDropDownHotTrackImageUrl); }
			// Same store-then-notify pattern as the normal-state URLs; the default passed to the
			// getter and setter is the same constant, which keeps the two consistent.
			set { SetStringProperty("DropDownHotTrackImageUrl", defaultDropDownHotTrackImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollUpHotTrackImageUrl
		private const string defaultScrollUpHotTrackImageUrl = "";
		[
		DefaultValue(defaultScrollUpHotTrackImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the hot-tracked state of top arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollUpHotTrackImageUrl {
			get { return GetStringProperty("ScrollUpHotTrackImageUrl", defaultScrollUpHotTrackImageUrl); }
			set { SetStringProperty("ScrollUpHotTrackImageUrl", defaultScrollUpHotTrackImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollDownHotTrackImageUrl
		private const string defaultScrollDownHotTrackImageUrl = "";
		[
		DefaultValue(defaultScrollDownHotTrackImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the hot-tracked state of the bottom arrow buttons displayed within scroll bars."),
		]
		public string ScrollDownHotTrackImageUrl {
			get { return GetStringProperty("ScrollDownHotTrackImageUrl", defaultScrollDownHotTrackImageUrl); }
			set { SetStringProperty("ScrollDownHotTrackImageUrl", defaultScrollDownHotTrackImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollLeftHotTrackImageUrl
		private const string defaultScrollLeftHotTrackImageUrl = "";
		[
		DefaultValue(defaultScrollLeftHotTrackImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the hot-tracked state of left arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollLeftHotTrackImageUrl {
			get { return GetStringProperty("ScrollLeftHotTrackImageUrl", defaultScrollLeftHotTrackImageUrl); }
			set { SetStringProperty("ScrollLeftHotTrackImageUrl", defaultScrollLeftHotTrackImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollRightHotTrackImageUrl
		private const string defaultScrollRightHotTrackImageUrl = "";
		[
		DefaultValue(defaultScrollRightHotTrackImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the hot-tracked state of right arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollRightHotTrackImageUrl {
			get { return GetStringProperty("ScrollRightHotTrackImageUrl", defaultScrollRightHotTrackImageUrl); }
			set { SetStringProperty("ScrollRightHotTrackImageUrl", defaultScrollRightHotTrackImageUrl, value); OnChange(); }
		}
		#endregion

		#region DropDownPressedImageUrl
		/// <summary>
		/// Pressed-state URLs follow the hot-track ones: empty default, reset to "" and copied only
		/// when non-empty.
		/// </summary>
		private const string defaultDropDownPressedImageUrl = "";
		[
		DefaultValue(defaultDropDownPressedImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image displayed within dropdown buttons that are in the pressed state."),
		]
		public string DropDownPressedImageUrl {
			get { return GetStringProperty("DropDownPressedImageUrl", defaultDropDownPressedImageUrl); }
			set { SetStringProperty("DropDownPressedImageUrl", defaultDropDownPressedImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollUpPressedImageUrl
		private const string defaultScrollUpPressedImageUrl = "";
		[
		DefaultValue(defaultScrollUpPressedImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the pressed state of top arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollUpPressedImageUrl {
			get { return GetStringProperty("ScrollUpPressedImageUrl", defaultScrollUpPressedImageUrl); }
			set { SetStringProperty("ScrollUpPressedImageUrl", defaultScrollUpPressedImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollDownPressedImageUrl
		private const string defaultScrollDownPressedImageUrl = "";
		[
		DefaultValue(defaultScrollDownPressedImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the pressed state of bottom arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollDownPressedImageUrl {
			get { return GetStringProperty("ScrollDownPressedImageUrl", defaultScrollDownPressedImageUrl); }
			set { SetStringProperty("ScrollDownPressedImageUrl", defaultScrollDownPressedImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollLeftPressedImageUrl
		private const string defaultScrollLeftPressedImageUrl = "";
		[
		DefaultValue(defaultScrollLeftPressedImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the pressed state of left arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollLeftPressedImageUrl {
			get { return GetStringProperty("ScrollLeftPressedImageUrl", defaultScrollLeftPressedImageUrl); }
			set { SetStringProperty("ScrollLeftPressedImageUrl", defaultScrollLeftPressedImageUrl, value); OnChange(); }
		}
		#endregion

		#region ScrollRightPressedImageUrl
		private const string defaultScrollRightPressedImageUrl = "";
		[
		DefaultValue(defaultScrollRightPressedImageUrl),
		Category("Images"),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image for the pressed state of right arrow buttons that are displayed within scroll bars."),
		]
		public string ScrollRightPressedImageUrl {
			get { return GetStringProperty("ScrollRightPressedImageUrl", defaultScrollRightPressedImageUrl); }
			set { SetStringProperty("ScrollRightPressedImageUrl", defaultScrollRightPressedImageUrl, value); OnChange(); }
		}
		#endregion

		#region DropDownButtonWidth

		/// <summary>
		/// Static readonly rather than const because Unit is a struct; the DefaultValue string
		/// "15px" below must stay equal to Unit.Pixel(15) for the designer to treat 15 pixels as
		/// the default.
		/// </summary>
		private static readonly Unit defaultDropDownButtonWidth = Unit.Pixel(15);

		[
		DefaultValue(typeof(Unit), "15px"),
		Category("Layout"),
		NotifyParentProperty(true),
		Description("Gets or sets the width of buttons which invoke dropdown windows."),
		]
		public Unit DropDownButtonWidth {
			get { return GetUnitProperty("DropDownButtonWidth", defaultDropDownButtonWidth); }
			// SetUnitProperty receives the same default as the getter; CopyFrom skips a 15px
			// source width and Reset restores it.
			set { SetUnitProperty("DropDownButtonWidth", defaultDropDownButtonWidth, value); OnChange(); }
		}
		#endregion

		#region ScrollBarSize

		/// <summary>
		/// Same 15-pixel default as the dropdown button width; the "15px" DefaultValue string must
		/// change together with this field.
		/// </summary>
		private static readonly Unit defaultScrollBarSize = Unit.Pixel(15);

		[
		DefaultValue(typeof(Unit), "15px"),
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets the size of the rectangular area occupied by a scroll bar."),
		]
		public Unit ScrollBarSize {
			get { return GetUnitProperty("ScrollBarSize", defaultScrollBarSize); }
			// Scroll-bar size is stored and notified like the other properties, so a batch holds
			// back its notification as well.
			set { SetUnitProperty("ScrollBarSize", defaultScrollBarSize, value); OnChange(); }
		}
		#endregion

		#region ScrollBarMargin

		/// <summary>
		/// Zero margin by default; DefaultValue(0), Reset and CopyFrom's skip test all agree with
		/// this value.
		/// </summary>
		private static readonly int defaultScrollBarMargin = 0;

		[
		DefaultValue(0),
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets the distance between the rectangular area that surrounds a scroll bar and the other elements.")
		]
		public int ScrollBarMargin {
			get { return GetIntProperty("ScrollBarMargin", defaultScrollBarMargin); }
			// An int is stored through SetIntProperty; CopyFrom treats 0 as unset, so a source
			// margin of 0 cannot overwrite a non-zero margin here.
			set { SetIntProperty("ScrollBarMargin", defaultScrollBarMargin, value); OnChange(); }
		}
		#endregion
	}
	#endregion
}
