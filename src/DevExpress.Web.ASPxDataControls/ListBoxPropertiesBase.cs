/*
 * Shared base for list box and dropdown settings. It adds case-sensitive search, stored with a
 * default of false. It copies that value in Assign before the base chain runs, and it reports
 * native render support for every derived type.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.ComponentModel;
    using DevExpress.Utils;
    using System.Web.UI;

	public abstract class ListBoxPropertiesBase : ListEditPropertiesBase {
		public ListBoxPropertiesBase() : base() {
		}
		internal ListBoxPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal ListBoxPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the auto completion feature is case sensitive.")
		]
		public bool CaseSensitiveSearch {
			get { return GetBooleanProperty("CaseSensitiveSearch", false); }
			set { SetBooleanProperty("CaseSensitiveSearch", false, value); }
		}
		/// <summary>
		/// Only list-box-derived sources supply CaseSensitiveSearch. Others still pass their shared
		/// settings through base.Assign.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is ListBoxPropertiesBase) {
				ListBoxPropertiesBase source = editorProperties as ListBoxPropertiesBase;
                CaseSensitiveSearch = source.CaseSensitiveSearch;
			}
			base.Assign(editorProperties);
		}
		protected override bool SupportNativeRender() {
			return true;
		}
	}
}
