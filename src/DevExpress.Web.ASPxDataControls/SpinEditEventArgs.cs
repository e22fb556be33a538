/*
 * Defines the argument classes for spin editor events, and both pass the event name to
 * ExtendedEventArgs. ParseNumberEventArgs holds the text to parse, a writable Number result and a
 * Handled flag. SpinEditButtonClickEventArgs holds the decimal offset supplied by the caller.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Drawing.Design;
using System.ComponentModel.Design;
using DevExpress;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxHtmlEditor.Internal;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	#region ParseNumberEventArgs
	public class ParseNumberEventArgs : ExtendedEventArgs {
		/// <summary>
		/// Number starts at 0.0 and Handled at false, and both stay that way until a handler
		/// assigns them.
		/// </summary>
		private double number = 0.0;
		private string numberString = "";
		private bool handled = false;
		#region Properties
		public double Number {
			get { return number; }
			set { number = value; }
		}
		public string NumberString {
			get { return numberString; }
			set { numberString = value; }
		}
		public bool Handled {
			get { return handled; }
			set { handled = value; }
		}
		#endregion

		/// <summary>
		/// Only the text is set here; Number and Handled keep their initial values.
		/// </summary>
		public ParseNumberEventArgs(string eventName, string numberString) : base(eventName) {
			this.numberString = numberString;
		}
	}
	#endregion

	#region SpinEditButtonClickEventArgs
	public class SpinEditButtonClickEventArgs : ExtendedEventArgs {
		/// <summary>
		/// The offset is a decimal value supplied when the args are constructed, and handlers can
		/// overwrite it.
		/// </summary>
		private decimal offset = 0;
		#region Properties
		public decimal Offset {
			get { return offset; }
			set { offset = value; }
		}
		#endregion
		public SpinEditButtonClickEventArgs(string eventName, decimal offset) : base(eventName) {
			this.offset = offset;
		}
	}
	#endregion
}
