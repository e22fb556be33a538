/*
 * Defines the abstract base web control that adds focus tracking, auto-format (theme) loading and
 * saving, client-locale culture choice and look-and-feel plumbing on top of ASPxWebControlBase.
 * Auto-format loading wraps its property writes between BeginPropertyChanged and
 * EndPropertyChanged, then raises a change for "ID". It applies the "Default" format's differences
 * before those of a named format. Image and script paths come from the look-and-feel controller
 * when one is set and from defaults otherwise. Each explicit ILookAndFeelOwner,
 * ILookAndFeelStyleOwner and IPathsOwner member forwards to a protected virtual method, so derived
 * controls change behaviour by overriding those virtuals.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxTabControl;
using System.Web;
using System.ComponentModel;
using System.Web.UI.Design.WebControls;
using DevExpress.Utils;
using System.Globalization;
namespace DevExpress.Web.ASPxDataControls {
    using DevExpress.Web.ASPxDataControls.Internal;
    abstract public class ASPxWebControl : ASPxWebControlBase, ILookAndFeelOwner, ILookAndFeelStyleOwner, IPathsOwner {
        /// <summary>
        /// Backing field for Focused; LoadViewState sets it again on each postback from the
        /// FocusedControl request parameter.
        /// </summary>
        bool focused = false;
        [
        Category("Behavior"),
        DefaultValue(false),
        Description("Gets or sets a value indicating whether the control has input focus."),
        ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
        ]
        public bool Focused {
            get { return focused; }
            // Every assignment runs OnFocusedChanged, even when the value does not change.
            set {
                focused = value;
                OnFocusedChanged();
            }
        }
        /// <summary>
        /// UpdateControlsProperty is called with ASPxWebControlBase, the "Focused" property name
        /// and false only when this control becomes focused; assigning false makes no call.
        /// </summary>
        void OnFocusedChanged() {
            if(Focused) UpdateControlsProperty(typeof(ASPxWebControlBase), "Focused", false); 
        }
		/// <summary>
		/// This override and the ones after it only forward to the base property. They re-declare
		/// the designer attributes (category, default value, description) and mark each property as
		/// layout-visible for ASPx serialization.
		/// </summary>
		[Category("Behavior"), DefaultValue(""), Bindable(true), 
		Description("This member overrides the WebControl.AccessKey property."),
		ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public override string AccessKey {
			get { return base.AccessKey; }
			set { base.AccessKey = value; }
		}
		[Category("Behavior"), DefaultValue(true), Bindable(true), 
		Description("This member overrides the WebControl.Enabled property."),
		ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public override bool Enabled {
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		[Category("Behavior"), DefaultValue(true), Bindable(true), 
		Description("This member overrides the Control.EnableViewState property."),
		ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public override bool EnableViewState {
			get { return base.EnableViewState; }
			set { base.EnableViewState = value; }
		}
		[Category("Layout"), DefaultValue(typeof(Unit), ""), Bindable(true), 
		Description("This member overrides the WebControl.Height property."),
		ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public override Unit Height {
			get { return base.Height; }
			set { base.Height = value; }
		}
		[Category("Behavior"), DefaultValue(0),
		Description("This member overrides the WebControl.TabIndex property."),
		ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public override short TabIndex {
			get { return base.TabIndex; }
			set { base.TabIndex = value; }
		}
		[Category("Behavior"), DefaultValue(""), Bindable(true), 
		Description("This member overrides the WebControl.ToolTip property."),
		ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public override string ToolTip {
			get { return base.ToolTip; }
			set { base.ToolTip = value; }
		}
		[Category("Behavior"), DefaultValue(true), Bindable(true), 
		Description("This member overrides the Control.Visible property."),
		ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public override bool Visible {
			get { return base.Visible; }
			set { base.Visible = value; }
		}
		[Category("Layout"), DefaultValue(typeof(Unit), ""), Bindable(true), 
		Description("This member overrides the WebControl.Width property."),
		ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public override Unit Width {
			get { return base.Width; }
			set { base.Width = value; }
		}
        /// <summary>
        /// Applies a named auto-format in three steps. First come the "Default" differences with
        /// defaults restored. Then the LookAndFeel property is restored from the manager's stream,
        /// if there is one. Last come the named format's differences, without restoring defaults,
        /// so the named format is laid over the Default one. The owner is read as
        /// GetLookAndFeel().Owner without a null check, so the derived control must return a
        /// look-and-feel object there.
        /// </summary>
        public void LoadAutoFormat(string autoFormatName) {
            BeginPropertyChanged();
            try {
                object owner = GetLookAndFeel().Owner;
                LayoutSerializer serializer = new LayoutSerializer(SerializerType.Themes);
                AutoFormatManager manager = new AutoFormatManager();
                LoadAutoFormatDifferences(manager, "Default", true);
                System.IO.Stream stream = manager.GetLookAndFeelControllerAutoFormatStream(autoFormatName);
                // A null stream skips only the LookAndFeel step; otherwise the stream is disposed
                // once the restore finishes.
                if (stream != null)
                    using (stream)
                        serializer.RestoreProperty(owner, "LookAndFeel", stream);
                LoadAutoFormatDifferences(manager, autoFormatName, false);
            } finally {
                // EndPropertyChanged runs even if a step throws. The "ID" change is raised after
                // the batch has closed.
                EndPropertyChanged();
                PropertyChanged("ID");
            }
        }
        /// <summary>
        /// Runs the manager's ApplyAutoFormat inside its own Begin/EndPropertyChanged pair, which
        /// nests inside the outer pair when called from LoadAutoFormat. It is virtual, so derived
        /// controls can apply further differences.
        /// </summary>
        public virtual void LoadAutoFormatDifferences(AutoFormatManager manager, string autoFormatName, bool isNeedRestoreDefault) {
            BeginPropertyChanged();
            try {
                manager.ApplyAutoFormat(autoFormatName, this, isNeedRestoreDefault);
            } finally {
                EndPropertyChanged();
            }
        }
        /// <summary>
        /// Restores the whole control, not just LookAndFeel, from a stream in the Themes serializer
        /// format. SaveAutoFormat below writes with the same serializer type.
        /// </summary>
        public void LoadAutoFormat(System.IO.Stream stream) {
            LayoutSerializer serializer = new LayoutSerializer(SerializerType.Themes);
            BeginPropertyChanged();
            try {
                serializer.Restore(this, stream);
              } finally {
                EndPropertyChanged();
                PropertyChanged("ID");
            }
        }
        /// <summary>
        /// LoadAutoFormat("Default") already starts with the Default differences, so they are
        /// applied twice: first with defaults restored, then without.
        /// </summary>
        public void ResetAutoFormat() {
            LoadAutoFormat("Default");
        }
        public void SaveAutoFormat(System.IO.Stream stream) {
            LayoutSerializer serializer = new LayoutSerializer(SerializerType.Themes);
            serializer.Save(this, stream);
        }
        /// <summary>
        /// With UseClientLocale on at run time, the culture comes from the first of the request's
        /// user languages; for example "de" and "de-DE" both give the specific culture de-DE.
        /// Design time, a missing request, or an empty language list fall back to the base culture,
        /// as does a name that CreateSpecificCulture rejects with ArgumentException.
        /// </summary>
        protected internal override CultureInfo GetCurrentCulture() {
            if(UseClientLocale && !DesignTime && GetRequest() != null && GetRequest().UserLanguages != null && GetRequest().UserLanguages.Length > 0) {
                try {
                    return CultureInfo.CreateSpecificCulture(GetRequest().UserLanguages[0]);
                } catch(System.ArgumentException) {
                }
            }
            return base.GetCurrentCulture();
        }
        /// <summary>
        /// A null controller means there are no shared path settings, so the default path is used.
        /// GetScriptFilesPath below follows the same rule.
        /// </summary>
        protected internal override string GetImageFilesPath() {
            if (LookAndFeelControllerInternal == null) return GetDefaultImageFilesPath();
            return LookAndFeelControllerInternal.ImageFilesPath;
        }
        protected internal override string GetScriptFilesPath() {
            if (LookAndFeelControllerInternal == null) return GetDefaultScriptFilesPath();
            return LookAndFeelControllerInternal.ScriptFilesPath;
        }
        /// <summary>
        /// The base returns an empty class name; derived controls may override it.
        /// </summary>
        protected internal virtual string GetClientScriptObjectClass() {
            return string.Empty;
        }
        /// <summary>
        /// After the base state is restored, Focused becomes true only when the posted
        /// FocusedControl value equals this control's RenderID. Because it goes through the setter,
        /// a control found focused also runs OnFocusedChanged.
        /// </summary>
        protected override void LoadViewState(object savedState) {
            base.LoadViewState(savedState);
            Focused = GetRequestParam("FocusedControl") == RenderID;
        }
        /// <summary>
        /// A path change is reported as an "ID" change through the overridable PathsChanged.
        /// </summary>
        void IPathsOwner.OnPathsChanged() {
            PathsChanged();
        }
        protected virtual void PathsChanged() {
            PropertyChanged("ID");
        }
        /// <summary>
        /// These explicit members keep the interfaces off the public surface. Each one only calls
        /// the protected virtual of the same purpose declared below.
        /// </summary>
        LookAndFeel ILookAndFeelOwner.GetLookAndFeel() {
            return GetLookAndFeel();
        }
        ASPxLookAndFeelController ILookAndFeelOwner.GetLookAndFeelController() {
            return GetLookAndFeelController();
        }
        bool ILookAndFeelOwner.GetDefaultUsePressedStyle() {
            return GetDefaultUsePressedStyle();
        }
        bool ILookAndFeelOwner.GetDefaultUseHotTrackStyle() {
            return GetDefaultUseHotTrackStyle();
        }
        bool ILookAndFeelOwner.GetDefaultNative() {
            return GetDefaultNative();
        }
        bool ILookAndFeelOwner.SupportNativeRender() {
            return SupportNativeRender();
        }
        void ILookAndFeelOwner.ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
            ApplyControlStyleToActualStyle(controlStyle, style, styleKind);
        }
        void ILookAndFeelOwner.OnLookAndFeelChanged() {
            LookAndFeelChanged();
        }
        void ILookAndFeelOwner.OnLookAndFeelControllerChanged() {
            LookAndFeelControllerChanged();
        }
        protected virtual ASPxLookAndFeelController GetLookAndFeelController() {
            return LookAndFeelControllerInternal;
        }
        /// <summary>
        /// The base control has no look-and-feel object. LoadAutoFormat(string) reads Owner from
        /// this result, so controls that use auto-formats need an override.
        /// </summary>
        protected virtual LookAndFeel GetLookAndFeel() {
            return null;
        }
        /// <summary>
        /// Pressed and hot-track styles and native rendering stay off unless a derived control
        /// overrides these defaults.
        /// </summary>
        protected virtual bool GetDefaultUsePressedStyle() {
            return false;
        }
        protected virtual bool GetDefaultUseHotTrackStyle() {
            return false;
        }
        protected virtual bool GetDefaultNative() {
            return false;
        }
        protected virtual bool SupportNativeRender() {
            return false;
        }
        /// <summary>
        /// Both look-and-feel styles are treated as WebControls Style objects, and CopyFrom copies
        /// the control-level style's set properties into the actual style.
        /// </summary>
        protected virtual void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
            (style as Style).CopyFrom(controlStyle as Style);
        }
        /// <summary>
        /// A change to the look-and-feel, or through ILookAndFeelStyleOwner to one of its styles,
        /// is raised as a "LookAndFeel" property change.
        /// </summary>
        protected virtual void LookAndFeelChanged() {
            PropertyChanged("LookAndFeel");
        }
        /// <summary>
        /// A controller change is answered by ResetLookAndFeelController, the same member whose
        /// value GetLookAndFeelController and the path getters read.
        /// </summary>
        protected virtual void LookAndFeelControllerChanged() {
            ResetLookAndFeelController();
        }
        void ILookAndFeelStyleOwner.OnLookAndFeelStyleChanged() {
            LookAndFeelChanged();
        }
    }
}
