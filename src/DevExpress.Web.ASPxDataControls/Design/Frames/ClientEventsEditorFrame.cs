/*
 * Provides a design-time editor for a component's client-side event handlers. The left list is
 * filled, by reflection, with every property of type ClientSideEventHandler on the events object.
 * Picking one rebinds the editor to that handler's ClientFunction value and points the help
 * browser at a topic for the event. A handler is shown in one of two modes: a multi-line function
 * body in the rich text box, or a single-line function name in the text box. The mode is inferred
 * from the stored value. isInitializingUIControls stays set while the code itself changes
 * controls, so the change handlers do not treat those changes as user edits.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class ClientEventsEditorFrame : PropertiesEditorFrame {
		const int EM_SETEVENTMASK = 0x0400 + 49;
		const int EM_GETPARAFORMAT = 0x0400 + 61;
		const int EM_SETPARAFORMAT = 0x0400 + 71;
		const int EM_SETTYPOGRAPHYOPTIONS = 0x0400 + 202;
		const int WM_SETREDRAW = 0x000B;
		const int TO_ADVANCEDTYPOGRAPHY = 0x0001;
		const int PFM_ALIGNMENT = 0x00000008;
		const int PFM_TABSTOPS = 0x00000010;
		const int SCF_SELECTION = 1;

		[DllImport("user32", CharSet = CharSet.Auto)]
		private static extern int SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);
		[DllImport("user32", CharSet = CharSet.Auto)]
		private static extern int SendMessage(HandleRef hWnd, int msg, int wParam, ref PARAFORMAT lp);

		#region Fields
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListBox lbEvents;
		private System.Windows.Forms.Label lEventHandlerType;
		private System.Windows.Forms.RichTextBox rtbEventEditor;

		/// <summary>
		/// Set when a new event is selected so that GetDefinitionType infers the mode from the
		/// stored value once; after that the current mode is kept.
		/// </summary>
		private bool IsNeedGetDefifnitionType = true;
		private EventHandlerDefinitionType currentEventHandlerDefinitionType = EventHandlerDefinitionType.FunctionDefenition;

		private System.Windows.Forms.Button bRestoreDefault;
		private System.Windows.Forms.Panel pnlCtrlEvent;
		private System.Windows.Forms.Panel pnlDefineEvent;
		private System.Windows.Forms.Panel pnlEditorEvent;
		private System.Windows.Forms.TextBox tbEventEditor;
		private System.Windows.Forms.ComboBox lbEventHandlerType;
		private CollectionListBoxItemPainter itemsPainter;
		protected BrowserUserControl browserUserControl;
		private Bevel bvlClientSideEvents;
		private System.Windows.Forms.Panel pnlEventsCaption;
		private System.Windows.Forms.Panel pnlSpace;
		private System.Windows.Forms.Panel pnlCtrlEventsLabel;
		private System.Windows.Forms.Panel pnlCtrlEventsButton;
		private System.Windows.Forms.Panel pnlCtrlEventsComboBox;
		#endregion
		#region Designer Properties
		/// <summary>
		/// Returns null when the base start-up info is not a ClientEventsFrameStartUpInfo; callers
		/// below then fall back to the designer.
		/// </summary>
		public ClientEventsFrameStartUpInfo StartUpInfo {
			get {
				return fStartUpInfo as ClientEventsFrameStartUpInfo;
			}
			set {
				if (fStartUpInfo == value)
					return;
				fStartUpInfo = value;
			}
		}
		#endregion
		public ClientEventsEditorFrame()
			: base() {
			InitializeComponent();
			itemsPainter = new CollectionListBoxItemPainter(lbEvents);
			itemsPainter.ShowIndexButtons = false;

			// The flag keeps lbEventHandlerType_SelectedIndexChanged from running while the combo
			// gets its initial selection.
			isInitializingUIControls = true;
			lbEventHandlerType.SelectedIndex = 0;
			isInitializingUIControls = false;
		}

		/// <summary>
		/// Selects the start-up event if it is in the list, otherwise the first item; an unknown
		/// name gives IndexOf -1, which becomes 0.
		/// </summary>
		public override void ApplyStartUpInfo() {
			int index = 0;
			if(StartUpInfo != null) {
				index = lbEvents.Items.IndexOf(StartUpInfo.ClientEventName);
				index = (index > -1) ? index : 0;
			}
			// Setting SelectedIndex on an empty list would throw, so an empty list is left
			// unselected.
			if(lbEvents.Items.Count > 0)
				lbEvents.SelectedIndex = index;
		}
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}

				if(itemsPainter != null)
					itemsPainter.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.lEventHandlerType = new System.Windows.Forms.Label();
			this.rtbEventEditor = new System.Windows.Forms.RichTextBox();
			this.lbEvents = new System.Windows.Forms.ListBox();
			this.bRestoreDefault = new System.Windows.Forms.Button();
			this.pnlCtrlEvent = new System.Windows.Forms.Panel();
			this.lbEventHandlerType = new System.Windows.Forms.ComboBox();
			this.pnlDefineEvent = new System.Windows.Forms.Panel();
			this.browserUserControl = new BrowserUserControl();
			this.pnlSpace = new System.Windows.Forms.Panel();
			this.pnlEditorEvent = new System.Windows.Forms.Panel();
			this.tbEventEditor = new System.Windows.Forms.TextBox();
			this.bvlClientSideEvents = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.pnlEventsCaption = new System.Windows.Forms.Panel();
			this.pnlCtrlEventsLabel = new System.Windows.Forms.Panel();
			this.pnlCtrlEventsButton = new System.Windows.Forms.Panel();
			this.pnlCtrlEventsComboBox = new System.Windows.Forms.Panel();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlCtrlEvent.SuspendLayout();
			this.pnlDefineEvent.SuspendLayout();
			this.pnlEditorEvent.SuspendLayout();
			this.pnlEventsCaption.SuspendLayout();
			this.pnlCtrlEventsLabel.SuspendLayout();
			this.pnlCtrlEventsButton.SuspendLayout();
			this.pnlCtrlEventsComboBox.SuspendLayout();
			this.SuspendLayout();
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lbEvents,
            this.pnlEventsCaption});
			this.pnlLeft.DockPadding.Left = 6;
			this.pnlLeft.DockPadding.Right = 6;
			this.pnlLeft.Size = new System.Drawing.Size(208, 361);
			this.spVertical.Enabled = true;
			this.spVertical.Location = new System.Drawing.Point(208, 10);
			this.spVertical.Size = new System.Drawing.Size(3, 361);
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlDefineEvent,
            this.pnlCtrlEvent});
			this.pnlRight.Location = new System.Drawing.Point(211, 10);
			this.pnlRight.Size = new System.Drawing.Size(413, 361);
			this.lbCaption.Size = new System.Drawing.Size(624, 24);
			this.pnlMain.Size = new System.Drawing.Size(624, 381);
			this.lEventHandlerType.AutoSize = true;
			this.lEventHandlerType.Location = new System.Drawing.Point(0, 9);
			this.lEventHandlerType.Name = "lEventHandlerType";
			this.lEventHandlerType.Size = new System.Drawing.Size(107, 14);
			this.lEventHandlerType.TabIndex = 2;
			this.lEventHandlerType.Text = "Event Handler Type:";
			this.rtbEventEditor.AcceptsTab = true;
			this.rtbEventEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.rtbEventEditor.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rtbEventEditor.Name = "rtbEventEditor";
			this.rtbEventEditor.Size = new System.Drawing.Size(413, 184);
			this.rtbEventEditor.TabIndex = 2;
			this.rtbEventEditor.Text = "";
			this.rtbEventEditor.Validating += new System.ComponentModel.CancelEventHandler(this.rtbEventHandlerBody_Validating);
			this.rtbEventEditor.TextChanged += new System.EventHandler(this.tbEventHandlerName_TextChanged);
			this.lbEvents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbEvents.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbEvents.ItemHeight = 14;
			this.lbEvents.Location = new System.Drawing.Point(6, 33);
			this.lbEvents.Name = "lbEvents";
			this.lbEvents.Size = new System.Drawing.Size(196, 326);
			this.lbEvents.Sorted = true;
			this.lbEvents.TabIndex = 0;
			this.lbEvents.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbEvents_DrawItem);
			this.lbEvents.SelectedIndexChanged += new System.EventHandler(this.lbEvents_SelectedIndexChanged);
			this.bRestoreDefault.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.bRestoreDefault.Location = new System.Drawing.Point(3, 5);
			this.bRestoreDefault.Name = "bRestoreDefault";
			this.bRestoreDefault.TabIndex = 3;
			this.bRestoreDefault.Text = "Clear";
			this.bRestoreDefault.Click += new System.EventHandler(this.bRestoreDefault_Click);
			this.pnlCtrlEvent.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlCtrlEventsComboBox,
            this.pnlCtrlEventsButton,
            this.pnlCtrlEventsLabel});
			this.pnlCtrlEvent.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCtrlEvent.Name = "pnlCtrlEvent";
			this.pnlCtrlEvent.Size = new System.Drawing.Size(413, 33);
			this.pnlCtrlEvent.TabIndex = 4;
			this.lbEventHandlerType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbEventHandlerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lbEventHandlerType.Items.AddRange(new object[] {
            "Function definition",
            "External function name"});
			this.lbEventHandlerType.Location = new System.Drawing.Point(0, 6);
			this.lbEventHandlerType.Name = "lbEventHandlerType";
			this.lbEventHandlerType.Size = new System.Drawing.Size(227, 21);
			this.lbEventHandlerType.TabIndex = 4;
			this.lbEventHandlerType.SelectedIndexChanged += new System.EventHandler(this.lbEventHandlerType_SelectedIndexChanged);
			this.pnlDefineEvent.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.browserUserControl,
            this.pnlSpace,
            this.pnlEditorEvent});
			this.pnlDefineEvent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDefineEvent.Location = new System.Drawing.Point(0, 33);
			this.pnlDefineEvent.Name = "pnlDefineEvent";
			this.pnlDefineEvent.Size = new System.Drawing.Size(413, 328);
			this.pnlDefineEvent.TabIndex = 5;
			this.browserUserControl.CausesValidation = false;
			this.browserUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browserUserControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.browserUserControl.HeaderText = "Hot Help ";
			this.browserUserControl.IsApplyLookAndFeelKind = false;
			this.browserUserControl.IsNeedCheckBox = false;
			this.browserUserControl.Location = new System.Drawing.Point(0, 219);
			this.browserUserControl.Name = "browserUserControl";
			this.browserUserControl.NavigateUrl = "";
			this.browserUserControl.Size = new System.Drawing.Size(413, 109);
			this.browserUserControl.TabIndex = 4;
			this.pnlSpace.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSpace.Location = new System.Drawing.Point(0, 208);
			this.pnlSpace.Name = "pnlSpace";
			this.pnlSpace.Size = new System.Drawing.Size(413, 11);
			this.pnlSpace.TabIndex = 5;
			this.pnlEditorEvent.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tbEventEditor,
            this.rtbEventEditor});
			this.pnlEditorEvent.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlEditorEvent.DockPadding.Bottom = 6;
			this.pnlEditorEvent.Name = "pnlEditorEvent";
			this.pnlEditorEvent.Size = new System.Drawing.Size(413, 208);
			this.pnlEditorEvent.TabIndex = 3;
			this.tbEventEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.tbEventEditor.Location = new System.Drawing.Point(0, 184);
			this.tbEventEditor.Name = "tbEventEditor";
			this.tbEventEditor.Size = new System.Drawing.Size(413, 21);
			this.tbEventEditor.TabIndex = 3;
			this.tbEventEditor.Text = "";
			this.tbEventEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbEventEditor.Validating += new System.ComponentModel.CancelEventHandler(this.rtbEventHandlerBody_Validating);
			this.tbEventEditor.TextChanged += new System.EventHandler(this.tbEventHandlerName_TextChanged);
			this.bvlClientSideEvents.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.bvlClientSideEvents.Caption = "Client-Side Events";
			this.bvlClientSideEvents.Location = new System.Drawing.Point(-2, 9);
			this.bvlClientSideEvents.Name = "bvlClientSideEvents";
			this.bvlClientSideEvents.Size = new System.Drawing.Size(197, 16);
			this.bvlClientSideEvents.TabIndex = 3;
			this.pnlEventsCaption.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.bvlClientSideEvents});
			this.pnlEventsCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlEventsCaption.Location = new System.Drawing.Point(6, 0);
			this.pnlEventsCaption.Name = "pnlEventsCaption";
			this.pnlEventsCaption.Size = new System.Drawing.Size(196, 33);
			this.pnlEventsCaption.TabIndex = 4;
			this.pnlCtrlEventsLabel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lEventHandlerType});
			this.pnlCtrlEventsLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlCtrlEventsLabel.Name = "pnlCtrlEventsLabel";
			this.pnlCtrlEventsLabel.Size = new System.Drawing.Size(108, 33);
			this.pnlCtrlEventsLabel.TabIndex = 5;
			this.pnlCtrlEventsButton.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.bRestoreDefault});
			this.pnlCtrlEventsButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlCtrlEventsButton.Location = new System.Drawing.Point(335, 0);
			this.pnlCtrlEventsButton.Name = "pnlCtrlEventsButton";
			this.pnlCtrlEventsButton.Size = new System.Drawing.Size(78, 33);
			this.pnlCtrlEventsButton.TabIndex = 6;
			this.pnlCtrlEventsComboBox.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lbEventHandlerType});
			this.pnlCtrlEventsComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCtrlEventsComboBox.DockPadding.Top = 6;
			this.pnlCtrlEventsComboBox.Location = new System.Drawing.Point(108, 0);
			this.pnlCtrlEventsComboBox.Name = "pnlCtrlEventsComboBox";
			this.pnlCtrlEventsComboBox.Size = new System.Drawing.Size(227, 33);
			this.pnlCtrlEventsComboBox.TabIndex = 7;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
			this.Name = "ClientEventsEditorFrame";
			this.Size = new System.Drawing.Size(624, 405);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlCtrlEvent.ResumeLayout(false);
			this.pnlDefineEvent.ResumeLayout(false);
			this.pnlEditorEvent.ResumeLayout(false);
			this.pnlEventsCaption.ResumeLayout(false);
			this.pnlCtrlEventsLabel.ResumeLayout(false);
			this.pnlCtrlEventsButton.ResumeLayout(false);
			this.pnlCtrlEventsComboBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Fills the list only once, because the count check returns early on later calls. The list
		/// is Sorted, so items appear alphabetically whatever order reflection returns.
		/// </summary>
		private void FillListBox() {
			if(lbEvents.Items.Count > 0)
				return;

			PropertyInfo[] propsArray = ClientEventsObject.GetType().GetProperties();
			foreach(PropertyInfo info in propsArray) {
				if(info.PropertyType == typeof(ClientSideEventHandler))
					lbEvents.Items.Add(info.Name);
			}
			ApplyStartUpInfo();
		}

		#region Events Handlers
		private void lbEvents_SelectedIndexChanged(object sender, System.EventArgs e) {
			IsNeedGetDefifnitionType = true;
			ReInitializeUIControls();
		}
		/// <summary>
		/// CopyDataFromComponent runs with the init flag set so loading text does not enable Save;
		/// Save is then disabled explicitly.
		/// </summary>
		private void ReInitializeUIControls() {
			ResetCollaborationManagers();
			SetEventHandlerDefinitionType();
			SetDefinitionTypesListBoxToCurrentType();
			isInitializingUIControls = true;
			CopyDataFromComponent();
			isInitializingUIControls = false;
			browserUserControl.NavigateUrl = GetNavigateUrl();
			FixBrowserBug();
			FillBuffer();
			EnableSaveButton(false);
			SetEditPosition();
		}

		/// <summary>
		/// Setting Dock to None and back to Fill forces the browser control to be laid out again
		/// after its URL changes.
		/// </summary>
		private void FixBrowserBug() {
			this.browserUserControl.Dock = DockStyle.None;
			this.browserUserControl.Dock = DockStyle.Fill;
		}

		private void SetEventHandlerDefinitionType() {
			currentEventHandlerDefinitionType = GetDefinitionType();
			ShowAndHideEventEditorUIControls();
			CorrectEditorPanelHeight();
		}
		/// <summary>
		/// When the selected handler is empty, the previous mode is kept, so a blank event opens in
		/// whichever editor was last used.
		/// </summary>
		private EventHandlerDefinitionType GetDefinitionType() {
			if(!IsNeedGetDefifnitionType)
				return currentEventHandlerDefinitionType;
			IsNeedGetDefifnitionType = false;
			if(EventIsEmpty(SelectedEvent))
				return currentEventHandlerDefinitionType;
			return GetDefinitionTypeByEventValue();
		}
		/// <summary>
		/// Spaces are stripped before the prefix test, so "function (s, e) {}" counts as a function
		/// definition, while "OnClick" is an external function name.
		/// </summary>
		private EventHandlerDefinitionType GetDefinitionTypeByEventValue() {
			string eventValue = GetClientSideEventHandler(SelectedEvent).ClientFunction.Replace(" ", "");
			if(eventValue.StartsWith("function") || EventIsEmpty(SelectedEvent))
				return EventHandlerDefinitionType.FunctionDefenition;
			return EventHandlerDefinitionType.ExternalFunctionName;
		}
		private string GetNavigateUrl() {
			string mshelp = "ms-help://DevExpress/" + "DevExpress." + GetCtrlNamespace() + "/";
			string helpPageName = GetHelpPageName();
			string res = mshelp + helpPageName;
			return res;
		}
		protected virtual string GetHelpPageName() {
			string devShortName = "DevExpressWeb";
			string ctrlNamespace = GetCtrlNamespace();
			string topicFolder = "Scripts";
			string clientObject = GetClientObjectClass();
			string eventName = SelectedEvent;
			string htm = "topic.htm";
			return devShortName + ctrlNamespace + topicFolder + clientObject + eventName + htm;
		}
		/// <summary>
		/// The checks run in order and the first match wins. The three component types are tested
		/// before the event-name lists, and KeyDown/KeyUp/Validate map to the editor base class for
		/// any other component.
		/// </summary>
		protected virtual string GetClientObjectClass() {
			if(EditingComponent is ASPxDataController)
				return "ASPxClientDataController";
			if(EditingComponent is ASPxButton)
				return "ASPxClientButton";
			if(EditingComponent is ASPxDataNavigator)
				return "ASPxClientDataNavigator";
			string[] keyAndValidate = { "KeyDown", "KeyUp", "Validate" };
			IList list = keyAndValidate;
			if(list.Contains(SelectedEvent))
				return "ASPxClientEditorBase";
			ASPxWebControl control = EditingComponent as ASPxWebControl;
			string[] listEditEvents = { "CloseUp", "DropDown", "SelectedIndexChanged" };
			list = listEditEvents;
			if((control is ASPxListEditBase) && list.Contains(SelectedEvent))
				return "ASPxClientListEdit";
			string[] dateEditEvents = { "SelectedDateChanged", "VisibleMonthChanged" };
			list = dateEditEvents;
			if((control is ASPxDateEditBase) && list.Contains(SelectedEvent))
				return "ASPxClientDateEditBase";
			string[] textEditEvents = { "TextChanged" };
			list = textEditEvents;
			if((control is ASPxTextEditBase) && list.Contains(SelectedEvent))
				return "ASPxClientTextEditBase";
			string[] columnEvents = { "FocusEditor", "CustomRenderSelection" };
			list = columnEvents;
			if(list.Contains(SelectedEvent))
				return "ASPxClientGridColumn";
			return control.GetClientScriptObjectClass();
		}


		/// <summary>
		/// Returns the last namespace segment; "A.B.C" gives "C".
		/// </summary>
		protected virtual string GetCtrlNamespace() {
			string namespaceName = EditingComponent.GetType().Namespace;
			string[] parts = namespaceName.Split(".".ToCharArray());
			return parts[parts.Length - 1];
		}
		protected virtual string GetCtrlAssembly() {
			return "ASPxDataControls";
		}


		#endregion

		protected string SelectedEvent {
			get {
				if(lbEvents.SelectedItem != null)
					return lbEvents.SelectedItem.ToString();
				return null;
			}
		}

		private EventHandlerDefinitionType CurrentEventHandlerDefinitionType {
			get { return currentEventHandlerDefinitionType; }
		}
		/// <summary>
		/// Casts the combo index straight to the enum, so the enum's values must match the combo
		/// item order, with function definition at 0 and external name at 1.
		/// </summary>
		private EventHandlerDefinitionType NewEventHandlerDefinitionType {
			get { return (EventHandlerDefinitionType)lbEventHandlerType.SelectedIndex; }
		}


		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			ApplyPredefinedValue();
		}
		/// <summary>
		/// Binds only the editor that matches the current mode to ClientFunction, so switching mode
		/// also switches which control supplies the value.
		/// </summary>
		protected override void InitCollaborationManager() {
			FillListBox();
			if(CurrentDefinitionTypeIsFunctionDefenition())
				AddCollaborator(this.rtbEventEditor, "ClientFunction");
			else
				AddCollaborator(this.tbEventEditor, "ClientFunction");
		}
		protected override object GetPropertiesOwnerObject() {
			if(SelectedEvent != null)
				return GetClientSideEventHandler(SelectedEvent);
			return null;
		}
		/// <summary>
		/// An unchanged default template is saved as an empty string, so the handler stays empty
		/// and is not drawn as set.
		/// </summary>
		protected override bool SendDataToEditingObject() {
			if(CurrentDefinitionTypeIsFunctionDefenition()) {
				if(this.rtbEventEditor.Text == GetEventDefaultString())
					this.rtbEventEditor.Text = "";
			}
			else {
				if(this.tbEventEditor.Text == GetEventDefaultString())
					this.tbEventEditor.Text = "";
			}
			return base.SendDataToEditingObject();
		}

		private bool HasEditorClientEvent(Type editorType) {
			PropertyInfo editorPropsProp = editorType.GetProperty("EditorProperties", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if(editorPropsProp == null)
				return false;
			Type editorPropsType = editorPropsProp.PropertyType;
			editorPropsProp = editorPropsType.GetProperty("ClientSideEvents");
			if(editorPropsProp == null)
				return false;
			Type clientEditorPropsType = editorPropsProp.PropertyType;
			editorPropsProp = clientEditorPropsType.GetProperty(SelectedEvent, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
			return editorPropsProp != null;
		}
		private ClientSideEventHandler GetClientSideEventHandler(string eventName) {
			return DesignUtils.GetObjectPropertyValue(ClientEventsObject, eventName) as ClientSideEventHandler;
		}
		private ISupportClientEventsEditorFrame ClientEventableFrame {
			get { return InitInfo.EditingObjectDesigner as ISupportClientEventsEditorFrame; }
		}
		private ClientSideEvents ClientEventsObject {
			get {
				if(StartUpInfo != null)
					return StartUpInfo.ClientEventsObject as ClientSideEvents;
				if(ClientEventableFrame != null)
					return ClientEventableFrame.GetClientEventsOwnerObject() as ClientSideEvents;
				return null;
			}
		}

		#region UIControls Event Handling
		/// <summary>
		/// Enter commits the name immediately and is marked handled so the single-line box does not
		/// beep.
		/// </summary>
		private void tbEventHandlerName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(isInitializingUIControls)
				return;
			if(e.KeyChar == '\r') {
				SendDataToEditingObject();
				e.Handled = true;
			}
		}
		private void tbEventHandlerName_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if(fIsBufferFlushed)
				return;
			SendDataToEditingObject();
		}
		/// <summary>
		/// Skips saving when the editor still holds the default template, or when fIsBufferFlushed
		/// is set.
		/// </summary>
		private void rtbEventHandlerBody_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if(fIsBufferFlushed)
				return;
			if(GetEditor().Text != GetEventDefaultString())
				SendDataToEditingObject();
		}
		/// <summary>
		/// Only an exact empty string counts as empty; a value of spaces is treated as set.
		/// </summary>
		private bool EventIsEmpty(string eventName) {
			return (GetClientSideEventHandler(eventName).ClientFunction == "");
		}

		private void lbEvents_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if(e.Index < 0)
				return;
			ListBox list = (sender as ListBox);
			// Only the Selected bit is kept from the incoming state, and HotLight is added for
			// events that have a handler so the painter can mark them.
			DrawItemState state = e.State & DrawItemState.Selected;
			if(!EventIsEmpty(list.Items[e.Index].ToString()))
				state |= DrawItemState.HotLight;
			itemsPainter.Paint(list, e, state);
		}

		private void tbEventHandlerName_TextChanged(object sender, System.EventArgs e) {
			if(isInitializingUIControls)
				return;
			EnableSaveButton(true);
		}
		#endregion

		/// <summary>
		/// The new mode is stored before ReInitializeUIControls. Because IsNeedGetDefifnitionType
		/// is false by then, GetDefinitionType returns this choice and does not infer the mode
		/// again from the cleared value.
		/// </summary>
		private void OnEventHandlerTypeDefinitionChanged() {
			currentEventHandlerDefinitionType = NewEventHandlerDefinitionType;
			ShowAndHideEventEditorUIControls();
			ClearProperties();
			ReInitializeUIControls();
			CorrectEditorPanelHeight();
			this.lbEvents.Refresh();
		}
		/// <summary>
		/// The panel is docked to the top, so its height follows the visible editor: 184 for the
		/// rich text box, 21 for the text box.
		/// </summary>
		private void CorrectEditorPanelHeight() {
			pnlEditorEvent.Height = GetEditor().Size.Height;
		}
		private void ShowAndHideEventEditorUIControls() {
			this.rtbEventEditor.Visible = CurrentDefinitionTypeIsFunctionDefenition();
			this.tbEventEditor.Visible = CurrentDefinitionTypeIsExternalFunctionName();
		}
		/// <summary>
		/// The template's second line holds only a tab, which is where SetEditPosition puts the
		/// caret.
		/// </summary>
		private string GetEventDefaultString() {
			if(CurrentDefinitionTypeIsFunctionDefenition())
				return "function(source,e){\n\t\n}";
			return "";
		}
		private bool CurrentDefinitionTypeIsFunctionDefenition() {
			return CurrentEventHandlerDefinitionType == EventHandlerDefinitionType.FunctionDefenition;
		}
		private bool CurrentDefinitionTypeIsExternalFunctionName() {
			return CurrentEventHandlerDefinitionType == EventHandlerDefinitionType.ExternalFunctionName;
		}
		private TextBoxBase GetEditor() {
			if(CurrentDefinitionTypeIsFunctionDefenition())
				return rtbEventEditor;
			return tbEventEditor;
		}
		/// <summary>
		/// Clears the stored handler and puts the template back; refreshing the list redraws the
		/// item without its HotLight mark.
		/// </summary>
		private void bRestoreDefault_Click(object sender, System.EventArgs e) {
			ClearProperties();
			SetEditorToDefaultValue();
			this.lbEvents.Refresh();
			NotifyPropertyChanged();
		}
		private void SetEditorToDefaultValue() {
			TextBoxBase editor = GetEditor();
			editor.Text = GetEventDefaultString();
			SetEditPosition();
		}
		private void SetEditPosition() {
			TextBoxBase editor = GetEditor();
			editor.Focus();
			GoToLineAndColumn(editor, 2, 1);
		}
		private void GoToLineAndColumn(TextBoxBase rtb, int line, int column) {
			int index = 0;
			for(int i = 0; (i < line - 1) && (i < rtb.Lines.Length); i++)
				index += rtb.Lines[i].Length + 1;
			rtb.Select(index + column, 0);
		}

		/// <summary>
		/// An empty handler is shown as the template in function mode, or as an empty box in name
		/// mode.
		/// </summary>
		private void ApplyPredefinedValue() {
			string editorText = GetEditor().Text;
			if(editorText == "")
				SetEditorToDefaultValue();
		}

		/// <summary>
		/// Switching mode discards a non-empty handler only after confirmation. Declining restores
		/// the combo under the init flag, so this handler does not run again.
		/// </summary>
		private void lbEventHandlerType_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(isInitializingUIControls)
				return;
			if(IsEventHandlerTypeDefinitionChanged()) {
				if(!EventIsEmpty(SelectedEvent)) {
					if(MessageBox.Show("Note that current handler value will be eliminate.\nDo you want continue?", "Caution!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
						OnEventHandlerTypeDefinitionChanged();
					else
						SetDefinitionTypesListBoxToCurrentType();
					return;
				}
				OnEventHandlerTypeDefinitionChanged();
			}
		}
		private void SetDefinitionTypesListBoxToCurrentType() {
			isInitializingUIControls = true;
			lbEventHandlerType.SelectedIndex = GetSelectedIndexByCurrentDefinitionType();
			isInitializingUIControls = false;
		}
		private int GetSelectedIndexByCurrentDefinitionType() {
			return (int)CurrentEventHandlerDefinitionType;
		}

		private bool IsEventHandlerTypeDefinitionChanged() {
			return (CurrentEventHandlerDefinitionType != NewEventHandlerDefinitionType);
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct PARAFORMAT {
			public int cbSize;
			public int dwMask;
			public short wNumbering;
			public short wReserved;
			public int dxStartIndent;
			public int dxRightIndent;
			public int dxOffset;
			public short wAlignment;
			public short cTabCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
			public uint[] rgxTabs;
			public int dySpaceBefore;
			public int dySpaceAfter;
			public int dyLineSpacing;
			public short sStyle;
			public byte bLineSpacingRule;
			public byte bOutlineLevel;
			public short wShadingWeight;
			public short wShadingStyle;
			public short wNumberingStart;
			public short wNumberingStyle;
			public short wNumberingTab;
			public short wBorderSpace;
			public short wBorderWidth;
			public short wBorders;
		}
	}
}
