/*
 * Carries the clicked bar button to click handlers; Handled starts false and any handler may set
 * it.
 */
using System;

namespace DevExpress.Web.ASPxDataControls {
	public class BarButtonClickEventArgs: EventArgs {
		public BarButtonItem BarButton {
			get { return barButton; }
		}
		public bool Handled {
			get { return handled; }
			set { handled = value; }
		}
		
		BarButtonItem barButton = null;
		bool handled = false;
		
		public BarButtonClickEventArgs(BarButtonItem barButton) {
			this.barButton = barButton;
		}
	}
}
