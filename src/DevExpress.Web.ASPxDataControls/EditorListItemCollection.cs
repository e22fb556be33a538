/*
 * A typed collection of EditorListItem objects. It has shortcut Add overloads that build items,
 * plus linear lookups by text or value that return the first matching index. When the contents
 * change, it tells an owning ListEditPropertiesBase through ControlsHierarchChanged. Owners of any
 * other type get no notification.
 */
namespace DevExpress.Web.ASPxDataControls {

    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls.Internal;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls.Design;

	[ParseChildren(false)]
	public class EditorListItemCollection : Collection {
		[
		Description("Gets the list item at the specified location.")
		]
		public new EditorListItem this[int index]
		{
			get { return (EditorListItem)List[index];}
        }
        public EditorListItemCollection() : base() {
		}
		public EditorListItemCollection(object owner) : base(owner) {
		}
		public void Add(string text) {
			// With text only, the value is set to the same string.
			Add(new EditorListItem(text, text));
		}
		public void Add(string text, object value) {
			Add(new EditorListItem(text, value));
		}
		public void Add(string text, object value, string imageUrl) {
			Add(new EditorListItem(text, value, imageUrl));
		}
		/// <summary>
		/// Each element becomes an item whose text and value are both its ToString() result. A null
		/// element throws NullReferenceException at ToString.
		/// </summary>
		public void AddRange(ICollection collection) {
			foreach(object val in collection) {
				Add(val.ToString());
			}
		}
		/// <summary>
		/// Uses ordinal, case-sensitive string equality and scans from index 0. It returns -1 when
		/// nothing matches or the collection is empty.
		/// </summary>
		public int IndexOfText(string text) {
			for(int i=0; i<Count; i++) {
				if(this[i].Text == text)
					return i;
			}
			return -1;
		}
		/// <summary>
		/// object.Equals treats two nulls as equal, so null finds the first item with a null Value.
		/// A boxed 5 does not match the string "5".
		/// </summary>
		public int IndexOfValue(object value) {
			for(int i=0; i<Count; i++) {
				if(object.Equals(this[i].Value, value))
					return i;
			}
			return -1;
		}
		public override Type GetItemType() {
			return typeof(EditorListItem);
		}
		protected override void OnChanged() {
			ListEditPropertiesBase listProp = Owner as ListEditPropertiesBase;
			if(listProp != null) 
				listProp.ControlsHierarchChanged();
		}
	}
}
