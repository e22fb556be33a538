/*
 * Holds the settings of a date editor's calendar: button texts and images, visibility switches,
 * heights, a separator colour and eight styles. Scalar settings live in the EditorProperties
 * property store, each read and written under a string key with a default that matches its
 * DefaultValue attribute. The styles are separate objects created on first use, and their view
 * state is packed with the base state into a nine-slot array in a fixed order. Setters that show
 * or hide whole parts of the calendar, and FirstDayOfWeek, also call ControlsHierarchChanged.
 * CalendarProperties is the concrete subclass that makes the client-side events public and builds
 * an ASPxCalendar from these settings.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI;
	using System.Security.Permissions;
	using System.Web.UI.HtmlControls;
	using System.Drawing;
    using DevExpress.Web;
    using DevExpress.Web.ASPxDataControls.Design;

	public abstract class DateEditPropertiesBase : EditorProperties {
        /// <summary>
        /// The size strings serve both the DefaultValue(typeof(Unit), ...) attributes and the
        /// Unit.Parse calls in the height properties. The image names are the default image URLs,
        /// given as bare file names.
        /// </summary>
        internal const string
                DefaultCalendarHeightString = "176px",
                DefaultCalendarWidthString = "200px",
                DefaultFooterHeightString = "30px",
                DefaultHeaderHeightString = "22px",
                DefaultNextMonthImageUrl = "edtCalendarNextMonth.gif",
                DefaultNextYearImageUrl = "edtCalendarNextYear.gif",
                DefaultPrevMonthImageUrl = "edtCalendarPrevMonth.gif",
                DefaultPrevYearImageUrl = "edtCalendarPrevYear.gif";

        /// <summary>
        /// The constructors only pass the owning editor or inplace container, if any, on to
        /// EditorProperties.
        /// </summary>
        public DateEditPropertiesBase()
            : base() {
        }
        public DateEditPropertiesBase(ASPxEditorBase editor)
            : base(editor) {
        }
        public DateEditPropertiesBase(EditorInplaceContainer container)
            : base(container) {
        }

        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value that specifies whether the date editor allows null values to be entered.")
        ]
        public bool AllowNull {
            // Get and Set are given the same default, true, so an unset key reads as true,
            // matching the DefaultValue attribute.
            get { return GetBooleanProperty("AllowNull", true); }
            set { SetBooleanProperty("AllowNull", true, value); }
        }
        [
        DefaultValue("Clear"),
        NotifyParentProperty(true),
        Description("Gets or sets the text displayed within the Clear button of the date editor.")
        ]
        public string ClearButtonText {
            get { return GetStringProperty("ClearButtonText", "Clear"); }
            set { SetStringProperty("ClearButtonText", "Clear", value); }
        }
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true)
        ]
        protected internal DateEditClientSideEventsBase ClientSideEvents {
            // The as-cast yields null if the base events object is not a
            // DateEditClientSideEventsBase; CreateClientSideEvents below makes that type for this
            // class.
            get { return base.ClientSideEvents as DateEditClientSideEventsBase; }
        }
        [
        DefaultValue(3), NotifyParentProperty(true),
        Description("Gets or sets a value specifying the amount of space (in pixels) around the contents of the day region.")
        ]
        public int DaysPadding {
            // Pixel padding around each day's content; 3 applies while no value is stored.
            get { return GetIntProperty("DaysPadding", 3); }
            set { SetIntProperty("DaysPadding", 3, value); }
        }
        [
        DefaultValue(DayNameFormat.Short),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets the formatting used for the names of the days of the week.")
        ]
        public DayNameFormat DayNameFormat {
            // The stored enum value is cast back to DayNameFormat; Short applies when none is
            // stored.
            get { return (DayNameFormat)GetEnumProperty("DayNameFormat", DayNameFormat.Short); }
            set { SetEnumProperty("DayNameFormat", DayNameFormat.Short, value); }
        }
        [
        DefaultValue(FirstDayOfWeek.Default),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets the day of the week to display in the first column of the calendar element of the date editor.")
        ]
        public FirstDayOfWeek FirstDayOfWeek {
            get { return (FirstDayOfWeek)GetEnumProperty("FirstDayOfWeek", FirstDayOfWeek.Default); }
            // After the store write this setter calls ControlsHierarchChanged, as the
            // ShowClearButton, ShowFooter, ShowHeader, ShowDayHeader, ShowSeparator and
            // ShowTodayButton setters do. Text, image, size, colour and prev/next switch setters
            // do not.
            set {
                SetEnumProperty("FirstDayOfWeek", FirstDayOfWeek.Default, value);
                ControlsHierarchChanged();
            }
        }
        [
        DefaultValue(typeof(Unit), DefaultFooterHeightString),
        NotifyParentProperty(true),
        Description("Gets or sets the height for the footer section of the date editor.")
        ]
        public Unit FooterHeight {
            // Unit.Parse turns "30px" into a 30-pixel Unit. The parse runs on every get and set,
            // and HeaderHeight does the same with "22px".
            get { return GetUnitProperty("FooterHeight", Unit.Parse(DefaultFooterHeightString)); }
            set { SetUnitProperty("FooterHeight", Unit.Parse(DefaultFooterHeightString), value); }
        }
        [
        DefaultValue(typeof(Unit), DefaultHeaderHeightString),
        NotifyParentProperty(true),
        Description("Gets or sets the height of the date editor's header section.")
        ]
        public Unit HeaderHeight {
            get { return GetUnitProperty("HeaderHeight", Unit.Parse(DefaultHeaderHeightString)); }
            set { SetUnitProperty("HeaderHeight", Unit.Parse(DefaultHeaderHeightString), value); }
        }
        [
        DefaultValue("Next"),
        NotifyParentProperty(true),
        Description("Gets or sets the text displayed within the NextMonth button of the date editor.")
        ]
        public string NextMonthText {
            get { return GetStringProperty("NextMonthText", "Next"); }
            set { SetStringProperty("NextMonthText", "Next", value); }
        }
        [
        DefaultValue(DefaultNextMonthImageUrl),
        Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty(true),
        Description("Gets or sets the URL pointing to the image displayed within the NextMonth button of the date editor.")
        ]
        public string NextMonthImageUrl {
            // The default, edtCalendarNextMonth.gif, has no folder part; the other three image URL
            // properties follow this pattern with their own defaults.
            get { return GetStringProperty("NextMonthImageUrl", DefaultNextMonthImageUrl); }
            set { SetStringProperty("NextMonthImageUrl", DefaultNextMonthImageUrl, value); }
        }
        [
        DefaultValue("Prev"),
        NotifyParentProperty(true),
        Description("Gets or sets the text displayed within the PrevMonth button of the date editor.")
        ]
        public string PrevMonthText {
            get { return GetStringProperty("PrevMonthText", "Prev"); }
            set { SetStringProperty("PrevMonthText", "Prev", value); }
        }
        [
        DefaultValue(DefaultPrevMonthImageUrl),
        Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty(true),
        Description("Gets or sets the URL pointing to the image displayed within the PrevMonth button of the date editor.")
        ]
        public string PrevMonthImageUrl {
            get { return GetStringProperty("PrevMonthImageUrl", DefaultPrevMonthImageUrl); }
            set { SetStringProperty("PrevMonthImageUrl", DefaultPrevMonthImageUrl, value); }
        }
        [
        DefaultValue("Next Year"),
        NotifyParentProperty(true),
        Description("Gets or sets the text displayed within the NextYear button of the date editor.")
        ]
        public string NextYearText {
            get { return GetStringProperty("NextYearText", "Next Year"); }
            set { SetStringProperty("NextYearText", "Next Year", value); }
        }
        [
        DefaultValue(DefaultNextYearImageUrl),
        Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty(true),
        Description("Gets or sets the URL pointing to the image displayed within the NextYear button of the date editor.")
        ]
        public string NextYearImageUrl {
            get { return GetStringProperty("NextYearImageUrl", DefaultNextYearImageUrl); }
            set { SetStringProperty("NextYearImageUrl", DefaultNextYearImageUrl, value); }
        }
        [
        DefaultValue("Prev Year"),
        NotifyParentProperty(true),
        Description("Gets or sets the text displayed within the PrevYear button of the date editor.")
        ]
        public string PrevYearText {
            get { return GetStringProperty("PrevYearText", "Prev Year"); }
            set { SetStringProperty("PrevYearText", "Prev Year", value); }
        }
        [
        DefaultValue(DefaultPrevYearImageUrl),
        Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty(true),
        Description("Gets or sets the URL pointing to the image displayed within the PrevYear button of the date editor.")
        ]
        public string PrevYearImageUrl {
            get { return GetStringProperty("PrevYearImageUrl", DefaultPrevYearImageUrl); }
            set { SetStringProperty("PrevYearImageUrl", DefaultPrevYearImageUrl, value); }
        }
        [
        DefaultValue(typeof(Color), ""),
        NotifyParentProperty(true),
        Description("Gets or sets the color of the separators displayed within the date editor after the day of the week header and before the footer.")
        ]
        public Color SeparatorColor {
            // Color.Empty, which matches the attribute's empty string, means no separator colour
            // has been set.
            get { return GetColorProperty("SeparatorColor", Color.Empty); }
            set { SetColorProperty("SeparatorColor", Color.Empty, value); }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value that determines whether the PrevMonth and NextMonth buttons are visible within the date editor.")
        ]
        public bool ShowPrevNextMonth {
            // This and the three other prev/next switches only write the store; none of them calls
            // ControlsHierarchChanged.
            get { return GetBooleanProperty("ShowPrevNextMonth", true); }
            set { SetBooleanProperty("ShowPrevNextMonth", true, value); }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value that determines whether images are displayed within the PrevMonth and NextMonth buttons of the date editor.")
        ]
        public bool ShowPrevNextMonthImages {
            get { return GetBooleanProperty("ShowPrevNextMonthImages", true); }
            set { SetBooleanProperty("ShowPrevNextMonthImages", true, value); }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value that determines whether the PrevYear and NextYear buttons are visible within the date editor.")
        ]
        public bool ShowPrevNextYear {
            get { return GetBooleanProperty("ShowPrevNextYear", true); }
            set { SetBooleanProperty("ShowPrevNextYear", true, value); }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value that determines whether images are displayed within the PrevYear and NextYear buttons of the date editor.")
        ]
        public bool ShowPrevNextYearImages {
            get { return GetBooleanProperty("ShowPrevNextYearImages", true); }
            set { SetBooleanProperty("ShowPrevNextYearImages", true, value); }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value determining whether the Clear button is visible within the date editor.")
        ]
        public bool ShowClearButton {
            get { return GetBooleanProperty("ShowClearButton", true); }
            set {
                // Showing or hiding the Clear button changes which parts exist, so
                // ControlsHierarchChanged follows the store write.
                SetBooleanProperty("ShowClearButton", true, value);
                ControlsHierarchChanged();
            }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value that determines whether the footer is visible within the date editor.")
        ]
        public bool ShowFooter {
            get { return GetBooleanProperty("ShowFooter", true); }
            set {
                SetBooleanProperty("ShowFooter", true, value);
                ControlsHierarchChanged();
            }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value that determines whether the header is visible within the date editor.")
        ]
        public bool ShowHeader {
            get { return GetBooleanProperty("ShowHeader", true); }
            set {
                SetBooleanProperty("ShowHeader", true, value);
                ControlsHierarchChanged();
            }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value that determines whether the day of the week header is visible within the date editor.")
        ]
        public bool ShowDayHeader {
            get { return GetBooleanProperty("ShowDayHeader", true); }
            set {
                SetBooleanProperty("ShowDayHeader", true, value);
                ControlsHierarchChanged();
            }
        }
        [
        DefaultValue(true),
        NotifyParentProperty(true),
        Description("Gets or sets a value that specifies whether the separators are visible within the date editor.")
        ]
        public bool ShowSeparator {
            // Unlike most Show switches, this one carries no serialization-visibility attribute,
            // yet it still calls ControlsHierarchChanged.
            get { return GetBooleanProperty("ShowSeparator", true); }
            set {
                SetBooleanProperty("ShowSeparator", true, value);
                ControlsHierarchChanged();
            }
        }
        [
        DefaultValue(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets a value determining whether the Today button is displayed within the date editor.")
        ]
        public bool ShowTodayButton {
            get { return GetBooleanProperty("ShowTodayButton", true); }
            set {
                SetBooleanProperty("ShowTodayButton", true, value);
                ControlsHierarchChanged();
            }
        }
        [
        DefaultValue(TitleFormat.MonthYear),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        NotifyParentProperty(true),
        Description("Gets or sets the title format for the date editor.")
        ]
        public TitleFormat TitleFormat {
            get { return (TitleFormat)GetEnumProperty("TitleFormat", TitleFormat.MonthYear); }
            set { SetEnumProperty("TitleFormat", TitleFormat.MonthYear, value); }
        }
        [
        DefaultValue("Today"),
        NotifyParentProperty(true),
        Description("Gets or sets the text displayed within the Today button of the date editor.")
        ]
        public string TodayButtonText {
            get { return GetStringProperty("TodayButtonText", "Today"); }
            set { SetStringProperty("TodayButtonText", "Today", value); }
        }
        /// <summary>
        /// Stays null until CalendarStyle is first read; each style field below works the same way.
        /// </summary>
        LookAndFeelStyle calendarStyle = null;
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Styles"),
        NotifyParentProperty(true),
        Description("Gets the style properties for the calendar element of the date editor.")
        ]
        public LookAndFeelStyle CalendarStyle {
            // Creates the style on first read, owned by this properties object. If view-state
            // tracking has already begun, the new style starts tracking at once so later changes
            // to it are saved. The seven other style getters follow the same pattern.
            get {
                if(calendarStyle == null) {
                    calendarStyle = new LookAndFeelStyle(this);
                    if(IsTrackingViewState)
                        ((IStateManager)calendarStyle).TrackViewState();
                }
                return calendarStyle;
            }
        }
        LookAndFeelStyle dayHeaderStyle = null;
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Styles"),
        NotifyParentProperty(true),
        Description("Gets the style properties for the date editor section that displays the day of the week.")
        ]
        public LookAndFeelStyle DayHeaderStyle {
            get {
                if(dayHeaderStyle == null) {
                    dayHeaderStyle = new LookAndFeelStyle(this);
                    if(IsTrackingViewState)
                        ((IStateManager)dayHeaderStyle).TrackViewState();
                }
                return dayHeaderStyle;
            }
        }
        LookAndFeelStyle dayStyle = null;
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Styles"),
        NotifyParentProperty(true),
        Description("Gets the style settings for the days in the displayed month.")
        ]
        public LookAndFeelStyle DayStyle {
            get {
                if(dayStyle == null) {
                    dayStyle = new LookAndFeelStyle(this);
                    if(IsTrackingViewState)
                        ((IStateManager)dayStyle).TrackViewState();
                }
                return dayStyle;
            }
        }
        LookAndFeelStyle footerStyle = null;
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Styles"),
        NotifyParentProperty(true),
        Description("Gets the style properties for the footer section of the date editor.")
        ]
        public LookAndFeelStyle FooterStyle {
            get {
                if(footerStyle == null) {
                    footerStyle = new LookAndFeelStyle(this);
                    if(IsTrackingViewState)
                        ((IStateManager)footerStyle).TrackViewState();
                }
                return footerStyle;
            }
        }
        /// <summary>
        /// The footer buttons use LookAndFeelButtonStyle rather than LookAndFeelStyle, but it is
        /// created and tracked in the same way.
        /// </summary>
        LookAndFeelButtonStyle footerButtonStyle = null;
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Styles"),
        NotifyParentProperty(true),
        Description("Gets the style properties of the buttons displayed within the calendar's footer section.")
        ]
        public LookAndFeelButtonStyle FooterButtonStyle {
            get {
                if(footerButtonStyle == null) {
                    footerButtonStyle = new LookAndFeelButtonStyle(this);
                    if(IsTrackingViewState)
                        ((IStateManager)footerButtonStyle).TrackViewState();
                }
                return footerButtonStyle;
            }
        }
        LookAndFeelStyle headerStyle = null;
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Styles"),
        NotifyParentProperty(true),
        Description("Gets the style properties for the header section of the date editor.")
        ]
        public LookAndFeelStyle HeaderStyle {
            get {
                if(headerStyle == null) {
                    headerStyle = new LookAndFeelStyle(this);
                    if(IsTrackingViewState)
                        ((IStateManager)headerStyle).TrackViewState();
                }
                return headerStyle;
            }
        }
        LookAndFeelStyle otherMonthDayStyle = null;
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Styles"),
        NotifyParentProperty(true),
        Description("Gets the style properties of the days that are not in the displayed month.")
        ]
        public LookAndFeelStyle OtherMonthDayStyle {
            get {
                if(otherMonthDayStyle == null) {
                    otherMonthDayStyle = new LookAndFeelStyle(this);
                    if(IsTrackingViewState)
                        ((IStateManager)otherMonthDayStyle).TrackViewState();
                }
                return otherMonthDayStyle;
            }
        }
        LookAndFeelStyle selectedStyle = null;
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Styles"),
        NotifyParentProperty(true),
        Description("Gets the style properties for the selected days.")
        ]
        public LookAndFeelStyle SelectedStyle {
            get {
                if(selectedStyle == null) {
                    selectedStyle = new LookAndFeelStyle(this);
                    if(IsTrackingViewState)
                        ((IStateManager)selectedStyle).TrackViewState();
                }
                return selectedStyle;
            }
        }
        /// <summary>
        /// Copies every scalar setting through its setter, then each style through its own Assign,
        /// and then lets the base copy its part. Going through the setters means
        /// ControlsHierarchChanged is called once for each hierarchy-affecting property copied. If
        /// the source is not a DateEditPropertiesBase, only base.Assign runs.
        /// </summary>
        public override void Assign(EditorProperties editorProperties) {
            if(editorProperties is DateEditPropertiesBase) {
                DateEditPropertiesBase source = editorProperties as DateEditPropertiesBase;
                AllowNull = source.AllowNull;
                ClearButtonText = source.ClearButtonText;
                DayNameFormat = source.DayNameFormat;
                DaysPadding = source.DaysPadding;
                FirstDayOfWeek = source.FirstDayOfWeek;
                NextMonthText = source.NextMonthText;
                NextMonthImageUrl = source.NextMonthImageUrl;
                PrevMonthText = source.PrevMonthText;
                PrevMonthImageUrl = source.PrevMonthImageUrl;
                NextYearText = source.NextYearText;
                NextYearImageUrl = source.NextYearImageUrl;
                PrevYearText = source.PrevYearText;
                PrevYearImageUrl = source.PrevYearImageUrl;
                HeaderHeight = source.HeaderHeight;
                FooterHeight = source.FooterHeight;
                ShowPrevNextMonth = source.ShowPrevNextMonth;
                ShowPrevNextYear = source.ShowPrevNextYear;
                ShowPrevNextMonthImages = source.ShowPrevNextMonthImages;
                ShowPrevNextYearImages = source.ShowPrevNextYearImages;
                ShowFooter = source.ShowFooter;
                ShowHeader = source.ShowHeader;
                ShowClearButton = source.ShowClearButton;
                ShowTodayButton = source.ShowTodayButton;
                ShowDayHeader = source.ShowDayHeader;
                ShowSeparator = source.ShowSeparator;
                SeparatorColor = source.SeparatorColor;
                TitleFormat = source.TitleFormat;
                TodayButtonText = source.TodayButtonText;
                // Reading the source's style getters creates any style the source did not yet
                // have, on both sides.
                CalendarStyle.Assign(source.CalendarStyle);
                DayHeaderStyle.Assign(source.DayHeaderStyle);
                DayStyle.Assign(source.DayStyle);
                FooterStyle.Assign(source.FooterStyle);
                FooterButtonStyle.Assign(source.FooterButtonStyle);
                HeaderStyle.Assign(source.HeaderStyle);
                OtherMonthDayStyle.Assign(source.OtherMonthDayStyle);
                SelectedStyle.Assign(source.SelectedStyle);
            }
            base.Assign(editorProperties);
        }
        protected override ClientSideEvents CreateClientSideEvents() {
            return new DateEditClientSideEventsBase(this);
        }
        /// <summary>
        /// Expects the array written by SaveViewState. Slot 0 holds the base state, and slots 1 to
        /// 8 hold the styles in the order Calendar, DayHeader, Day, Footer, FooterButton, Header,
        /// OtherMonthDay, Selected. A shorter array restores only the slots it has, and null slots
        /// are skipped. A state that is not an object array is ignored entirely, base state
        /// included.
        /// </summary>
        protected override void LoadViewState(object savedState) {
            object[] state = savedState as object[];
            // The base state is loaded before any style, the same order in which SaveViewState
            // writes it.
            if(state != null) {
                if(state.Length > 0 && state[0] != null)
                    base.LoadViewState(state[0]);
                // Reading the style getter creates the style, if needed, before its state is
                // loaded into it.
                if(state.Length > 1 && state[1] != null)
                    ((IStateManager)CalendarStyle).LoadViewState(state[1]);
                if(state.Length > 2 && state[2] != null)
                    ((IStateManager)DayHeaderStyle).LoadViewState(state[2]);
                if(state.Length > 3 && state[3] != null)
                    ((IStateManager)DayStyle).LoadViewState(state[3]);
                if(state.Length > 4 && state[4] != null)
                    ((IStateManager)FooterStyle).LoadViewState(state[4]);
                if(state.Length > 5 && state[5] != null)
                    ((IStateManager)FooterButtonStyle).LoadViewState(state[5]);
                if(state.Length > 6 && state[6] != null)
                    ((IStateManager)HeaderStyle).LoadViewState(state[6]);
                if(state.Length > 7 && state[7] != null)
                    ((IStateManager)OtherMonthDayStyle).LoadViewState(state[7]);
                if(state.Length > 8 && state[8] != null)
                    ((IStateManager)SelectedStyle).LoadViewState(state[8]);
            }
        }
        /// <summary>
        /// Always writes all nine slots, and creating any missing style through its getter. The
        /// slot order must stay in step with LoadViewState; otherwise one style's state would be
        /// loaded into another.
        /// </summary>
        protected override object SaveViewState() {
            // Nine slots: one for the base state and one for each of the eight styles.
            object[] state = new object[9];
            state[0] = base.SaveViewState();
            state[1] = ((IStateManager)CalendarStyle).SaveViewState();
            state[2] = ((IStateManager)DayHeaderStyle).SaveViewState();
            state[3] = ((IStateManager)DayStyle).SaveViewState();
            state[4] = ((IStateManager)FooterStyle).SaveViewState();
            state[5] = ((IStateManager)FooterButtonStyle).SaveViewState();
            state[6] = ((IStateManager)HeaderStyle).SaveViewState();
            state[7] = ((IStateManager)OtherMonthDayStyle).SaveViewState();
            state[8] = ((IStateManager)SelectedStyle).SaveViewState();
            return state;
        }
        /// <summary>
        /// Starts tracking on the base and then on every style, creating any style not yet made so
        /// all eight track from here. Styles created later are covered by the IsTrackingViewState
        /// check in their getters.
        /// </summary>
        protected override void TrackViewState() {
            base.TrackViewState();
            ((IStateManager)CalendarStyle).TrackViewState();
            ((IStateManager)DayHeaderStyle).TrackViewState();
            ((IStateManager)DayStyle).TrackViewState();
            ((IStateManager)FooterStyle).TrackViewState();
            ((IStateManager)FooterButtonStyle).TrackViewState();
            ((IStateManager)HeaderStyle).TrackViewState();
            ((IStateManager)OtherMonthDayStyle).TrackViewState();
            ((IStateManager)SelectedStyle).TrackViewState();
        }
    }
    /// <summary>
    /// The concrete calendar settings: this class exposes the client-side events publicly and
    /// builds an ASPxCalendar.
    /// </summary>
    public class CalendarProperties : DateEditPropertiesBase {
        public CalendarProperties() : base() { }
        /// <summary>
        /// Only code in this assembly can create editor-owned or container-owned instances; the
        /// parameterless constructor stays public.
        /// </summary>
        internal CalendarProperties(ASPxEditorBase editor) : base(editor) { }
        internal CalendarProperties(EditorInplaceContainer container) : base(container) { }
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Gets an object which lists the client-side events of the ASPxCalendar.")
        ]
        public new DateEditClientSideEventsBase ClientSideEvents {
            get { return base.ClientSideEvents; }
        }
        /// <summary>
        /// Builds a new ASPxCalendar bound to these properties, passing editState through
        /// unchanged.
        /// </summary>
        public override ASPxEditorBase GetEditorControl(bool editState) {
            return new ASPxCalendar(this, editState);
        }
    }
}
