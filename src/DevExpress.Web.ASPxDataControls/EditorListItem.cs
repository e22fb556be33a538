/*
 * A single list entry with text, image URL and an arbitrary value. Text and ImageUrl go through
 * the inherited string store, while Value is kept directly in ViewState. Until Value is set
 * explicitly, every Text assignment also writes Value, so an item given only text uses that text
 * as its value. Any Value assignment, even null, ends that link for the life of the object.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Web.UI;
    using DevExpress.Utils;
    using DevExpress.Web.ASPxDataControls.Internal;
    using DevExpress.Web.ASPxDataControls.Design;

	[ControlBuilder(typeof(EditorListItemBuilder))]
	public class EditorListItem : CollectionItem {
		/// <summary>
		/// True until the Value setter runs. While it is true, the Text setter mirrors text into
		/// Value.
		/// </summary>
		bool synchronizeValue = true;

		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the list item text.")
		]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set { 
				SetStringProperty("Text", "", value);
				if(synchronizeValue) 
					SetValue(value);
			}        
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the list item.")
		]
		public string ImageUrl {
			get { return GetStringProperty("ImageUrl", ""); }
			set { SetStringProperty("ImageUrl", "", value); }
		}
		[
		DefaultValue(null),
		NotifyParentProperty(true),
		Editor(typeof(UIObjectEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(ObjectConverter)),
		Description("Gets or sets a value associated with the list item.")
		]
		public object Value {
			get { return ViewState["Value"];}
			// The flag is cleared after storing, so from here on later Text changes leave Value
			// alone.
			set { SetValue(value); synchronizeValue = false; }
		}
		[
		DefaultValue(""),
		Browsable(false)
		]
		public string ValueString {
			// The getter returns "" regardless of Value. Only the setter does work, turning a
			// string into an object through ObjectConverter and assigning it through Value, which
			// also stops text-to-value mirroring.
			get { return ""; }
			set {
				ObjectConverter converter = new ObjectConverter();
				Value = converter.ConvertFrom(value); 
			}
		}
		public EditorListItem() : base() {

		}
		/// <summary>
		/// Text is set before Value, so the explicit value overwrites the copy that the Text setter
		/// made. For example, ("Red", 1) ends with Value 1.
		/// </summary>
		public EditorListItem(string text, object value):this() {
			Text = text;
			Value = value;
		}
		public EditorListItem(string text, object value, string imageUrl):this() {
			Text = text;
			Value = value;
			ImageUrl = imageUrl;
		}
		/// <summary>
		/// Value is assigned before Text because the Value setter clears synchronizeValue. Text
		/// then no longer overwrites it. For example, a source with Text "A" and Value 5 yields
		/// Value 5, not "A".
		/// </summary>
		public override void Assign(CollectionItem source) {
			if(source is EditorListItem) {
				this.ImageUrl = (source as EditorListItem).ImageUrl;
				this.Value = (source as EditorListItem).Value;
				this.Text = (source as EditorListItem).Text;
			}
			base.Assign(source);
		}
		public override string ToString() {
			// An item with empty text shows its type name, for example "EditorListItem".
			return Text != "" ? Text : this.GetType().Name;
		}
		private void SetValue(object value) {
			ViewState["Value"] = value;
		}
	}

}
