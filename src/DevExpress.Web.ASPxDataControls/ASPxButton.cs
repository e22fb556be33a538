/*
 * Renders a server-side button in one of two ways and links it to a client-side button object. If
 * IsNativeRender is true (the look-and-feel is native, or the browser is not IE), the button is
 * written as a plain input element. Otherwise a span is written around a child LookAndFeelButton
 * that is built once and refreshed before each render. Creating the child is guarded by
 * fControlsCreated: OnLoad and OnPreRenderInternal build it, PrepareControlHierarchy drops it when
 * native rendering takes over, and a look-and-feel change clears the flag so the child is rebuilt.
 * Postbacks come in through RaisePostBackEvent, which may validate the page and then raises Click.
 * View state is saved as a pair holding the base state and the LookAndFeel state.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[ToolboxData("<{0}:ASPxButton runat='server' Text='ASPxButton'></{0}:ASPxButton>"),
	Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxButtonDesigner)),
	DefaultProperty("Text"),
	DefaultEvent("Click"),
	]
	public class ASPxButton: ASPxWebControl, IClientSideEventsOwner, IPostBackEventHandler {
		/// <summary>
		/// Each format string takes RenderID in {0} through String.Format, giving the client call
		/// used in the onfocus, onblur, onmouseup or onclick handler.
		/// </summary>
		protected const string GetFocusProcName = "OnBGetFocus(\"{0}\")";
		protected const string LostFocusProcName = "OnBLostFocus(\"{0}\")";
		protected const string MouseUpProcName = "OnBMouseUp(\"{0}\")";
		protected const string ClickProcName = "ButtonClick(\"{0}\")";

		/// <summary>
		/// Holds the child button only while fControlsCreated is true and rendering is not native;
		/// at all other times it is null.
		/// </summary>
		private LookAndFeelButton button = null;

		private ButtonClientSideEvents clientSideEvents = null;
		private LookAndFeel lookAndFeel = null;

		/// <summary>
		/// Set by CreateControlHierarchy and cleared by PrepareControlHierarchy and
		/// ControlsHierarchChanged, so the child button is built at most once until something
		/// resets the flag.
		/// </summary>
		protected bool fControlsCreated = false;

		public ASPxButton(): base() { }

		[Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value determining whether client or server side events are raised.")
		]
		public bool AutoPostBack {
			// Defaults to true; when false, the startup script turns off client autoPostBack and
			// emits the client-side event handlers.
			get { return GetBooleanProperty("AutoPostBack", true); }
			set { SetBooleanProperty("AutoPostBack", true, value); }
		}

		[Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(false),
		Description("Gets or sets a value that specifies whether page validation is performed when this button is clicked. This property is an analogue for the Button.CausesValidation property of a standard Button web control.")
		]
		public bool CausesValidation {
			get { return GetBooleanProperty("CausesValidation", false); }
			set { SetBooleanProperty("CausesValidation", false, value); }
		}

		[Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(false),
		Description("Gets or sets a value indicating whether the button control is the default button on the form.")
		]
		public bool Default {
			get { return GetBooleanProperty("Default", false); }
			set {
				SetBooleanProperty("Default", false, value);
				// The value is stored before OnDefaultChanged runs, because that method reads
				// Default back to decide whether to act.
				OnDefaultChanged();
			}
		}

		[Bindable(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(""),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the .")
		]
		public string ImageUrl {
			get { return GetStringProperty("ImageUrl", ""); }
			set { SetStringProperty("ImageUrl", "", value); }
		}

		[Bindable(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(""),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the hot tracked .")
		]
		public string ImageHotTrackUrl {
			get { return GetStringProperty("ImageHotTrackUrl", ""); }
			set { SetStringProperty("ImageHotTrackUrl", "", value); }
		}

		[Bindable(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(""),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the pressed .")
		]
		public string ImagePressedUrl {
			get { return GetStringProperty("ImagePressedUrl", ""); }
			set { SetStringProperty("ImagePressedUrl", "", value); }
		}

		[Bindable(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(""),
		Description("Gets or sets the text displayed within the .")
		]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object which lists the client-side events for the .")
		]
		public ButtonClientSideEvents ClientSideEvents {
			get {
			   // The object is created on first access; if view-state tracking has already
			   // started, it begins tracking at once so that later changes to it are saved.
			   if(clientSideEvents == null) {
				   clientSideEvents = new ButtonClientSideEvents(this);
				   if(IsTrackingViewState)
					   ((IStateManager)clientSideEvents).TrackViewState();
			   }
			   return clientSideEvents;
			}
		}


		[PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Category("Appearance"),
		Description("Gets the LookAndFeel object that manages the 's appearance. ")
		]
		public LookAndFeel LookAndFeel {
			get {
			   // Created on first access in the same way as ClientSideEvents, so tracking starts
			   // even when the object first appears after TrackViewState.
			   if(lookAndFeel == null) {
				   lookAndFeel = new LookAndFeel(this);
				   if(IsTrackingViewState)
					   ((IStateManager)lookAndFeel).TrackViewState();
			   }
			   return lookAndFeel;
			}
		}

		/// <summary>
		/// Private key for this control's Click handlers in the Events list.
		/// </summary>
		private static readonly object EventClick = new object();

		[Category("Action"),
		Description("Fires when the button is clicked.")]
		public event EventHandler Click {
			add { Events.AddHandler(EventClick, value); }
			remove { Events.RemoveHandler(EventClick, value); }
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// Builds the child button early in the page life cycle; later calls do nothing while
			// fControlsCreated stays set.
			CreateControlHierarchy();
		}

		protected virtual bool IsDefault() {
			// Default has an effect only together with AutoPostBack: Default true with
			// AutoPostBack false returns false, so the button renders as type "button" and keeps
			// its onclick handler.
			return Default && AutoPostBack;
		}

		private void OnDefaultChanged() {
			// Only setting Default to true does anything here: it passes the base control type,
			// the "Default" property name and false to UpdateControlsProperty.
			if(Default)
				UpdateControlsProperty(typeof(ASPxWebControlBase), "Default", false);
		}

		private string GetStartupScriptKey() {
			// The key includes RenderID, so each button instance registers its own startup script
			// rather than sharing one.
			return "InitializeButton" + RenderID;
		}

		private string CreateStartupScript() {
			return Utils.MakeJavascript(InitializeClientScriptObject(ScriptID));
		}

		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientButton";
		}

		private string InitializeClientScriptObject(string localVarName) {
			// With localVarName "x" and RenderID "b1", the script starts with var x = new
			// ASPxClientButton("b1"); each following line is added only for a flag that is set.
			string js = "var " + localVarName + " = new " + GetClientScriptObjectClass() + "(\"" + RenderID + "\");\n";

			if(!AutoPostBack) {
				js += localVarName + ".autoPostBack = false;\n";
				// Client-side event handlers are written only when AutoPostBack is false.
				js += ClientSideEvents.GetStartupScript(localVarName);
			}
			if(CausesValidation)
				js += localVarName + ".causesValidation = true;\n";
			if(IsDefault())
				js += localVarName + ".isDefault = true;\n";
			if(!Enabled)
				js += localVarName + ".enabled = false;\n";
			if(Focused)
				js += localVarName + ".focused = true;\n";
			return js;
		}

		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);

			CreateControlHierarchy();
			PrepareControlHierarchy();

			// The returned reference is not used; the call registers the page's postback support
			// for this control.
			Page.GetPostBackEventReference(this, "");

			ButtonScriptsRegistrator.RegisterButtonScripts(Page, GetScriptFilesPath());
			ScriptsRegistrator.RegisterStartupScript(Page, GetStartupScriptKey(), CreateStartupScript());
		}

		protected override void Render(HtmlTextWriterEx writer) {
			// PrepareControlHierarchy runs again at render time so that property changes made
			// after PreRender reach the child, and it drops the child if rendering has switched to
			// native.
			if(DesignTime)
				CreateControlHierarchy();
			PrepareControlHierarchy();

			// The wrapper path applies only when a child exists and rendering is not native; in
			// every other case the native input is written.
			if(fControlsCreated && !IsNativeRender()) {
				foreach(string key in Style.Keys)
					writer.AddStyleAttribute(key, Style[key]);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);

				// An empty Height or Width is written as "0" rather than being left out of the
				// span style.
				if(!Height.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
				else
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "0");

				if(!Width.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
				else
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "0");

				writer.AddStyleAttribute("padding", "1");
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "transparent");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);

				RenderContents(writer);

				writer.RenderEndTag(); // span
			}
			else
				RenderNative(writer);
		}

		protected virtual void RenderNative(HtmlTextWriter writer) {
			foreach(string key in Style.Keys)
				writer.AddStyleAttribute(key, Style[key]);
			// The style chosen by the look-and-feel for this button adds its attributes after the
			// control's own Style entries.
			GetLookAndFeel().GetActualButtonStyle(this).AddAttributesToRender(writer, this);

			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			// A default button renders as a submit input so that the form submits through it, and
			// for that reason it gets no onclick handler below; RaisePostBackEvent then raises
			// Click without parsing an argument.
			writer.AddAttribute(HtmlTextWriterAttribute.Type, IsDefault() ? "submit" : "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			if(!Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if(!Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			if(TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			if(ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);

			writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));
			if(!IsDefault())
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, GetClickProc());


			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag(); // input
		}

		protected virtual void CreateControlHierarchy() {
			// Runs only when no child exists and rendering is not native; Controls.Clear removes
			// any earlier children before the new button is added.
			if(!fControlsCreated && !IsNativeRender()) {
				Controls.Clear();

				button = new LookAndFeelButton(this, LookAndFeelButtonRenderStyle.Table, LookAndFeelButtonType.StandaloneButton);
				Controls.Add(button);
				button.CreateControlHierarchy();

				fControlsCreated = true;
			}
		}

		protected virtual void PrepareControlHierarchy() {
			// When rendering switches to native, the child is discarded and the flag is cleared,
			// so a later switch back rebuilds it.
			if(fControlsCreated && IsNativeRender()) {
				Controls.Clear();

				button = null;

				fControlsCreated = false;
			}
			else if(fControlsCreated && !IsNativeRender()) {
				// The child's IDs are derived from the control's own ID: a RenderID of "b1" gives
				// "b1Btn".
				button.RenderID = RenderID + "Btn";
				button.RegisterID = RenderID + "Btn";
				button.Enabled = Enabled;
				button.ImageUrl = ImageUrl;
				button.ImageHotTrackUrl = ImageHotTrackUrl;
				button.ImagePressedUrl = ImagePressedUrl;

				// The child's size comes from GetButtonWidth and GetButtonHeight, which leave room
				// inside the span for its padding of 1.
				button.Width = GetButtonWidth();
				button.Height = GetButtonHeight();
				button.ImagePadding = 2;
				button.TextPaddingLeft = 2;
				button.TextPaddingRight = 2;
				button.TextPaddingTop = 1;
				button.TextPaddingBottom = 2;
				button.TextShifting = 1;
				button.UseSpaceIndents = true;

				button.Text = GetButtonText();
				button.ToolTip = ToolTip;
				button.TabIndex = TabIndex;
				button.AccessKey = AccessKey;

				button.CanFocus = true;
				button.CellSpacing = 1;

				// The child receives the same client call strings that the native input uses, so
				// client handling is the same in both render modes.
				button.OnClick = GetClickProc();
				button.OnFocus = String.Format(GetFocusProcName, RenderID);
				button.OnBlur = String.Format(LostFocusProcName, RenderID);
				button.OnMouseUp = String.Format(MouseUpProcName, RenderID);

				button.PrepareControlHierarchy();
			}
		}

		/// <summary>
		/// Clears the flag so that the next CreateControlHierarchy call builds a new child button.
		/// </summary>
		internal void ControlsHierarchChanged() {
			this.fControlsCreated = false;
		}

		protected virtual bool IsNativeRender() {
			return GetLookAndFeel().IsActualNative() || !IsIE;
		}

		protected virtual Unit GetButtonHeight() {
			// Only pixel heights are reduced by 2: 30px becomes 28px, a percentage is returned
			// unchanged, and an empty value stays empty.
			Unit height = Height;
			if(!height.IsEmpty) {
				if(height.Type == UnitType.Pixel)
					height = new Unit(height.Value - 2, UnitType.Pixel);
			}
			return height;
		}

		protected virtual Unit GetButtonWidth() {
			Unit width = Width;
			if(!width.IsEmpty) {
				if(width.Type == UnitType.Pixel)
					width = new Unit(width.Value - 2, UnitType.Pixel);
			}
			return width;
		}

		protected virtual string GetButtonText() {
			string text = Text;
			// At design time, empty text on a sited control shows the site name in brackets: a
			// site named ASPxButton1 shows "[ASPxButton1]".
			if(text == "" && DesignTime && Site != null)
				text = "[" + Site.Name + "]";
			return text;
		}

		protected string GetClickProc() {
			return String.Format(ClickProcName, RenderID);
		}

		private void OnClick(EventArgs e) {
			// Looks up the handlers added through the Click event accessor; nothing happens if
			// none were added.
			EventHandler handler = (EventHandler)Events[EventClick];
			if(handler != null)
				handler(this, e);
		}

		protected override void LoadViewState(object savedState) {
			// The expected layout is [0] for the base state and [1] for the LookAndFeel state, as
			// written by SaveViewState. A null or non-array value is ignored entirely, including
			// the base state.
			object[] state = savedState as object[];
			if(state != null) {
				object state0 = (state.Length > 0 && state[0] != null) ? state[0] : null;
				base.LoadViewState(state0);
				if(state.Length > 1 && state[1] != null) {
					((IStateManager)LookAndFeel).LoadViewState(state[1]);
				}
			}
		}

		protected override object SaveViewState() {
			object[] states = new object[2];
			states[0] = base.SaveViewState();
			// Reading LookAndFeel creates it if needed, so the second slot always comes from an
			// existing object.
			states[1] = ((IStateManager)LookAndFeel).SaveViewState();
			return states;
		}

		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			// Validation runs before Click is raised, so Click handlers see the result of page
			// validation.
			if(CausesValidation)
				GetPage().Validate();

			// A native default button posts back as a form submit, so Click is raised directly. In
			// every other case the first token of the parsed argument must equal "CLICK".
			if(IsDefault() && IsNativeRender()) {
				OnClick(new EventArgs());
				return;
			}

			string[] splits = Utils.ParseEventArgument(eventArgument);
			if(splits.Length > 0) {
				if(splits[0] == "CLICK") {
					OnClick(new EventArgs());
				}
			}
		}

		protected override void LookAndFeelChanged() {
			// Forces the child hierarchy to be rebuilt, because the new look-and-feel may change
			// the render mode.
			ControlsHierarchChanged();
			PropertyChanged("LookAndFeel");
		}

		protected override LookAndFeel GetLookAndFeel() { return this.LookAndFeel; }

		protected override bool GetDefaultUsePressedStyle() {
			return true;
		}

		protected override bool SupportNativeRender() {
			return true;
		}

		string IClientSideEventsOwner.GetUniqueId() { return this.ClientID; }
	}

	public class ButtonClientSideEvents: ClientSideEvents {
		public ButtonClientSideEvents(IClientSideEventsOwner owner)
			: base(owner) { }

		[PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client button's ASPxClientButton.Init event.")]
		public ClientSideEventHandler Init {
			get { return GetEventHandler("Init"); }
			set { SetEventHandler("Init", value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client button's ASPxClientButton.Click event.")]
		public ClientSideEventHandler Click {
			get { return GetEventHandler("Click"); }
			set { SetEventHandler("Click", value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client button's ASPxClientButton.KeyDown event.")]
		public ClientSideEventHandler KeyDown {
			get { return GetEventHandler("KeyDown"); }
			set { SetEventHandler("KeyDown", value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client button's ASPxClientButton.KeyUp event.")]
		public ClientSideEventHandler KeyUp {
			get { return GetEventHandler("KeyUp"); }
			set { SetEventHandler("KeyUp", value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.GotFocus event.")]
		public ClientSideEventHandler GotFocus {
			get { return GetEventHandler("GotFocus"); }
			set { SetEventHandler("GotFocus", value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.LostFocus event.")]
		public ClientSideEventHandler LostFocus {
			get { return GetEventHandler("LostFocus"); }
			set { SetEventHandler("LostFocus", value); }
		}

		/// <summary>
		/// After the base copy, the six button handlers are copied only if the source is a
		/// ButtonClientSideEvents; for any other source, only the base part is assigned.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ButtonClientSideEvents src = source as ButtonClientSideEvents;
			if(src != null) {
				this.Init = src.Init;
				this.Click = src.Click;
				this.KeyDown = src.KeyDown;
				this.KeyUp = src.KeyUp;
				this.GotFocus = src.GotFocus;
				this.LostFocus = src.LostFocus;
			}
		}
	}
}
