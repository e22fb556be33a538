/*
 * Sealed event data holding one web control, set at construction and read through Item.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web.UI.WebControls;

	#region Event argument class
	public sealed class DataNavigatorItemEventArgs : EventArgs {
		private WebControl item;

		public DataNavigatorItemEventArgs(WebControl item) {
			this.item = item;
		}

		public WebControl Item {
			get { return item; }
		}
	}
	#endregion
}
