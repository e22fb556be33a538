/*
 * Implements a drop-down date editor. In edit mode it builds a LookAndFeelPopup once, which holds
 * the calendar sheet and a hidden visible-date input. On every prepare pass it copies the editor's
 * size, state, text and client handlers onto that popup. During pre-render the popup registers its
 * scripts. The fControlsCreated flag orders these steps: prepare and pre-render touch the popup
 * only after creation has run in edit mode.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

namespace DevExpress.Web.ASPxDataControls {
	public class ASPxDateEdit: ASPxDateEditBase {
		public ASPxDateEdit() { }
		internal ASPxDateEdit(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}
		protected override EditorProperties CreateEditorProperties() {
			return new DateEditProperties(this);
		}
		/// <summary>
		/// The calendar takes 100% of both dimensions so that it fills the popup container, whose
		/// size comes from CalendarWidth and CalendarHeight.
		/// </summary>
		protected override Unit GetCalendarHeight() {
			return Unit.Percentage(100);
		}
		protected override Unit GetCalendarWidth() {
			return Unit.Percentage(100);
		}
		/// <summary>
		/// These fall back to the shared default size strings when CalendarHeight or CalendarWidth
		/// is empty.
		/// </summary>
		protected Unit GetPopupHeight() {
			if(EditorProperties.CalendarHeight.IsEmpty)
				return Unit.Parse(DateEditPropertiesBase.DefaultCalendarHeightString);
			else
				return EditorProperties.CalendarHeight;
		}
		protected Unit GetPopupWidth() {
			if(EditorProperties.CalendarWidth.IsEmpty)
				return Unit.Parse(DateEditPropertiesBase.DefaultCalendarWidthString);
			else
				return EditorProperties.CalendarWidth;
		}
		/// <summary>
		/// An unset Width falls back to 120px and an unset Height to 22px, the size of the closed
		/// edit box.
		/// </summary>
		protected override Unit GetEditorWidth() {
			if(Width.IsEmpty)
				return Unit.Parse("120px");
			else
				return Width;
		}
		protected override Unit GetEditorHeight() {
			if(Height.IsEmpty)
				return Unit.Parse("22px");
			else
				return Height;
		}
		/// <summary>
		/// The popup style from the look-and-feel is copied first, and then the editor's
		/// CalendarStyle is copied on top of it.
		/// </summary>
		protected override LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.CopyFrom(GetLookAndFeel().GetActualPopupStyle(this));
			result.CopyFrom(EditorProperties.CalendarStyle);
			return result;
		}
		/// <summary>
		/// The sheet starts from the calendar style and passes it through GetBorderLessStyle and
		/// then GetFilterLessStyle.
		/// </summary>
		protected override LookAndFeelStyle GetCalendarSheetStyle() {
			LookAndFeelStyle result = GetCalendarStyle();
			result = result.GetBorderLessStyle();
			result = result.GetFilterLessStyle();
			return result;
		}
		protected override void CreateControlHierarchy(bool editMode) {
			// The flag keeps repeated calls from rebuilding the popup. Controls.Clear removes any
			// existing children before the popup becomes the only direct child.
			if(editMode && !fControlsCreated) {
				this.Controls.Clear();
				popup = new DevExpress.Web.ASPxDataControls.Internal.LookAndFeelPopup(this);
				this.Controls.Add(popup);
				popup.CreateControlHierarchy();
				// Without a container there is no calendar sheet and no hidden input, so
				// hiddenInput stays null and the prepare pass skips it.
				if(popup.PopupContainer != null) {
					CreateCalendarHierarchy();
					popup.PopupContainer.Controls.Add(CalendarSheet);
					hiddenInput = new WebControl(HtmlTextWriterTag.Input);
					popup.PopupContainer.Controls.Add(hiddenInput);
				}
				fControlsCreated = true;
			}
		}
		protected override void PrepareControlHierarchy(bool editMode) {
			// Nothing runs until CreateControlHierarchy has set the flag in edit mode, because
			// popup is null before that.
			if(fControlsCreated)
				if(editMode) {
					base.PrepareControlHierarchy(editMode);
					if(Parent != null)
						popup.RenderID = RenderID;
					popup.RegisterID = RenderID + "Popup";
					popup.UseOwnerStyleAttributes = true;
					popup.Width = EditorWidth;
					popup.Height = EditorHeight;
					// The popup height is left empty for Netscape browsers. Every other browser
					// gets CalendarHeight.
					popup.PopupHeight = IsNetscape ? System.Web.UI.WebControls.Unit.Empty : EditorProperties.CalendarHeight;
					popup.PopupWidth = EditorProperties.CalendarWidth;
					popup.Enabled = Enabled;
					// Text typing is blocked when the editor is read-only or when TextModeInput is
					// off. The drop-down can still be used in either case.
					popup.ReadOnly = IsEditorReadOnly() || !EditorProperties.TextModeInput;
					popup.ToolTip = ToolTip;
					popup.OnMouseDown = String.Format(MouseDownProcName, RenderID);
					popup.OnMouseUp = String.Format(MouseUpProcName, RenderID);
					popup.OnDropDown = String.Format(DateEditDropDownProcName, RenderID);
					popup.OnCloseUp = String.Format(DateEditCloseUpProcName, RenderID);
					popup.OnTextChanged = String.Format(ChangeProcName, RenderID);
					popup.EditorReadOnly = false;
					popup.OnFocus = String.Format(GetFocusProcName, RenderID);
					popup.OnBlur = String.Format(LostFocusProcName, RenderID);
					popup.TabIndex = TabIndex;
					popup.AccessKey = AccessKey;
					if(popup.PopupContainer != null) {
						popup.PopupContainer.PopupStyle.Assign(EditorProperties.CalendarStyle);
					}
					// The input id is always RenderID+"Input", the same id the calendar control
					// renders. The name is set only when there is a parent.
					popup.Editor.InputID = RenderID + "Input";
					if(Parent != null)
						popup.Editor.InputName = RenderID;
					popup.Editor.Text = DisplayEditText;
					if(hiddenInput != null) {
						hiddenInput.Attributes.Add("type", "hidden");
						hiddenInput.Attributes.Add("id", RenderID + "VisibleDate");
						if(Parent != null)
							hiddenInput.Attributes.Add("name", RenderID + "VisibleDate");
						// The visible date is formatted in the same way as ASPxCalendar does it,
						// so the client reads one format in both editors.
						hiddenInput.Attributes.Add("value", DevExpress.Web.ASPxDataControls.Internal.Utils.FormatDataValue(this.VisibleDate, this.EditorProperties.EditFormatString, true, GetCurrentCulture()));
					}
					// The popup is prepared last, after all its properties have been assigned.
					popup.PrepareControlHierarchy();
				}
		}
		protected override void PreRenderInternal(bool editMode) {
			base.PreRenderInternal(editMode);
			if(fControlsCreated)
				if(editMode) {
					popup.RegisterScripts(GetPage());
				}
		}
		protected override void RenderEditor(HtmlTextWriter writer) {
			RenderContents(writer);
		}
		/// <summary>
		/// The base script is extended with extra assignments. For a localVarName of "de", with
		/// TextModeInput off and DateOnError set to some value V, it appends "de.textModeInput =
		/// false;" and "de.dateOnError=\"V\";".
		/// </summary>
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string result = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			if(!EditorProperties.TextModeInput)
				result += localVarName + ".textModeInput = false;\n";
			if(EditorProperties.DateOnError != DateOnError.Undefined)
				result += localVarName + ".dateOnError=\"" + EditorProperties.DateOnError + "\";\n";
			return result;
		}

		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientDateEdit";
		}
		[NotifyParentPropertyAttribute(true), CategoryAttribute("Properties"), DescriptionAttribute("Gets or sets the properties specific to the  control. "), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public DateEditProperties EditorProperties {
			get { return base.EditorProperties as DateEditProperties; }
			set { base.EditorProperties = value; }
		}
		protected override DateOnError GetDateOnError() {
			return EditorProperties.DateOnError;
		}
		/// <summary>
		/// These format patterns take RenderID as {0} and produce calls such as OnDEDropDown("id").
		/// </summary>
		protected const string DateEditDropDownProcName = "OnDEDropDown(\"{0}\")";
		protected const string DateEditCloseUpProcName = "OnDECloseUp(\"{0}\")";
		/// <summary>
		/// Both fields are created in CreateControlHierarchy and stay null until that method runs
		/// in edit mode.
		/// </summary>
		private DevExpress.Web.ASPxDataControls.Internal.LookAndFeelPopup popup = null;
		private WebControl hiddenInput = null;
	}
}
