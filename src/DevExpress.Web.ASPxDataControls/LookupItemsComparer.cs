/*
 * Orders EditorListItem objects by their Text using culture-sensitive string.CompareTo. Arguments
 * of any other type throw InvalidCastException.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Collections;

	public class LookupItemsComparer : IComparer {
		public int Compare(object x, object y) {
		   EditorListItem listItem1 = (EditorListItem)x;
		   EditorListItem listItem2 = (EditorListItem)y;
			return listItem1.Text.CompareTo(listItem2.Text);
		}
	}
}
