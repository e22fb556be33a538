/*
 * Holds the settings of a numeric spin editor: null handling, step sizes, value range, error
 * handling, numeric kind, and button width. It also holds the images and tooltips for the normal
 * and fast buttons, the text input mode and the client-side events. Each property is a keyed value
 * read and written through the inherited Get/Set helpers with matching defaults. MinValue and
 * MaxValue keep each other ordered on every write and, when the bound Editor is an ASPxSpinEdit,
 * report each change to it. Assign copies the spin-specific settings from another
 * SpinEditProperties before the base copy, and GetEditorControl creates an ASPxSpinEdit around
 * this object.
 */
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Design;
using System.Drawing.Design;

namespace DevExpress.Web.ASPxDataControls {
	public class SpinEditProperties: EditorProperties {
		#region Images
		/// <summary>
		/// Default file names for the normal-state images of the four buttons. The hot-tracked and
		/// pressed images default to an empty string instead.
		/// </summary>
		internal const string DefaultDecButtonImageUrl = "edtSpinDec.gif";
		internal const string DefaultIncButtonImageUrl = "edtSpinInc.gif";
		internal const string DefaultFastDecButtonImageUrl = "edtSpinLargeDec.gif";
		internal const string DefaultFastIncButtonImageUrl = "edtSpinLargeInc.gif";
		#endregion

		[
		Description("Gets or sets a value that specifies whether the spin editor allows null values to be entered."),
		DefaultValue(true), NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AllowNull {
			// Defaults to true on both read and write.
			get { return GetBooleanProperty("AllowNull", true); }
			set { SetBooleanProperty("AllowNull", true, value); }
		}

		[
		Description("Gets or sets the amount by which the ASPxSpinEdit's value is incremented. "),
		DefaultValue(typeof(decimal), "1"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public decimal Increment {
			// Step for a single increment, with a default of 1. LargeIncrement below holds the
			// fast step, with a default of 10.
			get { return GetDecimalProperty("Increment", 1); }
			set { SetDecimalProperty("Increment", 1, value); }
		}

		[
		Description("Gets or sets the fast increment value for the ASPxSpinEdit. "),
		DefaultValue(typeof(decimal), "10"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public decimal LargeIncrement {
			get { return GetDecimalProperty("LargeIncrement", 10); }
			set { SetDecimalProperty("LargeIncrement", 10, value); }
		}

		[
		Description("Gets or sets the maximum value of the ASPxSpinEdit."),
		DefaultValue(typeof(decimal), "0"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public decimal MaxValue {
			// Defaults to 0, the same as MinValue.
			get { return GetDecimalProperty("MaxValue", 0); }
			// Stores the new maximum first, then lowers MinValue if it now exceeds it, so MinValue
			// <= MaxValue holds after every write. For example, with MinValue 50, setting MaxValue
			// to 20 leaves both at 20.
			set {
				SetDecimalProperty("MaxValue", 0, value);
				// Assigning MinValue here runs its setter. That setter finds MaxValue already
				// equal, so it changes nothing more, and it notifies the editor of the new
				// minimum.
				if(MinValue > MaxValue) MinValue = MaxValue;
				// Only an ASPxSpinEdit editor is notified. With any other editor, or none, the
				// value is just stored.
				if(Editor is ASPxSpinEdit) (Editor as ASPxSpinEdit).OnSetMaxValue();
			}
		}

		[
		Description("Gets or sets the minimum value of the ASPxSpinEdit. "),
		DefaultValue(typeof(decimal), "0"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public decimal MinValue {
			get { return GetDecimalProperty("MinValue", 0); }
			set {
				// Mirror of the MaxValue setter: raising MinValue above MaxValue lifts MaxValue to
				// match. For example, MinValue 150 with MaxValue 100 makes both 150; the nested
				// MaxValue setter then finds MinValue not greater, so the recursion stops after
				// one step.
				SetDecimalProperty("MinValue", 0, value);
				if(MaxValue < MinValue) MaxValue = MinValue;
				if(Editor is ASPxSpinEdit) (Editor as ASPxSpinEdit).OnSetMinValue();
			}
		}

		[
		Description("Gets or sets a value that specifies how the spin editor responds to invalid data being entered by an end user."),
		DefaultValue(NumberOnError.Undo), NotifyParentProperty(true)]
		public NumberOnError NumberOnError {
			// Stored as an enum value, with Undo as the default on read and on write.
			get { return (NumberOnError)GetEnumProperty("NumberOnError", NumberOnError.Undo); }
			set { SetEnumProperty("NumberOnError", NumberOnError.Undo, value); }
		}

		[
		Description("Gets or sets a value determining the type of value edited within the ASPxSpinEdit."),
		DefaultValue(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public bool IsFloatValue {
			get { return GetBooleanProperty("IsFloatValue", true); }
			set { SetBooleanProperty("IsFloatValue", true, value); }
		}

		#region Buttons

		[
		Description("Gets or sets the width of the ASPxSpinEdit buttons."),
		DefaultValue(typeof(Unit), "15px"), NotifyParentProperty(true)]
		public Unit ButtonWidth {
			// The default is Unit.Pixel(15) on both read and write, which matches the "15px" in
			// the DefaultValue attribute.
			get { return GetUnitProperty("ButtonWidth", Unit.Pixel(15)); }
			set { SetUnitProperty("ButtonWidth", Unit.Pixel(15), value); }
		}

		[
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it is in the normal state."),
		DefaultValue(DefaultDecButtonImageUrl),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		System.ComponentModel.NotifyParentProperty(true)]
		public string DecButtonImageUrl {
			// Falls back to the DefaultDecButtonImageUrl file name rather than to an empty string;
			// the other normal-state image properties do the same with their own constants.
			get { return GetStringProperty("DecButtonImageUrl", DefaultDecButtonImageUrl); }
			set { SetStringProperty("DecButtonImageUrl", DefaultDecButtonImageUrl, value); }
		}

		[
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it's hot-tracked. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), DefaultValue("")]
		public string DecButtonHotTrackImageUrl {
			get { return GetStringProperty("DecButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("DecButtonHotTrackImageUrl", "", value); }
		}

		[
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it's pressed."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""), NotifyParentProperty(true)]
		public string DecButtonPressedImageUrl {
			get { return GetStringProperty("DecButtonPressedImageUrl", ""); }
			set { SetStringProperty("DecButtonPressedImageUrl", "", value); }
		}

		[
		Description("Gets or sets the tooltip text for the Decrease button of the ASPxSpinEdit. "),
		DefaultValue(""), NotifyParentProperty(true)]
		public string DecButtonToolTip {
			get { return GetStringProperty("DecButtonToolTip", ""); }
			set { SetStringProperty("DecButtonToolTip", "", value); }
		}


		[
		Description("Gets or sets the URL pointing to the image displayed within the Increase button when it is in the normal state."),
		DefaultValue(DefaultIncButtonImageUrl),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		System.ComponentModel.NotifyParentProperty(true)]
		public string IncButtonImageUrl {
			get { return GetStringProperty("IncButtonImageUrl", DefaultIncButtonImageUrl); }
			set { SetStringProperty("IncButtonImageUrl", DefaultIncButtonImageUrl, value); }
		}

		[
		Description("Gets or sets the URL pointing to the image displayed within the Increase button when it's hot-tracked."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), DefaultValue("")]
		public string IncButtonHotTrackImageUrl {
			get { return GetStringProperty("IncButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("IncButtonHotTrackImageUrl", "", value); }
		}


		[Description("Gets or sets the URL pointing to the image displayed within the Increase button when it's pressed. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""), NotifyParentProperty(true)]
		public string IncButtonPressedImageUrl {
			get { return GetStringProperty("IncButtonPressedImageUrl", ""); }
			set { SetStringProperty("IncButtonPressedImageUrl", "", value); }
		}

		[
		Description("Gets or sets the tooltip text for the Increase button of the ASPxSpinEdit. "),
		DefaultValue(""), NotifyParentProperty(true)]
		public string IncButtonToolTip {
			get { return GetStringProperty("IncButtonToolTip", ""); }
			set { SetStringProperty("IncButtonToolTip", "", value); }
		}

		#endregion

		#region FastButtons

		[
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it is in the normal state. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultFastDecButtonImageUrl), NotifyParentProperty(true)]
		public string FastDecButtonImageUrl {
			get { return GetStringProperty("FastDecButtonImageUrl", DefaultFastDecButtonImageUrl); }
			set { SetStringProperty("FastDecButtonImageUrl", DefaultFastDecButtonImageUrl, value); }
		}

		[
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it's hot-tracked. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), DefaultValue("")]
		public string FastDecButtonHotTrackImageUrl {
			get { return GetStringProperty("FastDecButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("FastDecButtonHotTrackImageUrl", "", value); }
		}

		[
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it's pressed. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""), NotifyParentProperty(true)]
		public string FastDecButtonPressedImageUrl {
			get { return GetStringProperty("FastDecButtonPressedImageUrl", ""); }
			set { SetStringProperty("FastDecButtonPressedImageUrl", "", value); }
		}

		[
		Description("Gets or sets the tooltip text for the Fast Decrease button."),
		DefaultValue(""), NotifyParentProperty(true)]
		public string FastDecButtonToolTip {
			get { return GetStringProperty("FastDecButtonToolTip", ""); }
			set { SetStringProperty("FastDecButtonToolTip", "", value); }
		}


		[
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it is in the normal state. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultFastIncButtonImageUrl), NotifyParentProperty(true)]
		public string FastIncButtonImageUrl {
			get { return GetStringProperty("FastIncButtonImageUrl", DefaultFastIncButtonImageUrl); }
			set { SetStringProperty("FastIncButtonImageUrl", DefaultFastIncButtonImageUrl, value); }
		}

		[
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it's hot-tracked."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), DefaultValue("")]
		public string FastIncButtonHotTrackImageUrl {
			get { return GetStringProperty("FastIncButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("FastIncButtonHotTrackImageUrl", "", value); }
		}

		[
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it's pressed."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true), DefaultValue("")]
		public string FastIncButtonPressedImageUrl {
			get { return GetStringProperty("FastIncButtonPressedImageUrl", ""); }
			set { SetStringProperty("FastIncButtonPressedImageUrl", "", value); }
		}

		[
		Description("Gets or sets the tooltip text for the Fast Increase button."),
		DefaultValue(""), NotifyParentProperty(true)]
		public string FastIncButtonToolTip {
			get { return GetStringProperty("FastIncButtonToolTip", ""); }
			set { SetStringProperty("FastIncButtonToolTip", "", value); }
		}

		[
		Description("Gets or sets the visibility of the fast buttons."),
		DefaultValue(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public bool ShowFastButtons {
			get { return GetBooleanProperty("ShowFastButtons", false); }
			set {
				// Unlike the image and tooltip setters, this setter also calls
				// ControlsHierarchChanged after storing the flag.
				SetBooleanProperty("ShowFastButtons", false, value);
				ControlsHierarchChanged();
			}
		}

		#endregion

		[
		Description("Gets or sets a value that specifies whether end users are allowed to enter values into the edit box."),
		DefaultValue(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public bool TextModeInput {
			get { return GetBooleanProperty("TextModeInput", true); }
			set { SetBooleanProperty("TextModeInput", true, value); }
		}

		#region ClientSideEvents

		[
		Description("Gets an object which lists the client-side events of the ASPxSpinEdit."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public SpinEditClientSideEvents ClientSideEvents {
			// The cast relies on the events object being a SpinEditClientSideEvents, which
			// CreateClientSideEvents supplies. With any other type, as yields null.
			get { return base.ClientSideEvents as SpinEditClientSideEvents; }
		}

		#endregion

		
		public SpinEditProperties()
			: base() {
		}
		internal SpinEditProperties(ASPxEditorBase editor) : base(editor) { }
		internal SpinEditProperties(EditorInplaceContainer container) : base(container) { }

		/// <summary>
		/// Copies the spin-specific settings only when the source is a SpinEditProperties. Each
		/// setter runs, so range clamping, editor notifications and the hierarchy-change call all
		/// happen during the copy.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is SpinEditProperties) {
				SpinEditProperties sourceProperties = editorProperties as SpinEditProperties;
				AllowNull = sourceProperties.AllowNull;
				Increment = sourceProperties.Increment;
				LargeIncrement = sourceProperties.LargeIncrement;
				// MaxValue is assigned before MinValue, and each setter may clamp the other bound.
				// Because the source already keeps MinValue <= MaxValue, the final pair matches
				// the source. For example, with a target of 200..300 and a source of 50..100,
				// MaxValue=100 clamps MinValue to 100, and then MinValue=50 leaves 50..100.
				MaxValue = sourceProperties.MaxValue;
				MinValue = sourceProperties.MinValue;
				NumberOnError = sourceProperties.NumberOnError;
				IsFloatValue = sourceProperties.IsFloatValue;
				TextModeInput = sourceProperties.TextModeInput;

				DecButtonImageUrl = sourceProperties.DecButtonImageUrl;
				DecButtonHotTrackImageUrl = sourceProperties.DecButtonHotTrackImageUrl;
				DecButtonPressedImageUrl = sourceProperties.DecButtonPressedImageUrl;
				DecButtonToolTip = sourceProperties.DecButtonToolTip;

				IncButtonImageUrl = sourceProperties.IncButtonImageUrl;
				IncButtonHotTrackImageUrl = sourceProperties.IncButtonHotTrackImageUrl;
				IncButtonPressedImageUrl = sourceProperties.IncButtonPressedImageUrl;
				IncButtonToolTip = sourceProperties.IncButtonToolTip;

				FastDecButtonImageUrl = sourceProperties.FastDecButtonImageUrl;
				FastDecButtonHotTrackImageUrl = sourceProperties.FastDecButtonHotTrackImageUrl;
				FastDecButtonPressedImageUrl = sourceProperties.FastDecButtonPressedImageUrl;
				FastDecButtonToolTip = sourceProperties.FastDecButtonToolTip;

				FastIncButtonImageUrl = sourceProperties.FastIncButtonImageUrl;
				FastIncButtonHotTrackImageUrl = sourceProperties.FastIncButtonHotTrackImageUrl;
				FastIncButtonPressedImageUrl = sourceProperties.FastIncButtonPressedImageUrl;
				FastIncButtonToolTip = sourceProperties.FastIncButtonToolTip;

				// Copied last. Its setter calls ControlsHierarchChanged, so every Assign from a
				// spin source makes that call.
				ShowFastButtons = sourceProperties.ShowFastButtons;
			}
			// Runs for every source, so base settings are copied even when the source is not a
			// SpinEditProperties.
			base.Assign(editorProperties);
		}

		/// <summary>
		/// Creates a new ASPxSpinEdit bound to these properties, passing editState through.
		/// </summary>
		public override ASPxEditorBase GetEditorControl(bool editState) {
			return new ASPxSpinEdit(this, editState);
		}

		#region Create...Properties methods implementation
		/// <summary>
		/// Supplies the SpinEditClientSideEvents instance that the ClientSideEvents property casts
		/// to.
		/// </summary>
		protected override ClientSideEvents CreateClientSideEvents() { return new SpinEditClientSideEvents(this); }		
		#endregion

		/// <summary>
		/// Returns false unconditionally for spin editors.
		/// </summary>
		public override bool EnableCustomEditValue() {
			return false;
		}
	}
}
