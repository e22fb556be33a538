/*
 * Keeps the image paths for the buttons of a button bar in three states (normal, hot-tracked and
 * pressed), plus a hidden NS4 set marked obsolete. Every property reads and writes a string in the
 * ViewState it inherits from SerialPropertyHolder, under its own short key. Each setter stores
 * null whenever the value equals that property's default, so the getter falls back to the default.
 * Normal and NS4 images default to named .gif constants, while hot-tracked and pressed images
 * default to the empty string. Every setter ends by calling Changed(). Assign copies the normal,
 * hot-tracked and pressed values from another BarButtonImages through those same setters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls
{
    /// <summary>
    /// No instance fields are declared, so every value lives in the inherited ViewState. The keys
    /// differ from the property names; for example, ImgBBChangePageSize uses "ImgBBChPS", so a
    /// search for a key must use its short form. Hot-tracked keys end in H, pressed keys end in P,
    /// and the obsolete keys end in NS4.
    /// </summary>
    public class BarButtonImages : SerialPropertyHolder
    {
        /// <summary>
        /// Default file names for the normal-state and NS4 properties. Each getter returns its
        /// constant when nothing is stored, and each DefaultValue attribute names the same
        /// constant, so designer and runtime defaults match. ApplyPageSize and Post both default to
        /// bbPost.gif, and their NS4 forms both default to bbPostNS4.gif. Each property still has
        /// its own key, so setting one never changes the other. Because the constants are internal,
        /// the rest of the assembly can read them.
        /// </summary>
        internal const string
            DefaultImgBBFirst = "bbFirst.gif",
            DefaultImgBBPrevPage = "bbPrevpage.gif",
            DefaultImgBBPrev = "bbPrev.gif",
            DefaultImgBBChangePageSize = "bbPgsize.gif",
            DefaultImgBBApplyPageSize = "bbPost.gif",
            DefaultImgBBNext = "bbNext.gif",
            DefaultImgBBNextPage = "bbNextpage.gif",
            DefaultImgBBLast = "bbLast.gif",
            DefaultImgBBInsert = "bbIns.gif",
            DefaultImgBBAppend = "bbAppend.gif",
            DefaultImgBBEdit = "bbEdit.gif",
            DefaultImgBBDelete = "bbDel.gif",
            DefaultImgBBRefresh = "bbRefresh.gif",
            DefaultImgBBPost = "bbPost.gif",
            DefaultImgBBCancel = "bbCancel.gif",
            DefaultImgBBGoToPage = "bbGotopage.gif",
            DefaultImgBBSearch = "bbSearch.gif",
            DefaultImgBBFirstNS4 = "bbFirstNS4.gif",
            DefaultImgBBPrevPageNS4 = "bbPrevpageNS4.gif",
            DefaultImgBBPrevNS4 = "bbPrevNS4.gif",
            DefaultImgBBChangePageSizeNS4 = "bbPgsizeNS4.gif",
            DefaultImgBBApplyPageSizeNS4 = "bbPostNS4.gif",
            DefaultImgBBNextNS4 = "bbNextNS4.gif",
            DefaultImgBBNextPageNS4 = "bbNextpageNS4.gif",
            DefaultImgBBLastNS4 = "bbLastNS4.gif",
            DefaultImgBBInsertNS4 = "bbInsNS4.gif",
            DefaultImgBBAppendNS4 = "bbAppendNS4.gif",
            DefaultImgBBEditNS4 = "bbEditNS4.gif",
            DefaultImgBBDeleteNS4 = "bbDelNS4.gif",
            DefaultImgBBRefreshNS4 = "bbRefreshNS4.gif",
            DefaultImgBBPostNS4 = "bbPostNS4.gif",
            DefaultImgBBCancelNS4 = "bbCancelNS4.gif",
            DefaultImgBBGoToPageNS4 = "bbGotopageNS4.gif",
            DefaultImgBBSearchNS4 = "bbSearchNS4.gif";
        /// <summary>
        /// Assembly-qualified type name passed to EditorAttribute as a string. Only the three
        /// MoveNext image properties use it; the other properties pass typeof(ImageUrlEditor). In
        /// the string form the editor type is found by name when the designer needs it, not bound
        /// at compile time.
        /// </summary>
        const string GridImageUrlEditor = "DevExpress.Web.ASPxGrid.Design.ImageUrlEditor, DevExpress.Web.ASPxGrid.Design";
        /// <summary>
        /// Hands the owner straight to the base constructor and sets no values, so each property
        /// reports its default for as long as its key holds nothing.
        /// </summary>
        public BarButtonImages(ISerialPropertiesOwner owner) : base(owner) { }
        /// <summary>
        /// Copies image paths from the source through the public setters, so every copied value
        /// passes through the default-to-null rule. For a BarButtonImages source this means 51
        /// assignments and 51 calls to Changed(). The NS4 properties are not in the list, so this
        /// instance keeps its own NS4 values after the copy.
        /// </summary>
        public override void Assign(SerialPropertyHolder source) {
            // The as cast yields null for a null source and for any other SerialPropertyHolder
            // subclass. The if below then makes the whole call a no-op, with no calls to
            // Changed().
            BarButtonImages barButtonImages = source as BarButtonImages;
            if (barButtonImages != null) {
                // Normal-state images, copied in declaration order. A source property left at its
                // default returns its constant, and the setter here turns that constant back into
                // null, so defaults stay unstored on both sides.
                ImgBBFirst = barButtonImages.ImgBBFirst;
                ImgBBPrevPage = barButtonImages.ImgBBPrevPage;
                ImgBBPrev = barButtonImages.ImgBBPrev;
                ImgBBChangePageSize = barButtonImages.ImgBBChangePageSize;
                ImgBBApplyPageSize = barButtonImages.ImgBBApplyPageSize;
                ImgBBNext = barButtonImages.ImgBBNext;
                ImgBBNextPage = barButtonImages.ImgBBNextPage;
                ImgBBLast = barButtonImages.ImgBBLast;
                ImgBBInsert = barButtonImages.ImgBBInsert;
                ImgBBAppend = barButtonImages.ImgBBAppend;
                ImgBBEdit = barButtonImages.ImgBBEdit;
                ImgBBDelete = barButtonImages.ImgBBDelete;
                ImgBBRefresh = barButtonImages.ImgBBRefresh;
                ImgBBPost = barButtonImages.ImgBBPost;
                ImgBBCancel = barButtonImages.ImgBBCancel;
                ImgBBGoToPage = barButtonImages.ImgBBGoToPage;
                ImgBBSearch = barButtonImages.ImgBBSearch;
                // Hot-tracked images. An unset source property reads as the empty string, which
                // the setter stores here as null, so a value that is unset on the source ends up
                // unset on this instance.
                ImgBBFirstHotTrack = barButtonImages.ImgBBFirstHotTrack;
                ImgBBPrevPageHotTrack = barButtonImages.ImgBBPrevPageHotTrack;
                ImgBBPrevHotTrack = barButtonImages.ImgBBPrevHotTrack;
                ImgBBChangePageSizeHotTrack = barButtonImages.ImgBBChangePageSizeHotTrack;
                ImgBBApplyPageSizeHotTrack = barButtonImages.ImgBBApplyPageSizeHotTrack;
                ImgBBNextHotTrack = barButtonImages.ImgBBNextHotTrack;
                ImgBBNextPageHotTrack = barButtonImages.ImgBBNextPageHotTrack;
                ImgBBLastHotTrack = barButtonImages.ImgBBLastHotTrack;
                ImgBBInsertHotTrack = barButtonImages.ImgBBInsertHotTrack;
                ImgBBAppendHotTrack = barButtonImages.ImgBBAppendHotTrack;
                ImgBBEditHotTrack = barButtonImages.ImgBBEditHotTrack;
                ImgBBDeleteHotTrack = barButtonImages.ImgBBDeleteHotTrack;
                ImgBBRefreshHotTrack = barButtonImages.ImgBBRefreshHotTrack;
                ImgBBPostHotTrack = barButtonImages.ImgBBPostHotTrack;
                ImgBBCancelHotTrack = barButtonImages.ImgBBCancelHotTrack;
                ImgBBGoToPageHotTrack = barButtonImages.ImgBBGoToPageHotTrack;
                ImgBBSearchHotTrack = barButtonImages.ImgBBSearchHotTrack;
                // Pressed-state images, copied last. A value set only on this instance is cleared.
                // For example, if this instance holds "x.gif" in ImgBBFirstPressed and the source
                // has nothing, the source returns the empty string, the setter stores null, and
                // this instance then reads the empty string.
                ImgBBFirstPressed = barButtonImages.ImgBBFirstPressed;
                ImgBBPrevPagePressed = barButtonImages.ImgBBPrevPagePressed;
                ImgBBPrevPressed = barButtonImages.ImgBBPrevPressed;
                ImgBBChangePageSizePressed = barButtonImages.ImgBBChangePageSizePressed;
                ImgBBApplyPageSizePressed = barButtonImages.ImgBBApplyPageSizePressed;
                ImgBBNextPressed = barButtonImages.ImgBBNextPressed;
                ImgBBNextPagePressed = barButtonImages.ImgBBNextPagePressed;
                ImgBBLastPressed = barButtonImages.ImgBBLastPressed;
                ImgBBInsertPressed = barButtonImages.ImgBBInsertPressed;
                ImgBBAppendPressed = barButtonImages.ImgBBAppendPressed;
                ImgBBEditPressed = barButtonImages.ImgBBEditPressed;
                ImgBBDeletePressed = barButtonImages.ImgBBDeletePressed;
                ImgBBRefreshPressed = barButtonImages.ImgBBRefreshPressed;
                ImgBBPostPressed = barButtonImages.ImgBBPostPressed;
                ImgBBCancelPressed = barButtonImages.ImgBBCancelPressed;
                ImgBBGoToPagePressed = barButtonImages.ImgBBGoToPagePressed;
                ImgBBSearchPressed = barButtonImages.ImgBBSearchPressed;
            }
        }

        /// <summary>
        /// Normal-state MoveFirst image, stored under "ImgBBFirst". DefaultValue names the same
        /// constant the getter falls back to, so when the designer decides whether to persist or
        /// reset the value, it treats the fallback as the default.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst button when it is in the normal state."),
        DefaultValue(DefaultImgBBFirst)
        ]
        public string ImgBBFirst {
            // A missing or null entry means the default. Any other stored object is cast to
            // string, so this key must only ever hold strings, or the cast throws.
            get {
                object obj = ViewState["ImgBBFirst"];
                return obj == null ? DefaultImgBBFirst : (string)obj;
            }
            set {
                // Storing null for the default keeps it out of the state. Setting "bbFirst.gif"
                // stores null and the getter still returns "bbFirst.gif", while "first2.gif" is
                // stored as given. String != is ordinal and case-sensitive, so "BBFIRST.GIF" is
                // stored too. Setting null also stores null, so null reads back as the default.
                ViewState["ImgBBFirst"] = value != DefaultImgBBFirst ? value : null;
                // Runs after every store, even one that leaves the value as it was, such as
                // setting the default twice in a row.
                Changed();
            }
        }
        /// <summary>
        /// Normal-state MovePrevPage image under "ImgBBPrevPage". It follows the same
        /// default-to-null rule as ImgBBFirst, with its own constant.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage button when it is in the normal state."),
        DefaultValue(DefaultImgBBPrevPage)
        ]
        public string ImgBBPrevPage
        {
            get {
                object obj = ViewState["ImgBBPrevPage"];
                return obj == null ? DefaultImgBBPrevPage : (string)obj;
            }
            set
            {
                // Setting "bbPrevpage.gif" clears the key, and the getter then returns the same
                // name from the constant, so a caller cannot tell the two cases apart.
                ViewState["ImgBBPrevPage"] = value != DefaultImgBBPrevPage ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Normal-state MovePrev image under "ImgBBPrev". That key is the start of "ImgBBPrevPage",
        /// but the two are separate keys and hold separate values.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev button when it is in the normal state."),
        DefaultValue(DefaultImgBBPrev)
        ]
        public string ImgBBPrev
        {
            get {
                object obj = ViewState["ImgBBPrev"];
                return obj == null ? DefaultImgBBPrev : (string)obj;
            }
            set
            {
                ViewState["ImgBBPrev"] = value != DefaultImgBBPrev ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Image for the ChangePageSize item while its page-size editor is inactive, stored under
        /// the short key "ImgBBChPS". The getter and setter must keep that string identical, or a
        /// stored value would never be read back.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the normal state and the bar item's page size editor is inactive."),
        DefaultValue(DefaultImgBBChangePageSize)
        ]
        public string ImgBBChangePageSize {
            get {
                // Reading gives bbPgsize.gif until a different name is set.
                object obj = ViewState["ImgBBChPS"];
                return obj == null ? DefaultImgBBChangePageSize : (string)obj;
            }
            set {
                ViewState["ImgBBChPS"] = value != DefaultImgBBChangePageSize ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Companion of ImgBBChangePageSize for when the page-size editor is active, stored under
        /// "ImgBBAppPS". Its default file is the same as ImgBBPost's, yet the two values are stored
        /// apart.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the normal state and the bar item's page size editor is active."),
        DefaultValue(DefaultImgBBApplyPageSize)
        ]
        public string ImgBBApplyPageSize {
            get {
                object obj = ViewState["ImgBBAppPS"];
                return obj == null ? DefaultImgBBApplyPageSize : (string)obj;
            }
            set {
                // Setting "bbPost.gif" here stores null because it equals this property's own
                // default. Setting ImgBBPost to the same name leaves this key untouched.
                ViewState["ImgBBAppPS"] = value != DefaultImgBBApplyPageSize ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Normal-state MoveNext image under "ImgBBNext". It is one of the three properties whose
        /// design-time editor is named by the GridImageUrlEditor string instead of a type.
        /// </summary>
        [
        Editor(GridImageUrlEditor, typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext button when it is in the normal state."),
        DefaultValue(DefaultImgBBNext)
        ]
        public string ImgBBNext {
            get {
                object obj = ViewState["ImgBBNext"];
                return obj == null ? DefaultImgBBNext : (string)obj;
            }
            set {
                ViewState["ImgBBNext"] = value != DefaultImgBBNext ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Normal-state MoveNextPage image under "ImgBBNextPage", distinct from the "ImgBBNext" key
        /// above. It falls back to bbNextpage.gif.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage button when it is in the normal state."),
        DefaultValue(DefaultImgBBNextPage)
        ]
        public string ImgBBNextPage {
            get {
                object obj = ViewState["ImgBBNextPage"];
                return obj == null ? DefaultImgBBNextPage : (string)obj;
            }
            set {
                ViewState["ImgBBNextPage"] = value != DefaultImgBBNextPage ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Normal-state MoveLast image under "ImgBBLast". It uses the same null-for-default storage
        /// as the other normal-state properties.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast button when it is in the normal state."),
        DefaultValue(DefaultImgBBLast)
        ]
        public string ImgBBLast {
            get {
                object obj = ViewState["ImgBBLast"];
                return obj == null ? DefaultImgBBLast : (string)obj;
            }
            set {
                ViewState["ImgBBLast"] = value != DefaultImgBBLast ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// InsertRow image, stored under the shortened key "ImgBBIns" rather than the property
        /// name.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow button when it is in the normal state."),
        DefaultValue(DefaultImgBBInsert)
        ]
        public string ImgBBInsert {
            get {
                object obj = ViewState["ImgBBIns"];
                return obj == null ? DefaultImgBBInsert : (string)obj;
            }
            set {
                ViewState["ImgBBIns"] = value != DefaultImgBBInsert ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// AppendRow image under "ImgBBApp". Keep this apart from "ImgBBAppPS", which belongs to
        /// ImgBBApplyPageSize, because the two short keys look alike.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow button when it is in the normal state."),
        DefaultValue(DefaultImgBBAppend)
        ]
        public string ImgBBAppend {
            get {
                object obj = ViewState["ImgBBApp"];
                return obj == null ? DefaultImgBBAppend : (string)obj;
            }
            set {
                ViewState["ImgBBApp"] = value != DefaultImgBBAppend ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// EditRow image under "ImgBBEdit". It returns bbEdit.gif whenever nothing is stored.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow button when it is in the normal state."),
        DefaultValue(DefaultImgBBEdit)
        ]
        public string ImgBBEdit {
            get {
                object obj = ViewState["ImgBBEdit"];
                return obj == null ? DefaultImgBBEdit : (string)obj;
            }
            set {
                ViewState["ImgBBEdit"] = value != DefaultImgBBEdit ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// DeleteRow image, stored under the shortened key "ImgBBDel".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow button when it is in the normal state."),
        DefaultValue(DefaultImgBBDelete)
        ]
        public string ImgBBDelete {
            get {
                object obj = ViewState["ImgBBDel"];
                return obj == null ? DefaultImgBBDelete : (string)obj;
            }
            set {
                ViewState["ImgBBDel"] = value != DefaultImgBBDelete ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Refresh image under "ImgBBRefresh". It follows the same default-to-null rule as the
        /// other normal-state properties.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh button when it is in the normal state."),
        DefaultValue(DefaultImgBBRefresh)
        ]
        public string ImgBBRefresh {
            get {
                object obj = ViewState["ImgBBRefresh"];
                return obj == null ? DefaultImgBBRefresh : (string)obj;
            }
            set {
                ViewState["ImgBBRefresh"] = value != DefaultImgBBRefresh ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Post image under "ImgBBPost". It shares its bbPost.gif default with ImgBBApplyPageSize,
        /// but the two are changed independently.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Post button when it is in the normal state."),
        DefaultValue(DefaultImgBBPost)
        ]
        public string ImgBBPost {
            get {
                object obj = ViewState["ImgBBPost"];
                return obj == null ? DefaultImgBBPost : (string)obj;
            }
            set {
                ViewState["ImgBBPost"] = value != DefaultImgBBPost ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Cancel image under "ImgBBCancel". It falls back to bbCancel.gif.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel button when it is in the normal state."),
        DefaultValue(DefaultImgBBCancel)
        ]
        public string ImgBBCancel {
            get {
                object obj = ViewState["ImgBBCancel"];
                return obj == null ? DefaultImgBBCancel : (string)obj;
            }
            set {
                ViewState["ImgBBCancel"] = value != DefaultImgBBCancel ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// GoToPage image, stored under the shortened key "ImgBBGoToPg".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage bar item's button element when it is in the normal state."),
        DefaultValue(DefaultImgBBGoToPage)
        ]
        public string ImgBBGoToPage {
            get {
                object obj = ViewState["ImgBBGoToPg"];
                return obj == null ? DefaultImgBBGoToPage : (string)obj;
            }
            set {
                ViewState["ImgBBGoToPg"] = value != DefaultImgBBGoToPage ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Search image under "ImgBBSearch", the last of the normal-state properties that Assign
        /// copies.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Search bar item's button element when it is in the normal state."),
        DefaultValue(DefaultImgBBSearch)
        ]
        public string ImgBBSearch {
            get {
                object obj = ViewState["ImgBBSearch"];
                return obj == null ? DefaultImgBBSearch : (string)obj;
            }
            set {
                ViewState["ImgBBSearch"] = value != DefaultImgBBSearch ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// The hot-tracked set begins here. DefaultValue("") and an empty-string fallback take the
        /// place of a file constant, and each key gains an H suffix, here "ImgBBFirstH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBFirstHotTrack {
            get {
                object obj = ViewState["ImgBBFirstH"];
                // Unlike the normal-state getters, there is no file name to fall back on, so an
                // unset value reads as the empty string.
                return obj == null ? "" : (string)obj;
            }
            set {
                // Both the empty string and null are stored as null, so either one clears the
                // value. Any other string, even one made only of spaces, is stored unchanged and
                // read back exactly.
                ViewState["ImgBBFirstH"] = value != "" ? value : null;
                // Called whether or not the stored value actually changed.
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked MovePrevPage image under "ImgBBPrevPageH". It stays separate from
        /// "ImgBBPrevH" below.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBPrevPageHotTrack {
            get {
                object obj = ViewState["ImgBBPrevPageH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBPrevPageH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked MovePrev image under "ImgBBPrevH". It reads as the empty string until
        /// something else is set.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBPrevHotTrack {
            get {
                object obj = ViewState["ImgBBPrevH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBPrevH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked ChangePageSize image for when the page-size editor is inactive, under
        /// "ImgBBChPSH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the hot-tracked state and the bar item's page size editor is inactive."),
        DefaultValue("")
        ]
        public string ImgBBChangePageSizeHotTrack {
            get {
                object obj = ViewState["ImgBBChPSH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBChPSH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked ChangePageSize image for when the page-size editor is active, under
        /// "ImgBBAppPSH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the hot-tracked state and the bar item's page size editor is active."),
        DefaultValue("")
        ]
        public string ImgBBApplyPageSizeHotTrack {
            get {
                object obj = ViewState["ImgBBAppPSH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBAppPSH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked MoveNext image under "ImgBBNextH". Like ImgBBNext, it takes its editor from
        /// the GridImageUrlEditor type name.
        /// </summary>
        [
        Editor(GridImageUrlEditor, typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBNextHotTrack {
            get {
                object obj = ViewState["ImgBBNextH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBNextH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked MoveNextPage image under "ImgBBNextPageH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBNextPageHotTrack {
            get {
                object obj = ViewState["ImgBBNextPageH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBNextPageH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked MoveLast image under "ImgBBLastH". It uses the same empty-to-null storage as
        /// the rest of this set.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBLastHotTrack {
            get {
                object obj = ViewState["ImgBBLastH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBLastH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked InsertRow image under the shortened key "ImgBBInsH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBInsertHotTrack {
            get {
                object obj = ViewState["ImgBBInsH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBInsH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked AppendRow image under "ImgBBAppH", distinct from "ImgBBAppPSH" used by
        /// ImgBBApplyPageSizeHotTrack.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBAppendHotTrack {
            get {
                object obj = ViewState["ImgBBAppH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBAppH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked EditRow image under "ImgBBEditH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBEditHotTrack {
            get {
                object obj = ViewState["ImgBBEditH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBEditH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked DeleteRow image under the shortened key "ImgBBDelH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBDeleteHotTrack {
            get {
                object obj = ViewState["ImgBBDelH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBDelH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked Refresh image under "ImgBBRefreshH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBRefreshHotTrack {
            get {
                object obj = ViewState["ImgBBRefreshH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBRefreshH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked Post image under "ImgBBPostH". Unlike the normal-state pair, it and
        /// ImgBBApplyPageSizeHotTrack both start empty rather than sharing a file name.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Post button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBPostHotTrack {
            get {
                object obj = ViewState["ImgBBPostH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBPostH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked Cancel image under "ImgBBCancelH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel button when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBCancelHotTrack {
            get {
                object obj = ViewState["ImgBBCancelH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBCancelH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked GoToPage image under the shortened key "ImgBBGoToPgH".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage bar item's button element when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBGoToPageHotTrack {
            get {
                object obj = ViewState["ImgBBGoToPgH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBGoToPgH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Hot-tracked Search image under "ImgBBSearchH", the last of the hot-tracked set.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Search bar item's button element when it is in the hot-tracked state."),
        DefaultValue("")
        ]
        public string ImgBBSearchHotTrack {
            get {
                object obj = ViewState["ImgBBSearchH"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBSearchH"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// The pressed set begins here. Keys end in P, here "ImgBBFirstP", and the empty-string
        /// rules of the hot-tracked set apply unchanged.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBFirstPressed {
            get {
                object obj = ViewState["ImgBBFirstP"];
                // Returns the empty string until a non-empty path has been set.
                return obj == null ? "" : (string)obj;
            }
            set {
                // A later assignment of the empty string or null removes the stored path again, so
                // the getter goes back to returning the empty string.
                ViewState["ImgBBFirstP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed MovePrevPage image under "ImgBBPrevPageP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBPrevPagePressed {
            get {
                object obj = ViewState["ImgBBPrevPageP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBPrevPageP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed MovePrev image under "ImgBBPrevP". It is a separate key from "ImgBBPrevPageP"
        /// above.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBPrevPressed {
            get {
                object obj = ViewState["ImgBBPrevP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBPrevP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed ChangePageSize image for when the page-size editor is inactive, under
        /// "ImgBBChPSP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the pressed state and the bar item's page size editor is inactive."),
        DefaultValue("")
        ]
        public string ImgBBChangePageSizePressed {
            get {
                object obj = ViewState["ImgBBChPSP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBChPSP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed ChangePageSize image for when the page-size editor is active, under
        /// "ImgBBAppPSP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the pressed state and the bar item's page size editor is active."),
        DefaultValue("")
        ]
        public string ImgBBApplyPageSizePressed {
            get {
                object obj = ViewState["ImgBBAppPSP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBAppPSP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed MoveNext image under "ImgBBNextP", the third property that uses the
        /// GridImageUrlEditor type name.
        /// </summary>
        [
        Editor(GridImageUrlEditor, typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBNextPressed {
            get {
                object obj = ViewState["ImgBBNextP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBNextP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed MoveNextPage image under "ImgBBNextPageP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBNextPagePressed {
            get {
                object obj = ViewState["ImgBBNextPageP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBNextPageP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed MoveLast image under "ImgBBLastP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBLastPressed {
            get {
                object obj = ViewState["ImgBBLastP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBLastP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed InsertRow image under the shortened key "ImgBBInsP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBInsertPressed {
            get {
                object obj = ViewState["ImgBBInsP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBInsP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed AppendRow image under "ImgBBAppP". It is easily confused with "ImgBBAppPSP",
        /// which belongs to ImgBBApplyPageSizePressed.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBAppendPressed {
            get {
                object obj = ViewState["ImgBBAppP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBAppP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed EditRow image under "ImgBBEditP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBEditPressed {
            get {
                object obj = ViewState["ImgBBEditP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBEditP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed DeleteRow image under the shortened key "ImgBBDelP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBDeletePressed {
            get {
                object obj = ViewState["ImgBBDelP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBDelP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed Refresh image under "ImgBBRefreshP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBRefreshPressed {
            get {
                object obj = ViewState["ImgBBRefreshP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBRefreshP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed Post image under "ImgBBPostP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Post button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBPostPressed {
            get {
                object obj = ViewState["ImgBBPostP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBPostP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed Cancel image under "ImgBBCancelP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel button when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBCancelPressed {
            get {
                object obj = ViewState["ImgBBCancelP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBCancelP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed GoToPage image under the shortened key "ImgBBGoToPgP".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage bar item's button element when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBGoToPagePressed {
            get {
                object obj = ViewState["ImgBBGoToPgP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBGoToPgP"] = value != "" ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Pressed Search image under "ImgBBSearchP". It is the last property that Assign copies.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Search bar item's button element when it is in the pressed state."),
        DefaultValue("")
        ]
        public string ImgBBSearchPressed {
            get {
                object obj = ViewState["ImgBBSearchP"];
                return obj == null ? "" : (string)obj;
            }
            set {
                ViewState["ImgBBSearchP"] = value != "" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// The NS4 set begins here. Browsable(false) hides these properties from the property grid,
        /// and ObsoleteAttribute makes the compiler warn on any reference from code. They still
        /// read and write ViewState and call Changed() like the normal-state properties, with the
        /// NS4 file constants as defaults and keys ending in NS4.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBFirstNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBFirstNS4)
        ]
        public string ImgBBFirstNS4
        {
            // Falls back to bbFirstNS4.gif when the key holds nothing, just as ImgBBFirst falls
            // back to its own constant.
            get {
                object obj = ViewState["ImgBBFirstNS4"];
                return obj == null ? DefaultImgBBFirstNS4 : (string)obj;
            }
            set
            {
                // Setting the NS4 default stores null. The check compares only against the NS4
                // constant, so setting "bbFirst.gif" here is stored as a real value.
                ViewState["ImgBBFirstNS4"] = value != DefaultImgBBFirstNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete MovePrevPage image under "ImgBBPrevPageNS4". Assign does not copy it.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBPrevPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBPrevPageNS4)
        ]
        public string ImgBBPrevPageNS4
        {
            get {
                object obj = ViewState["ImgBBPrevPageNS4"];
                return obj == null ? DefaultImgBBPrevPageNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBPrevPageNS4"] = value != DefaultImgBBPrevPageNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete MovePrev image under "ImgBBPrevNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBPrevNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBPrevNS4)
        ]
        public string ImgBBPrevNS4
        {
            get {
                object obj = ViewState["ImgBBPrevNS4"];
                return obj == null ? DefaultImgBBPrevNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBPrevNS4"] = value != DefaultImgBBPrevNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete ChangePageSize image under "ImgBBChPSNS4", which follows the short-key style of
        /// the normal-state property.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBChangePageSizeNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBChangePageSizeNS4)
        ]
        public string ImgBBChangePageSizeNS4 {
            get {
                object obj = ViewState["ImgBBChPSNS4"];
                return obj == null ? DefaultImgBBChangePageSizeNS4 : (string)obj;
            }
            set {
                ViewState["ImgBBChPSNS4"] = value != DefaultImgBBChangePageSizeNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete ApplyPageSize image under "ImgBBAppPSNS4". Its default, bbPostNS4.gif, is the
        /// same file as ImgBBPostNS4's default, yet the two are stored apart.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBApplyPageSizeNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBApplyPageSizeNS4)
        ]
        public string ImgBBApplyPageSizeNS4 {
            get {
                object obj = ViewState["ImgBBAppPSNS4"];
                return obj == null ? DefaultImgBBApplyPageSizeNS4 : (string)obj;
            }
            set {
                // Setting "bbPostNS4.gif" clears only this key and leaves ImgBBPostNS4 as it was.
                ViewState["ImgBBAppPSNS4"] = value != DefaultImgBBApplyPageSizeNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete MoveNext image under "ImgBBNextNS4". Unlike ImgBBNext, it uses
        /// typeof(ImageUrlEditor) as its editor.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBNextNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBNextNS4)
        ]
        public string ImgBBNextNS4 {
            get {
                object obj = ViewState["ImgBBNextNS4"];
                return obj == null ? DefaultImgBBNextNS4 : (string)obj;
            }
            set {
                ViewState["ImgBBNextNS4"] = value != DefaultImgBBNextNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete MoveNextPage image under "ImgBBNextPageNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBNextPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBNextPageNS4)
        ]
        public string ImgBBNextPageNS4
        {
            get {
                object obj = ViewState["ImgBBNextPageNS4"];
                return obj == null ? DefaultImgBBNextPageNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBNextPageNS4"] = value != DefaultImgBBNextPageNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete MoveLast image under "ImgBBLastNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBLastNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBLastNS4)
        ]
        public string ImgBBLastNS4
        {
            get {
                object obj = ViewState["ImgBBLastNS4"];
                return obj == null ? DefaultImgBBLastNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBLastNS4"] = value != DefaultImgBBLastNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete InsertRow image under "ImgBBInsNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBInsertNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBInsertNS4)
        ]
        public string ImgBBInsertNS4
        {
            get {
                object obj = ViewState["ImgBBInsNS4"];
                return obj == null ? DefaultImgBBInsertNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBInsNS4"] = value != DefaultImgBBInsertNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete AppendRow image under "ImgBBAppNS4", distinct from "ImgBBAppPSNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBAppendNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBAppendNS4)
        ]
        public string ImgBBAppendNS4 {
            get {
                object obj = ViewState["ImgBBAppNS4"];
                return obj == null ? DefaultImgBBAppendNS4 : (string)obj;
            }
            set {
                ViewState["ImgBBAppNS4"] = value != DefaultImgBBAppendNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete EditRow image under "ImgBBEditNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBEditNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBEditNS4)
        ]
        public string ImgBBEditNS4
        {
            get {
                object obj = ViewState["ImgBBEditNS4"];
                return obj == null ? DefaultImgBBEditNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBEditNS4"] = value != DefaultImgBBEditNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete DeleteRow image under "ImgBBDelNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBDeleteNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBDeleteNS4)
        ]
        public string ImgBBDeleteNS4
        {
            get {
                object obj = ViewState["ImgBBDelNS4"];
                return obj == null ? DefaultImgBBDeleteNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBDelNS4"] = value != DefaultImgBBDeleteNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete Refresh image under "ImgBBRefreshNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBRefreshNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBRefreshNS4)
        ]
        public string ImgBBRefreshNS4
        {
            get {
                object obj = ViewState["ImgBBRefreshNS4"];
                return obj == null ? DefaultImgBBRefreshNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBRefreshNS4"] = value != DefaultImgBBRefreshNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete Post image under "ImgBBPostNS4". It shares its default file with
        /// ImgBBApplyPageSizeNS4.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBPostNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBPostNS4)
        ]
        public string ImgBBPostNS4 {
            get {
                object obj = ViewState["ImgBBPostNS4"];
                return obj == null ? DefaultImgBBPostNS4 : (string)obj;
            }
            set {
                ViewState["ImgBBPostNS4"] = value != DefaultImgBBPostNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete Cancel image under "ImgBBCancelNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBCancelNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBCancelNS4)
        ]
        public string ImgBBCancelNS4
        {
            get {
                object obj = ViewState["ImgBBCancelNS4"];
                return obj == null ? DefaultImgBBCancelNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBCancelNS4"] = value != DefaultImgBBCancelNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete GoToPage image under "ImgBBGoToPgNS4".
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBGoToPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBGoToPageNS4)
        ]
        public string ImgBBGoToPageNS4
        {
            get {
                object obj = ViewState["ImgBBGoToPgNS4"];
                return obj == null ? DefaultImgBBGoToPageNS4 : (string)obj;
            }
            set
            {
                ViewState["ImgBBGoToPgNS4"] = value != DefaultImgBBGoToPageNS4 ? value : null;
                Changed();
            }
        }
        /// <summary>
        /// Obsolete Search image under "ImgBBSearchNS4", the last property in the class. Like every
        /// NS4 property, it is left out of Assign.
        /// </summary>
        [
        Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true),
        Bindable(true),
        Browsable(false),
        ObsoleteAttribute("Don't use the ImgBBSearchNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
        DefaultValue(DefaultImgBBSearchNS4)
        ]
        public string ImgBBSearchNS4
        {
            get {
                object obj = ViewState["ImgBBSearchNS4"];
                // Any stored object is cast to string, so as with the other keys, only strings may
                // be stored under "ImgBBSearchNS4".
                return obj == null ? DefaultImgBBSearchNS4 : (string)obj;
            }
            set
            {
                // A null value is stored as null, so reading afterwards gives bbSearchNS4.gif.
                ViewState["ImgBBSearchNS4"] = value != DefaultImgBBSearchNS4 ? value : null;
                // Called after each store, as in every other setter in this class.
                Changed();
            }
        }
    }
}
