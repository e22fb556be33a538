/*
 * Holds the settings for a date editor and its client events. Also holds an in-place editor
 * container that creates editor controls from a settings object, markup builders that rename
 * attributes while pages are parsed, and a table that maps editor kinds to settings and control
 * types. The container stores its EditorType and creates a settings object on demand from
 * EditorTypeManager. Changing the kind drops the old settings object, and the new one copies
 * whatever shared settings its Assign chain recognizes. View state saves the settings object's
 * runtime type next to its state, so LoadViewState can rebuild the right class before restoring
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Reflection;

namespace DevExpress.Web.ASPxDataControls {
    /// <summary>
    /// Adds three date-specific client handlers to the base event set. Each one is stored and read
    /// through the base class, keyed by its event name string, so getter and setter must use the
    /// same name.
    /// </summary>
    public class DateEditClientSideEvents : DateEditClientSideEventsBase {
        public DateEditClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEdit.DropDown event.")
        ]
        public ClientSideEventHandler DropDown {
            get { return GetEventHandler("DropDown"); }
            set { SetEventHandler("DropDown", value); }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEdit.CloseUp event.")
        ]
        public ClientSideEventHandler CloseUp {
            get { return GetEventHandler("CloseUp"); }
            set { SetEventHandler("CloseUp", value); }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client date editor's ASPxClientDateEdit.ParseDate event.")
        ]
        public ClientSideEventHandler ParseDate {
            get { return GetEventHandler("ParseDate"); }
            set { SetEventHandler("ParseDate", value); }
        }
        /// <summary>
        /// The base handlers are copied first. The three date handlers are copied only when the
        /// source is also a DateEditClientSideEvents, so any other source type transfers just the
        /// base handlers.
        /// </summary>
        public override void Assign(ClientSideEvents source) {
            base.Assign(source);
            DateEditClientSideEvents events = source as DateEditClientSideEvents;
            if(events != null) {
                this.DropDown = events.DropDown;
                this.CloseUp = events.CloseUp;
                this.ParseDate = events.ParseDate;
            }
        }
    }
}

namespace DevExpress.Web.ASPxDataControls {
    /// <summary>
    /// Each property reads and writes through the base class's typed storage and passes the same
    /// default to the getter and setter. The default given to DefaultValue is kept equal to the one
    /// used at runtime.
    /// </summary>
    public class DateEditProperties : DateEditPropertiesBase {
        public DateEditProperties() : base() { }
        internal DateEditProperties(ASPxEditorBase editor) : base(editor) {
        }
        /// <summary>
        /// This is the constructor that EditorInplaceContainer reaches through reflection with
        /// non-public binding flags when it builds settings for a container.
        /// </summary>
        internal DateEditProperties(EditorInplaceContainer container) : base(container) {
        }
        [
        NotifyParentProperty(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(true),
        DescriptionAttribute("Gets or sets a value that specifies whether end users are allowed to enter values into the edit box.")
        ]
        public bool TextModeInput {
            get { return GetBooleanProperty("TextModeInput", true); }
            set { SetBooleanProperty("TextModeInput", true, value); }
        }
        [
        NotifyParentProperty(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(typeof(Unit), DefaultCalendarHeightString),
        DescriptionAttribute("Gets or sets the height of the dropdown calendar.")
        ]
        public Unit CalendarHeight {
            // The default is parsed from DefaultCalendarHeightString on every access. The
            // DefaultValue attribute uses the same string, so the designer and runtime defaults
            // match.
            get { return GetUnitProperty("CalendarHeight", Unit.Parse(DefaultCalendarHeightString)); }
            set { SetUnitProperty("CalendarHeight", Unit.Parse(DefaultCalendarHeightString), value); }
        }
        [
        NotifyParentProperty(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(typeof(Unit), DefaultCalendarWidthString),
        DescriptionAttribute("Gets or sets the width of the dropdown calendar.")
        ]
        public Unit CalendarWidth {
            // Same pattern as CalendarHeight, using DefaultCalendarWidthString for both the
            // attribute and the runtime default.
            get { return GetUnitProperty("CalendarWidth", Unit.Parse(DefaultCalendarWidthString)); }
            set { SetUnitProperty("CalendarWidth", Unit.Parse(DefaultCalendarWidthString), value); }
        }
        [
        NotifyParentProperty(true),
        DefaultValue(DateOnError.Undo),
        DescriptionAttribute("Gets or sets a value that specifies how the date editor responds to an invalid date being entered by an end user.")
        ]
        public DateOnError DateOnError {
            get { return (DateOnError)GetEnumProperty("DateOnError", DateOnError.Undo); }
            set { SetEnumProperty("DateOnError", DateOnError.Undo, value); }
        }
        [
        NotifyParentProperty(true),
        PersistenceModeAttribute(PersistenceMode.InnerProperty),
        DescriptionAttribute("Gets an object which lists the client-side events of the ASPxDateEdit.")
        ]
        public new DateEditClientSideEvents ClientSideEvents {
            // The as cast yields null if the base object is of another type.
            // CreateClientSideEvents below supplies a DateEditClientSideEvents for this class.
            get { return base.ClientSideEvents as DateEditClientSideEvents; }
        }
        /// <summary>
        /// The four date settings are copied only from another DateEditProperties, then base.Assign
        /// copies the shared settings. When a container switches from DateEdit to a different kind,
        /// these four values are therefore dropped.
        /// </summary>
        public override void Assign(EditorProperties editorProperties) {
            if(editorProperties is DateEditProperties) {
                DateEditProperties props = editorProperties as DateEditProperties;
                this.DateOnError = props.DateOnError;
                this.CalendarHeight = props.CalendarHeight;
                this.CalendarWidth = props.CalendarWidth;
                this.TextModeInput = props.TextModeInput;
            }
            base.Assign(editorProperties);
        }
        protected override ClientSideEvents CreateClientSideEvents() {
            return new DateEditClientSideEvents(this);
        }
        /// <summary>
        /// editState is true for the editing control that CreateEditor builds and false for the
        /// cached pattern control that GetPatternControl builds.
        /// </summary>
        public override ASPxEditorBase GetEditorControl(bool editState) {
            return new ASPxDateEdit(this, editState);
        }
        public override bool EnableCustomEditValue() {
            return false;
        }
    }
}

namespace DevExpress.Web.ASPxDataControls.Internal {
    /// <summary>
    /// During parsing, this turns the EditorType markup attribute into the enum. A missing or empty
    /// attribute gives TextBox. Any other text goes through the enum's TypeConverter by name, so
    /// "DateEdit" becomes EditorType.DateEdit, and an unknown name makes the conversion throw.
    /// </summary>
    public class EditorInpaceContainerBuilder : EditorContainerBuilder {
        protected override EditorType GetEditorType(Type type, IDictionary attribs) {
            string value = (string)attribs["EditorType"];
            return ((value == null) || (value == "")) ? EditorType.TextBox :
                (EditorType)TypeDescriptor.GetConverter(typeof(EditorType)).ConvertFromString(value);
        }
    }
}

namespace DevExpress.Web.ASPxDataControls {
    [ControlBuilder(typeof(DevExpress.Web.ASPxDataControls.Internal.EditorInpaceContainerBuilder))]
    public abstract class EditorInplaceContainer : CollectionItem {
        /// <summary>
        /// Subclasses supply the host details an in-place editor needs: editor IDs, styles, the
        /// data controller, the bound field's index and type, and mode flags such as client-side
        /// mode and design time.
        /// </summary>
        protected internal abstract string GetEditorID(bool readable);
        protected internal abstract LookAndFeelStyle GetEditorStyle(bool editMode, bool altMode);
        protected internal abstract ASPxDataController GetDataController();
        protected internal abstract Control GetFieldNameProvider();
        protected internal abstract ASPxLookAndFeelController GetLookAndFeelController();
        protected internal abstract void LookAndFeelChanged();
        protected internal abstract void LookAndFeelControllerChanged();
        protected internal abstract int GetFieldIndex();
        protected internal abstract Type GetFieldType();
        protected internal abstract bool GetFocused();
        protected internal abstract bool IsClientSideMode();
        protected internal abstract bool IsPostBackOnEnteringEditMode();
        protected internal abstract bool IsPostBackOnPostingDataChanges();
        protected internal abstract bool IsHtmlTagsInValuesEnabled();
        protected internal abstract bool IsViewerTooltipsEnabled();
        protected internal abstract bool UseEditValue();
        protected internal abstract bool IsDesignTime();
        protected internal abstract Control GetContainerControl();
        protected internal abstract IContainer GetComponentContainer();
        protected internal abstract Control GetPersistedMethodTarget();

        /// <summary>
        /// Holds the settings object, created lazily. Null means EditorPropertiesInternal will
        /// rebuild it from the current EditorType on next access.
        /// </summary>
        EditorProperties editorProperties = null;
        /// <summary>
        /// Created once by GetPatternControl and reused after that. Because it is cached, a later
        /// EditorType change does not replace it.
        /// </summary>
        ASPxEditorBase patternControl = null;
        /// <summary>
        /// The control most recently built by CreateEditor. GetEditorUniqueID reads it.
        /// </summary>
        ASPxEditorBase editorControl = null;

        public EditorInplaceContainer() { }

        [
        ASPxPropertyRestoreOrder(0),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        Category("Editor"),
        DefaultValue(EditorType.Default),
        DescriptionAttribute("Gets or sets the value, defining the type of the inplace editor used within the current container object.")
        ]
        public virtual EditorType EditorType {
            get { return (EditorType)GetEnumProperty("EditorType", EditorType.Default); }
            set {
                // Setting the current value again is a no-op, so the existing settings object
                // survives.
                if(EditorType != value) {
                    // Custom is rejected only at design time. At runtime, Custom is accepted and
                    // leaves no settings object.
                    if(IsDesignTime() && value == EditorType.Custom)
                        throw new HttpException("Can't set 'Custom' editor type at design-time.");
                    SetEnumProperty("EditorType", EditorType.Default, value);
                    // The old settings are kept before the cache is cleared. Clearing makes the
                    // next EditorPropertiesInternal access create an instance of the new kind's
                    // type.
                    EditorProperties oldEditorProperties = editorProperties;
                    this.editorProperties = null;
                    switch(value) {
                        case EditorType.Default:
                            break;
                        case EditorType.Custom:
                            break;
                        default:
                            // For concrete kinds, reading EditorPropertiesInternal creates the new
                            // settings object, and Assign copies what it recognizes from the old
                            // one. For example, ImageProperties to BinaryImageProperties keeps
                            // AltText, ImageAlign, ImageHeight and ImageWidth. Default and Custom
                            // leave the cache empty.
                            if(EditorPropertiesInternal != null && oldEditorProperties != null)
                                EditorPropertiesInternal.Assign(oldEditorProperties);
                            break;
                    }
                    OnEditorTypeChanged();
                }
            }
        }
        protected Type EditorPropertiesType {
            get { 
                // Default resolves from the bound field's type: bool gives CheckBox, DateTime
                // gives DateEdit, and any other type gives TextBox.
                if(EditorType == EditorType.Default)
                    return EditorTypeManager.GetDefaultEditorPropertiesType(GetFieldType());
                else
                    return EditorTypeManager.GetEditorPropertiesType(EditorType); 
            }
        }
        protected EditorProperties EditorPropertiesInternal {
            get {
                // The settings object is created on first access. If the type table has a null
                // entry for the current EditorType, an HttpException is thrown instead.
                if(editorProperties == null) {
                    Type type = EditorPropertiesType;
                    if(type != null)
                        this.editorProperties = CreateEditorPropertiesInstance(type);
                    else
                        throw new HttpException(String.Format("Can't create EditorProperties object for the specified editor type: {0}", EditorType));
                }
                return editorProperties;
            }
            set {
                // The old object is detached from this container before the new one is attached,
                // so only one settings object points back here.
                if(editorProperties != null)
                    editorProperties.SetContainer(null);
                this.editorProperties = value;
                if(editorProperties != null) {
                    editorProperties.SetContainer(this);
                    // The stored EditorType is synced from the new object's runtime type by
                    // reverse table lookup, and a type not in the table records Custom. This
                    // writes state directly, bypassing the EditorType setter, so there is no
                    // Assign copy and no design-time check.
                    SetEnumProperty("EditorType", EditorType.Default, EditorTypeManager.GetEditorTypeByEditorPropertiesType(editorProperties.GetType()));
                }
                else
                    SetEnumProperty("EditorType", EditorType.Default, DevExpress.Web.ASPxDataControls.EditorType.Default);
            }
        }
        [
        ASPxPropertyRestoreOrder(1),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        Category("Editor"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DescriptionAttribute("Gets or sets the EditorProperties instance containing the inplace editor's settings.")
        ]
        public virtual EditorProperties EditorProperties {
            get {
                // Returns null while the kind is Default, so settings derived from the field type
                // are not exposed through this property. EditorPropertiesInternal still creates
                // and uses them.
                return (EditorType == EditorType.Default) ? null : EditorPropertiesInternal; 
            }
            set {
                EditorPropertiesInternal = value;
                // Unlike the EditorType setter, this raises the change hook even when the same
                // object is assigned again.
                OnEditorTypeChanged();
            }
        }
        [
        DefaultValue(false),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DescriptionAttribute("Gets or sets a value that determines whether the inplace editor's value can be changed by an end-user.")
        ]
        public virtual bool ReadOnly {
            get { return GetBooleanProperty("ReadOnly", false); }
            set { SetBooleanProperty("ReadOnly", false, value); }
        }
        /// <summary>
        /// The bound value kept in state under the key "EditValue", with null as its default.
        /// </summary>
        protected internal object EditValueInternal {
            get { return GetObjectProperty("EditValue", null); }
            set { SetObjectProperty("EditValue", null, value); }
        }
        protected internal bool EditValueBinded {
            get { return GetBooleanProperty("EditValueBinded", false); }
            set { SetBooleanProperty("EditValueBinded", false, value); }
        }
        /// <summary>
        /// Not kept in view state. It lets GetEditValue ask the editor only once for the lifetime
        /// of this object, and SetEditValue also sets it.
        /// </summary>
        bool editValueGotten = false;

        private EditorProperties CreateEditorPropertiesInstance(Type type) {
            object [] parameters = new object[] { this };
            // The target type needs a non-public instance constructor that takes an
            // EditorInplaceContainer. If it has none, CreateInstance throws.
            return (EditorProperties)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, parameters, null);
        }
        protected ASPxEditorBase CreateEditor() {
            // A new edit-state control is built on every call and replaces editorControl. Its ID
            // comes from GetEditorID(false).
            this.editorControl = EditorPropertiesInternal.GetEditorControl(true);
            this.editorControl.ID = GetEditorID(false);
            return this.editorControl;
        }
        protected ASPxEditorBase GetPatternControl() {
            if(patternControl == null)
                patternControl = EditorPropertiesInternal.GetEditorControl(false);
            return patternControl;
        }
        protected void ProcessRequestByEditorPattern() {
            ASPxEditorBase patternEditor = GetPatternControl();
            patternEditor.ProcessRequestByPattern();
        }
        protected void RenderEditorPatterns(HtmlTextWriter writer, bool renderViewer, bool renderEditor) {
            ASPxEditorBase patternEditor = GetPatternControl();
            // Viewer patterns are rendered twice, with the second flag false and then true. The
            // edit pattern is rendered once, and only if the editor supports each mode.
            if(renderViewer && patternEditor.SupportViewMode()) {
                patternEditor.RenderPattern(writer, false, false);
                patternEditor.RenderPattern(writer, false, true);
            } 
            if(renderEditor && patternEditor.SupportEditMode())
                patternEditor.RenderPattern(writer, true, false);
        }
        protected void PreRenderEditorPatterns(bool renderViewer, bool renderEditor) {
            ASPxEditorBase patternEditor = GetPatternControl();
            // Runs the same three-call combination as RenderEditorPatterns, with the same
            // conditions, so pre-render and render cover the same patterns.
            if (renderViewer && patternEditor.SupportViewMode()) {
                patternEditor.PreRenderPattern(false, false);
                patternEditor.PreRenderPattern(false, true);
            }
            if (renderEditor && patternEditor.SupportEditMode())
                patternEditor.PreRenderPattern(true, false);
        }
        protected virtual void RenderEditorStyles(HtmlTextWriter writer) {
        }
        protected virtual void ApplyStyleToEditor(ASPxEditorBase editor, Style style, bool editMode) {
            editor.ApplyInplaceContainerStyle(style, editMode);
        }
        protected internal string GetEditorUniqueID() {
            // Returns an empty string until CreateEditor has run at least once.
            if(this.editorControl == null)
                return "";
            return this.editorControl.UniqueID;
        }
        protected internal virtual bool IsReadOnly() {
            return ReadOnly;
        }
        /// <summary>
        /// Base defaults are no page, empty file paths and the current thread culture. Subclasses
        /// override these.
        /// </summary>
        protected internal virtual Page GetPage() {
            return null;
        }
        protected internal virtual string GetImageFilesPath() {
            return "";
        }
        protected internal virtual string GetScriptFilesPath() {
            return "";
        }
        protected internal virtual CultureInfo GetCurrentCulture() {
            return CultureInfo.CurrentCulture;
        }

        protected virtual void OnEditorTypeChanged() {
        }
        protected virtual object GetEditValue() {
            return GetEditValue(null);
        }
        protected internal object GetEditValue(ASPxEditorBase editor) {
            // On the first call, the editor receives the stored value and a flag it may clear. If
            // no editor is passed, a new edit-state control is built from the settings, and its
            // result replaces the stored value. The change event is raised only when both the
            // editor's flag and UseEditValue() are true. Later calls return the stored value
            // without touching any editor.
            if(!editValueGotten) {
                if(editor == null)
                    editor = EditorPropertiesInternal.GetEditorControl(true);
                bool useEditValue = true;
                EditValueInternal = editor.GetEditValue(ref useEditValue, EditValueInternal);
                editValueGotten = true;
                if(useEditValue && UseEditValue())
                    editor.RaiseEditValueChangedEvent();
            }
            return EditValueInternal;
        }
        protected internal void SetEditValue(object value) {
            // Marking the value as gotten makes a later GetEditValue return this value instead of
            // reading it from an editor.
            EditValueInternal = value;
            editValueGotten = true;
        }
        protected override void LoadViewState(object stateArray) {
            // The state layout is [base state, settings Type, settings state], and every slot is
            // optional. For example, {s, typeof(DateEditProperties), p} restores s, creates a
            // DateEditProperties through reflection and loads p into it. A null type slot leaves
            // the current settings object unchanged.
            if(stateArray != null) {
                object[] states = (object[])stateArray;
                if(states.Length > 0 && states[0] != null)
                    base.LoadViewState(states[0]);
                if(states.Length > 1 && states[1] != null) {
                    this.editorProperties = CreateEditorPropertiesInstance((Type)states[1]);
                    if(states.Length > 2 && states[2] != null)
                        ((IStateManager)this.editorProperties).LoadViewState(states[2]);
                }
            }
        }
        protected override object SaveViewState() {
            // Always returns three slots. The type and settings slots stay null when no settings
            // object has been created, which LoadViewState treats as nothing to rebuild.
            object [] states = new object[3];
            states[0] = base.SaveViewState();
            if(this.editorProperties != null) {
                states[1] = this.editorProperties.GetType();
                states[2] = ((IStateManager)this.editorProperties).SaveViewState();
            }
            return states;
        }
        protected override void TrackViewState() {
            base.TrackViewState();
            // Tracking is passed on only if the settings object already exists at this point.
            if(this.editorProperties != null)
                ((IStateManager)this.editorProperties).TrackViewState();
        }
    }
}

namespace DevExpress.Web.ASPxDataControls.Internal {
    /// <summary>
    /// Wraps another context. When a container was given, that container replaces the Container
    /// member. Every other member delegates to the inner context.
    /// </summary>
    public class EditorPropertiesTypeDescriptorContext : ITypeDescriptorContext, IServiceProvider {
        ITypeDescriptorContext innerContext;
        IContainer container;
        public IContainer Container {
            get {
                if(container == null)
                    return innerContext.Container;
                else
                    return container; 
            }
        }
        public object Instance {
            get { return innerContext.Instance; }
        }
        public PropertyDescriptor PropertyDescriptor {
            get { return innerContext.PropertyDescriptor; }
        }
        internal EditorPropertiesTypeDescriptorContext(ITypeDescriptorContext innerContext, IContainer container) {
            this.innerContext = innerContext;
            this.container = container;
        }
        public void OnComponentChanged() {
            innerContext.OnComponentChanged();
        }
        public bool OnComponentChanging() {
            return innerContext.OnComponentChanging();
        }
        public object GetService(Type serviceType) {
            return innerContext.GetService(serviceType);
        }
    }
}

namespace DevExpress.Web.ASPxDataControls.Internal {
    public class EditorPropertiesBuilder : ControlBuilder {
        /// <summary>
        /// Renames markup attributes so raw text lands on string-typed properties of the settings
        /// class being built.
        /// </summary>
        private void InitializeEditorProperties(EditorType editorType, IDictionary attribs) {
            switch(editorType) {
                case EditorType.CheckBox:
                    Object checkedValue = attribs["ValueChecked"];
                    TypeConverter checkedConverter = new ObjectConverter();
                    if(checkedValue != null) {
                        // For CheckBox, ValueChecked moves to ValueCheckedString, and
                        // ValueUnchecked below moves to ValueUncheckedString in the same way. The
                        // original keys are removed so the base builder does not also try to set
                        // them.
                        attribs["ValueCheckedString"] = checkedValue;
                        attribs.Remove("ValueChecked");
                    }
                    Object uncheckedValue = attribs["ValueUnchecked"];
                    if(uncheckedValue != null) {
                        attribs["ValueUncheckedString"] = uncheckedValue;
                        attribs.Remove("ValueUnchecked");
                    }
                    break;
                case EditorType.Lookup:
                    Object dataSource = attribs["ListDataSource"];
                    if(dataSource != null && dataSource is string) {
                        string dataSourceString = (string)dataSource;
                        // For Lookup, the binding markers are stripped from a string data source.
                        // For example, "<%# Source %>" becomes "Source" and is stored under
                        // ListDataSourceString. The original ListDataSource attribute stays in
                        // place.
                        dataSourceString = dataSourceString.Replace("<%", "").Replace("#", "").Replace("%>", "").Trim();
                        attribs["ListDataSourceString"] = dataSourceString;
                    }
                    break;
            }
        }
        public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs) {
            // Only under an EditorContainerBuilder parent is the built type replaced with the
            // settings type for that container's EditorType. Under any other parent, the type and
            // attributes pass through unchanged.
            EditorContainerBuilder builder = parentBuilder as EditorContainerBuilder;
            if(builder != null) {
                type = EditorTypeManager.GetEditorPropertiesType(builder.EditorType);
                InitializeEditorProperties(builder.EditorType, attribs);
            }
            base.Init(parser, parentBuilder, type, tagName, id, attribs);
        }
    }
}

namespace DevExpress.Web.ASPxDataControls.Internal {
    /// <summary>
    /// Holds two parallel arrays indexed by the EditorType integer value. Entry i of one array must
    /// match entry i of the other, and both must stay in enum order.
    /// </summary>
    public class EditorTypeManager {
        static Type[] editorPropertiesTypes;
        static Type[] editorControlTypes;

        static EditorTypeManager() {
            editorPropertiesTypes = new Type[] { null, typeof(ButtonEditProperties), typeof(BinaryImageProperties), 
            typeof(CalendarProperties), typeof(CheckBoxProperties), typeof(DateEditProperties), typeof(DropDownListProperties), typeof(HyperLinkProperties), 
            typeof(ImageProperties), typeof(LabelProperties), typeof(ListBoxProperties), typeof(LookupProperties), typeof(MemoProperties), 
            typeof(RadioButtonListProperties), typeof(SpinEditProperties), typeof(TextBoxProperties), null };

            editorControlTypes = new Type[] { null, typeof(ASPxButtonEdit), typeof(ASPxBinaryImage),
            typeof(ASPxCalendar), typeof(ASPxCheckBox), typeof(ASPxDateEdit), typeof(ASPxDropDownList), typeof(ASPxHyperLink), 
            typeof(ASPxImage), typeof(ASPxLabel), typeof(ASPxListBox), typeof(ASPxLookup), typeof(ASPxMemo), 
            typeof(ASPxRadioButtonList), typeof(ASPxSpinEdit), typeof(ASPxTextBox), null };
        }
        public static Type GetEditorPropertiesType(EditorType editorType) {
            // This is a direct index with no bounds check, so an enum value beyond the array
            // length throws IndexOutOfRangeException.
            return editorPropertiesTypes[(int)editorType];
        }
        public static Type GetDefaultEditorPropertiesType(Type type) {
            EditorType editorType;
            if(type == typeof(bool))
                editorType = EditorType.CheckBox;
            else if(type == typeof(DateTime))
                editorType = EditorType.DateEdit;
            else
                editorType = EditorType.TextBox;
            return GetEditorPropertiesType(editorType);
        }
        public static EditorType GetEditorTypeByEditorPropertiesType(Type type) {
            // This is a linear scan on exact type equality that returns the first matching index,
            // so a subclass of a listed settings type maps to Custom.
            for(int i = 0; i < editorPropertiesTypes.Length; i++)
                if(editorPropertiesTypes[i] == type)
                    return (EditorType)i;
            return EditorType.Custom;
        }
        public static EditorType GetEditorTypeByEditorControlType(Type type) {
            // Same scan over the control types, with Custom for any type that is not listed.
            for(int i = 0; i < editorControlTypes.Length; i++)
                if(editorControlTypes[i] == type)
                    return (EditorType)i;
            return EditorType.Custom;
        }
    }
}

namespace DevExpress.Web.ASPxDataControls {
    public abstract class ImagePropertiesBase : EditorProperties {
        public ImagePropertiesBase() : base() { }
        internal ImagePropertiesBase(ASPxEditorBase editor) : base(editor) { }
        /// <summary>
        /// Settings created for an in-place container start with ImageAlign set to AbsMiddle. The
        /// other constructors keep the NotSet default.
        /// </summary>
        internal ImagePropertiesBase(EditorInplaceContainer container) : base(container) {
            ImageAlign = ImageAlign.AbsMiddle;
        }
        [
        NotifyParentProperty(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(""),
        DescriptionAttribute("Gets or sets the text displayed when an image within the editor is unavailable.")
        ]
        public string AltText {
            get { return GetStringProperty("AltText", ""); }
            set { SetStringProperty("AltText", "", value); }
        }
        [
        NotifyParentProperty(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(typeof(Unit), ""),
        DescriptionAttribute("Gets or sets the height of the image displayed within the image control.")
        ]
        public Unit ImageHeight {
            get { return GetUnitProperty("ImageHeight", Unit.Empty); }
            set { SetUnitProperty("ImageHeight", Unit.Empty, value); }
        }
        [
        NotifyParentProperty(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(typeof(Unit), ""),
        DescriptionAttribute("Gets or sets the width of the image displayed within the image controls.")
        ]
        public Unit ImageWidth {
            get { return GetUnitProperty("ImageWidth", Unit.Empty); }
            set { SetUnitProperty("ImageWidth", Unit.Empty, value); }
        }
        [
        NotifyParentProperty(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(ImageAlign.NotSet),
        DescriptionAttribute("Gets or sets the alignment of the image control in relation to the other items on the Web page.")
        ]
        public ImageAlign ImageAlign {
            get { return (ImageAlign)GetEnumProperty("ImageAlign", ImageAlign.NotSet); }
            set { SetEnumProperty("ImageAlign", ImageAlign.NotSet, value); }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool AutoPostBack { get { return GetBooleanProperty("AutoPostBack", false); } }

        /// <summary>
        /// Alt text, alignment and both sizes are copied only from another image settings object,
        /// then base.Assign copies the shared settings. ImageProperties and BinaryImageProperties
        /// therefore share these four values across a switch.
        /// </summary>
        public override void Assign(EditorProperties editorProperties) {
            if(editorProperties is ImagePropertiesBase) {
                ImagePropertiesBase props = editorProperties as ImagePropertiesBase;
                this.AltText = props.AltText;
                this.ImageAlign = props.ImageAlign;
                this.ImageHeight = props.ImageHeight;
                this.ImageWidth = props.ImageWidth;
            }
            base.Assign(editorProperties);
        }
    }
    public class ImageProperties : ImagePropertiesBase {
        public ImageProperties() : base() { }
        internal ImageProperties(ASPxEditorBase editor) : base(editor) { }
        internal ImageProperties(EditorInplaceContainer container) : base(container) { }
        public override ASPxEditorBase GetEditorControl(bool editState) {
            return new ASPxImage(this, editState);
        }
    }
    public class BinaryImageProperties : ImagePropertiesBase {
        public BinaryImageProperties() : base() { }
        internal BinaryImageProperties(ASPxEditorBase editor) : base(editor) { }
        internal BinaryImageProperties(EditorInplaceContainer container) : base(container) { }
        [
        NotifyParentProperty(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(BinaryImageContentType.Jpeg),
        DescriptionAttribute("Gets or sets the type of the image displayed by the ASPxBinaryImage.")
        ]
        public BinaryImageContentType ContentType {
            get { return (BinaryImageContentType)GetEnumProperty("ContentType", BinaryImageContentType.Jpeg); }
            set { SetEnumProperty("ContentType", BinaryImageContentType.Jpeg, value); }
        }
        /// <summary>
        /// ContentType is copied only from another BinaryImageProperties. The chain then continues
        /// through ImagePropertiesBase to EditorProperties.
        /// </summary>
        public override void Assign(EditorProperties editorProperties) {
            if(editorProperties is BinaryImageProperties) {
                BinaryImageProperties props = editorProperties as BinaryImageProperties;
                this.ContentType = props.ContentType;
            }
            base.Assign(editorProperties);
        }
        public override ASPxEditorBase GetEditorControl(bool editState) {
            return new ASPxBinaryImage(this, editState);
        }
    }
}

namespace DevExpress.Web.ASPxDataControls.Internal {
    public class EditorListItemBuilder : ControlBuilder {
        public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs) {
            // The markup Value attribute is moved to ValueString and Value is removed, so the base
            // builder assigns the raw text to the string property.
            attribs["ValueString"] = attribs["Value"];
            attribs.Remove("Value");
            base.Init(parser, parentBuilder, type, tagName, id, attribs);
        }
    }
}
