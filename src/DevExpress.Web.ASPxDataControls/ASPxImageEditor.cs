/*
 * Provides view-only image editors. The shared base renders an img tag; when the image is not
 * standalone, the tag is wrapped in a centered div sized to the image properties. ASPxImage takes
 * its URL from the bound value. ASPxBinaryImage stores its bytes in Application state during
 * pre-render. It points the img at the current page URL with a query parameter naming that entry,
 * and a later request carrying the parameter gets the bytes back through ProcessRequest.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;

using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using dxweb=DevExpress.Web.ASPxDataControls;
namespace DevExpress.Web.ASPxDataControls {
	[DesignerAttribute(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxImageDesigner))]
	public abstract class ASPxImageBase: ASPxEditorBase {
		public ASPxImageBase()
			: base() {
			fEditMode = false;
		}
		internal ASPxImageBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, false) {
		}
		protected override Unit GetEditorWidth() {
			if(!Width.IsEmpty)
				return Width;
			else
				return EditorProperties.ImageWidth;
		}
		protected override Unit GetEditorHeight() {
			if(!Height.IsEmpty)
				return Height;
			else
				return EditorProperties.ImageHeight;
		}
		/// <summary>
		/// The tooltip shown in view mode is the image URL itself.
		/// </summary>
		protected override string GetViewerTooltip() {
			return GetImageURL();
		}
		protected virtual string GetImageURL() { return ""; }
		protected override void RenderViewer(HtmlTextWriter writer) {
			// Attributes gather until a begin tag. Standalone, the id, class, style and tooltip
			// land on the img. Otherwise they land on the centered div, and only the width,
			// height, alt, align, disabled and src attributes added after the div go onto the img.
			if(StandAlone)
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			if(!StandAlone) {
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				if(!EditorProperties.ImageWidth.IsEmpty) {
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorProperties.ImageWidth.ToString());
				}
				if(!EditorProperties.ImageHeight.IsEmpty) {
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorProperties.ImageHeight.ToString());
				}
			}
			if(EditorProperties.AltText != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, EditorProperties.AltText);
			if(EditorProperties.ImageAlign != ImageAlign.NotSet)
				writer.AddAttribute(HtmlTextWriterAttribute.Align, EditorProperties.ImageAlign.ToString());
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			writer.AddAttribute(HtmlTextWriterAttribute.Src, GetImageURL());
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			// The extra end tag closes the wrapper div, and it runs only when the div was opened.
			if(!StandAlone)
				writer.RenderEndTag();
		}
		protected override LookAndFeelStyle GetViewerStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// A standalone image uses its own control style, while an embedded one uses the
			// look-and-feel label style.
			if(StandAlone)
				style.CopyFrom(ControlStyle);
			else
				style.CopyFrom(GetLookAndFeel().GetActualLabelStyle(this));
			return style;
		}
		protected override DevExpress.Web.ASPxDataControls.Internal.StyleAttributeCollection GetViewerStyleAttributes() {
			// Standalone, the collection is built from the inline Style entries, then the viewer
			// style's attributes, then width and height when they are set.
			if(StandAlone) {
				StyleAttributeCollection result = new StyleAttributeCollection();
				LookAndFeelStyle style = GetViewerStyle();
				foreach(string styleAttr in Style.Keys) {
					result.Add(styleAttr, Style[styleAttr]);
				}
				style.AddAttributesToCollection(result);
				if(!EditorWidth.IsEmpty)
					result.Add("width", EditorWidth.ToString());
				if(!EditorHeight.IsEmpty)
					result.Add("height", EditorHeight.ToString());
				return result;
			}
			else {
				return base.GetViewerStyleAttributes();
			}
		}
		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientImageBase";
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool ReadOnly {
			get { return GetBooleanProperty("ReadOnly", false); }
		}
		[ NotifyParentPropertyAttribute(true), CategoryAttribute("Properties"), PersistenceModeAttribute(PersistenceMode.InnerProperty) ]
		protected internal ImagePropertiesBase EditorProperties {
			get { return base.EditorProperties as ImagePropertiesBase; }
			set { base.EditorProperties = value; }
		}
		/// <summary>
		/// The base editor scripts are registered before the image editor script file.
		/// </summary>
		protected override void RegisterClientIncludeScript(Page page, string path) {
			ImageScriptsRegistrator.RegisterImageEditorsClientScripts(page, path);
		}
		protected override string GetDisplayEditText() {
			return Utils.ToString(Value);
		}
		protected override object GetEditValue() {
			return null;
		}
		[ Browsable(false) ]
		public event ValidateValueEventHandler ValidateValue { 
			add {}
			remove {}
		}
		protected internal override bool SupportEditMode() { return false; }
	}
	public class ASPxImage: ASPxImageBase {
		public ASPxImage() { }
		internal ASPxImage(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, false) {
		}
		protected override EditorProperties CreateEditorProperties() {
			return new ImageProperties(this);
		}
		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientImage";
		}
		[ Bindable(true), DefaultValue(""), DescriptionAttribute("Gets or sets the URL pointing to the image displayed within the ."), ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible), EditorAttribute(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ImageURL {
			get { return Utils.ToString(Value); }
			set { Value = value; }
		}
		[ NotifyParentPropertyAttribute(true), Category("Properties"), PersistenceModeAttribute(PersistenceMode.InnerProperty), DescriptionAttribute("Gets or sets properties specific to the ASPxImage editor. ")]
		public ImageProperties EditorProperties {
			get { return base.EditorProperties as ImageProperties; }
			set { base.EditorProperties = value; }
		}
		protected override string GetImageURL() {
			return (string)DisplayText;
		}
	}
	[DesignerAttribute(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxBinaryImageDesigner))]
	public class ASPxBinaryImage: ASPxImageBase {
		public ASPxBinaryImage() { }
		internal ASPxBinaryImage(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, false) {
		}
		/// <summary>
		/// Binding copies the row's key into view state. A null key throws, because the key is part
		/// of the cache entry name the image URL refers to.
		/// </summary>
		public override void BindValues(DataControllerRow row, object value, bool renderValueDirectly) {
			base.BindValues(row, value, renderValueDirectly);
			KeyValue = row.KeyValue;
			if(KeyValue == null)
				throw new HttpException("The DataKeyField property has to be specified for the ASPxBinaryImage control to display images.");
		}
		/// <summary>
		/// A request is served only when its query string holds a value under this control's
		/// RenderID and that value starts with this page type's and RenderID's prefix. If there is
		/// no stored byte array, the method returns and the page renders normally.
		/// </summary>
		protected override void ProcessRequest() {
			if(!DesignTime) {
				Page page = GetPage();
				if(page != null) {
					string cachedKey = page.Request.QueryString[RenderID];
					if(cachedKey != null && IsOwnCachedValueKey(page, cachedKey)) {
						byte[] cachedContent = page.Application[cachedKey] as byte[];
						if(cachedContent == null)
							return;
						// The content type is picked from the table below by the numeric value of
						// ContentType.
						page.Response.ContentType = contentTypeString[ (int) EditorProperties.ContentType ];
						page.Response.BinaryWrite(cachedContent);
						// The entry is removed only when it is the one for this instance's current
						// key, and the response then ends so no page markup follows the bytes.
						if(cachedKey == GetCachedValueKey())
							page.Application.Remove(cachedKey);
						page.Response.End();
					}
				}
			}
		}
		/// <summary>
		/// Each pre-render stores the current Content under the key built by GetCachedValueKey.
		/// </summary>
		protected override void PreRenderInternal(bool editMode) {
			base.PreRenderInternal(editMode);
			Page page = GetPage();
			if(page != null) {
				page.Application[GetCachedValueKey()] = Content;
			}
		}
		protected override EditorProperties CreateEditorProperties() {
			return new BinaryImageProperties(this);
		}
		public override string GetDisplayTextByValue(object value) {
			return "(IMAGE)";
		}
		/// <summary>
		/// The URL is the current absolute URL with RenderID=encodedKey appended after "&amp;" when
		/// a query already exists, else after "?". For example, "/p.aspx?a=1" becomes
		/// "/p.aspx?a=1&amp;ID=key". At design time, or without a page or parent, the base empty
		/// URL is used.
		/// </summary>
		protected override string GetImageURL() {
			Page page = GetPage();
			if(!DesignTime && page != null && Parent != null) {
				string resultURL = page.Request.Url.AbsoluteUri;
				string delimeter = resultURL.IndexOf("?") > -1 ? "&" : "?";
				return resultURL + delimeter + RenderID + "=" + HttpUtility.UrlEncode(GetCachedValueKey());
			} else {
				return base.GetImageURL();
			}
		}		
		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientBinaryImage";
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected object KeyValue {
			get { return ViewState["KeyVal"]; }
			set { ViewState["KeyVal"] = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected string KeyValueString {
			get { return Utils.ToString(KeyValue); }
		}

		/// <summary>
		/// The prefix check uses ordinal comparison against "PageTypeFullName_RenderID_".
		/// </summary>
		private bool IsOwnCachedValueKey(Page page, string cachedKey) {
			string prefix = page.GetType().FullName + "_" + RenderID + "_";
			return cachedKey.StartsWith(prefix, StringComparison.Ordinal);
		}

		/// <summary>
		/// The key has the form "PageTypeFullName_RenderID_KeyValue". At design time or without a
		/// page it is empty.
		/// </summary>
		string GetCachedValueKey() {
			Page page = GetPage();
			if(!DesignTime && page != null)
				return page.GetType().FullName + "_" + RenderID + "_" + KeyValueString;
			return "";
		}

		[Bindable(true), DefaultValue(""), Browsable(false), ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible)]
		public byte[] Content {
			get { return Value as byte[]; }
			set { Value = value; }
		}
		[ NotifyParentPropertyAttribute(true), Category("Properties"), PersistenceModeAttribute(PersistenceMode.InnerProperty), DescriptionAttribute("Gets or sets properties specific to the  editor. ")]
		public BinaryImageProperties EditorProperties {
			get { return base.EditorProperties as BinaryImageProperties; }
			set { base.EditorProperties = value; }
		}
		static string[] contentTypeString = new string[] { "image/jpeg", "image/bmp", "image/gif", "image/png"};
	}
}
